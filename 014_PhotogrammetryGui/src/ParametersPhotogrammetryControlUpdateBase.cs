/*
 * Base for the updaters of the photogrammetry parameters control. It stores the control for
 * subclasses and hands the GUI manager to ControlUpdateBase.
 */
namespace PhotogrammetryGui
{
	using MathLib;
	using ProcessGui;

	internal class ParametersPhotogrammetryControlUpdateBase : ControlUpdateBase
	{
		protected	UserParametersPhotogrammetryControl	mpControl;

		public ParametersPhotogrammetryControlUpdateBase(UserParametersPhotogrammetryControl ppControl,PhotogrammetryManagerGui ppPhotogrammetryGui)
			: base(ppPhotogrammetryGui)
		{
			mpControl=ppControl;
		}
	}
}
