/*
 * Lets the user click a surface point in the 3D view, shows its coordinates in the display length
 * unit, and builds a point at it when NextState runs the delegate. The vertex field links the
 * click handler to the build: VertexSelected fills it through SetVertex, and GoToNextState reads
 * it.
 */
using System.Resources;
using UtilitiesGui;
using ConfigurationGui;
using Viewer3d;

namespace BuildEntityGui
{
    public partial class BuildPointVertexControl
    {
        /// <summary>
        /// The vertex is picked in the 3D view; leaving the selection builds a point there.
        /// </summary>
        public unsafe BuildPointVertexControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
            : base(ppPrimarySection)
        {
            InitializeComponent();
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildPointVertexControl).Assembly);
            // No vertex exists until SetVertex runs.
            mpVertex = null;
            SetCurrentState(ControlState.Initialization);
        }

        public unsafe override ControlState GoToNextState()
        {
            // The stored floats are copied into a new double array for the kernel. The lambda
            // relies on SetVertex having run first, since the field starts out null.
            return NextState(() => EntityKernel.BuildPointVertex(mpPrimarySection, new double[] { mpVertex[0], mpVertex[1], mpVertex[2] }), mpConfigurationGuiForm);
        }

        /// <summary>
        /// A click in the 3D view while selecting: the surface point under it becomes the vertex.
        /// </summary>
        public unsafe override void VertexSelected(Viewer3dControl ppViewer3d, int pX, int pY)
        {
            // Three floats on the stack receive the picked coordinates.
            float* lpPoint = stackalloc float[3];
            // Clicks count only during Selection, and only when GetPoint3dAt returns true;
            // otherwise the stored vertex is left unchanged.
            if (mCurrentState == ControlState.Selection && ppViewer3d.GetPoint3dAt(pX, pY, lpPoint))
            {
                SetVertex(new float[] { lpPoint[0], lpPoint[1], lpPoint[2] });
            }
        }

        internal void SetVertex(float[] ppVertex)
        {
            mpVertex = ppVertex;
            // The vertex is kept in millimetres and converted only for display, in the unit's
            // micro format.
            mpStep1VertexXTextBox.Text = UnitsManager.MillimeterToLengthUnit(mpVertex[0]).ToString(UnitsManager.LengthUnitMicroFormat());
            mpStep1VertexYTextBox.Text = UnitsManager.MillimeterToLengthUnit(mpVertex[1]).ToString(UnitsManager.LengthUnitMicroFormat());
            mpStep1VertexZTextBox.Text = UnitsManager.MillimeterToLengthUnit(mpVertex[2]).ToString(UnitsManager.LengthUnitMicroFormat());
            // The Next button is refreshed from CanGoNext once a vertex exists, and the view is
            // then redrawn.
            raise_EnableNextButton(CanGoNext(), false);
            InvalidateViewer();
        }
    }
}
