/*
 * Controls the visibility of the VxScanExpando and roots the task pane's updater under it: the
 * constructor shows the expando and adds a TaskPaneUpdate child, and SetVisible later shows or
 * hides it by display mode.
 */
using UtilitiesGui;

namespace IxviMex
{
	/// <summary>
	/// Summary description for VxScanExpandoUpdate.
	/// </summary>
	internal class VxScanExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		public VxScanExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpVxScanExpando.Visible = true;
			VxScanExpando pVxScanExpando = mpVxScanExpando;
			this.AddChild(new TaskPaneUpdate(ppVxScanForm, pVxScanExpando, pVxScanExpando.mpTaskPane));
		}

		override public void SetVisible()
		{
			// Visible only in Full, Photogrammetry and the ten listed WithParameters modes; every
			// other mode hides the expando.
			bool pVisible = (GetDisplayMode() == DisplayMode.Full
							|| GetDisplayMode() == DisplayMode.EditVolumeWithParameters
							|| GetDisplayMode() == DisplayMode.MoveVolumeWithParameters
							|| GetDisplayMode() == DisplayMode.EditFacetsWithParameters
							|| GetDisplayMode() == DisplayMode.EditFeaturesWithParameters
							|| GetDisplayMode() == DisplayMode.EditReferenceWithParameters
							|| GetDisplayMode() == DisplayMode.ProtectFacetsWithParameters
							|| GetDisplayMode() == DisplayMode.AdjustClippingPlaneWithParameters
							|| GetDisplayMode() == DisplayMode.TextureWithParameters
							|| GetDisplayMode() == DisplayMode.MoveTextureProjectionWithParameters
							|| GetDisplayMode() == DisplayMode.ScanWithParameters
							|| GetDisplayMode() == DisplayMode.Photogrammetry);

			// Assigns only on a change, so repeated calls with an unchanged mode leave the control
			// untouched.
			if (mpVxScanExpando.Visible != pVisible)
				mpVxScanExpando.Visible = pVisible;
		}
	}

}
