/*
 * Collects polyline vertices clicked in a 3D view into a native VXPOLYLINE, lists them in a grid
 * and builds a fitted primitive through them. Each change to the vertex list refills the grid from
 * the polyline, re-evaluates the Next button and redraws the viewer. Grid row selection is
 * mirrored into a second polyline, mpSelectedVertex, which the view uses for highlighting. A row's
 * index equals its vertex's index because the grid is always filled from the polyline in order.
 * The constructor creates both native polylines and DestroyComponents frees them.
 */
namespace BuildEntityGui
{
    using System.Collections.Generic;
    using System.Resources;
    using System.Windows.Forms;
    using ConfigurationGui;
    using Viewer3d;

    public partial class BuildVxPolylineVertexControl
    {
        /// <summary>
        /// The vertices are picked in turn in the 3D view; leaving the selection builds the
        /// polyline through them (closed when asked).
        /// </summary>
        public unsafe BuildVxPolylineVertexControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
            : base(ppPrimarySection)
        {
            this.InitializeComponent();
            this.mpConfigurationGuiForm = ppConfigurationGuiForm;
            this.mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildVxPolylineVertexControl).Assembly);
            // This control owns both polylines and releases them only in DestroyComponents.
            this.mpVertex = VXPOLYLINE.New();
            this.mpSelectedVertex = VXPOLYLINE.New();
            this.SetCurrentState(AddEntityMethodBase.ControlState.Initialization);
        }

        public override unsafe AddEntityMethodBase.ControlState GoToNextState()
        {
            return this.NextState(() =>
            {
                // Copying into a list lets closing the polyline add a point without changing the
                // stored vertices.
                List<double[]> lpVertices = new List<double[]>(VXPOLYLINE.Of(this.mpVertex).mpPoints);
                if (this.mpClosePolylineCheckBox.Checked)
                {
                    // Closing repeats the first vertex at the end: vertices A, B, C become A, B,
                    // C, A.
                    lpVertices.Add(lpVertices[0]);
                }
                return EntityKernel.BuildFit(this.mpPrimarySection, EntityType.Type.Primitive, lpVertices, 0.0, null);
            }, this.mpConfigurationGuiForm);
        }

        /// <summary>
        /// A click in the 3D view while selecting adds the surface point under it.
        /// </summary>
        public override unsafe void VertexSelected(Viewer3dControl ppViewer3d, int pX, int pY)
        {
            float* lpPoint = stackalloc float[3];
            // A click counts only during Selection, and only when GetPoint3dAt finds a surface
            // point under the pixel and fills the three floats.
            if (this.mCurrentState == AddEntityMethodBase.ControlState.Selection && ppViewer3d.GetPoint3dAt(pX, pY, lpPoint))
            {
                this.AddVertex(new double[] { lpPoint[0], lpPoint[1], lpPoint[2] });
            }
        }

        internal unsafe void AddVertex(double[] ppVertex)
        {
            VXPOLYLINE.Add(this.mpVertex, ppVertex);
            FillDataGridView(this.mpStep1DataGridView, VXPOLYLINE.Of(this.mpVertex).mpPoints);
            this.raise_EnableNextButton(this.CanGoNext(), false);
            this.InvalidateViewer();
        }

        /// <summary>
        /// The vertices of the rows selected are taken out.
        /// </summary>
        private unsafe void mpStep1DeleteButton_Click(object sender, System.EventArgs e)
        {
            // Walking from the last row down keeps the indices of rows not yet visited valid after
            // each RemoveAt: with rows 1 and 3 selected, vertex 3 goes before vertex 1.
            for (int i = this.mpStep1DataGridView.Rows.Count - 1; i >= 0; i--)
            {
                if (this.mpStep1DataGridView.Rows[i].Selected)
                {
                    VXPOLYLINE.RemoveAt(this.mpVertex, i);
                }
            }
            FillDataGridView(this.mpStep1DataGridView, VXPOLYLINE.Of(this.mpVertex).mpPoints);
            this.raise_EnableNextButton(this.CanGoNext(), false);
            this.InvalidateViewer();
        }

        /// <summary>
        /// The vertices of the rows selected are the ones the view highlights.
        /// </summary>
        private unsafe void mpStep1DataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            // Returns when the highlight polyline does not exist, which is the case before the
            // constructor creates it and after DestroyComponents nulls it.
            if (this.mpSelectedVertex == null)
            {
                return;
            }
            // The highlight list is emptied by repeatedly removing its head, then rebuilt from the
            // rows selected now.
            while (this.mpSelectedVertex->mCount > 0)
            {
                VXPOLYLINE.RemoveAt(this.mpSelectedVertex, 0);
            }
            foreach (DataGridViewRow lpRow in this.mpStep1DataGridView.SelectedRows)
            {
                VXPOLYLINE.Add(this.mpSelectedVertex, VXPOLYLINE.Of(this.mpVertex).mpPoints[lpRow.Index]);
            }
            this.InvalidateViewer();
        }

        private unsafe void DestroyComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
            // Each pointer is nulled after Delete, so a second call skips it instead of freeing it
            // again.
            if (this.mpVertex != null)
            {
                VXPOLYLINE.Delete(this.mpVertex);
                this.mpVertex = null;
            }
            if (this.mpSelectedVertex != null)
            {
                VXPOLYLINE.Delete(this.mpSelectedVertex);
                this.mpSelectedVertex = null;
            }
        }
    }
}
