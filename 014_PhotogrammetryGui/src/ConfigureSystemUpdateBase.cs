/*
 * Base for updaters of the configure-system control: it keeps that control in mpControl for
 * subclasses and hands the manager to ControlUpdateBase.
 */
using System.Windows.Forms;
using UtilitiesGui;

namespace PhotogrammetryGui
{
    internal class ConfigureSystemUpdateBase : ControlUpdateBase
    {
        // control:
        protected ConfigureSystemControl mpControl;

        public ConfigureSystemUpdateBase(ConfigureSystemControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui)
            : base(ppPhotogrammetryGui)
        {
            mpControl = ppControl;
        }
    }
}
