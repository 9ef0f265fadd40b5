using System.Windows.Forms;
using System.Resources;

using UtilitiesGui;

using data_management;

using System.Drawing;

using ConfigurationGui;

namespace BuildEntityGui
{
    public partial class BuildDistanceControl : AddEntityMethodBase
    {
        public enum SecondElementType
        {
            Point = 0,
            Axis,
            Plane
        }

        public enum InternalSelectionState
        {
            Point = 0,
            SecondElement
        }
        #region Members
        internal System.Windows.Forms.GroupBox mpStep1GroupBox;
        internal System.Windows.Forms.Label mpStep1Label;
        internal ConfigurationGui.EntitySelectorControl mpStep1EntitySelectorControl;

        internal System.Windows.Forms.GroupBox mpStep2GroupBox;
        internal System.Windows.Forms.Label mpStep2Label;
        internal ConfigurationGui.EntitySelectorControl mpStep2EntitySelectorControl;
        
        internal BuildDistanceControl.InternalSelectionState mInternalSelectionState;
        private BuildDistanceControl.SecondElementType mType;

        private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm;

        private System.Resources.ResourceManager mpResourceManager;

        #endregion
    }
}
