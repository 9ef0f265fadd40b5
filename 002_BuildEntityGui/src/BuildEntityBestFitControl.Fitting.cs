/*
 * Builds a best-fit entity from facets selected in the 3D view. The constructor sets the first
 * internal step: a circle starts by choosing how its plane is given, and every other kind starts
 * with facet selection. CanGoNext gates each step, and Apply fits the chosen kind to the selected
 * triangles. For a polyline, Apply computes the border loops once, on the first build, and keeps
 * them in the native array held by mpPolylineArray. The edge buttons then step
 * mCurrentPolylineIndex through those loops and rebuild. A rebuild deletes the previously created
 * entity before fitting again, then refreshes the height, the viewer and the messages.
 */
namespace BuildEntityGui
{
    using ConfigurationGui;
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Runtime.InteropServices;

    public unsafe partial class BuildEntityBestFitControl
    {
        /// <summary>
        /// The facets are selected in the 3D view (a circle first takes its plane: fitted with it
        /// or picked among the section's planes); leaving the selection fits the entity of that
        /// kind (pType) nearest them, or for a polyline follows the border of the facets.
        /// </summary>
        public BuildEntityBestFitControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm, BestFitEntityType pType)
            : base(ppPrimarySection)
        {
            this.InitializeComponent();
            this.mpConfigurationGuiForm = ppConfigurationGuiForm;
            this.mType = pType;
            this.mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildEntityBestFitControl).Assembly);
            // The selection and highlight events of the plane selector are hooked here, so picking
            // a constraining plane drives this control. Its list is limited to plane entities.
            this.HookSelector(this.mpStep2ChooseConstrainingPlaneEntitySelector, this.mpStep2ChooseConstrainingPlaneEntitySelector_SelectionChanged,
                this.mpStep2ChooseConstrainingPlaneEntitySelector_HighlightedChanged);
            this.mpStep2ChooseConstrainingPlaneEntitySelector.InitializeEntityList(this.mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 1);
            // The fitting-method list gets its sphere variant only when the type is Sphere.
            this.FillFittingMethods(this.mpFittingMethodComboBox, this.mType == BestFitEntityType.Sphere);
            this.mpStep1PlaneGroupBox.Visible = this.mType == BestFitEntityType.Circle;
            // Only a circle needs its plane first; every other kind goes straight to facet
            // selection.
            this.mInternalState = (this.mType == BestFitEntityType.Circle) ? InternalState.SelectPlaneType : InternalState.SelectFacet;
            // Zero marks that no polyline array exists yet; Apply builds one on its first call
            // without rebuild.
            this.mpPolylineArray = IntPtr.Zero;
            this.SetCurrentState(AddEntityMethodBase.ControlState.Initialization);
        }

        public override bool CanGoNext()
        {
            // Outside the Selection state, the base class decides.
            if (this.mCurrentState != AddEntityMethodBase.ControlState.Selection)
            {
                return base.CanGoNext();
            }
            if (this.mInternalState == InternalState.SelectPlaneType)
            {
                // The plane-type step asks for nothing more before moving on.
                return true;
            }
            if (this.mInternalState == InternalState.SelectPlane)
            {
                // Exactly one plane must be picked; picking none or several keeps Next disabled.
                return this.mpStep2ChooseConstrainingPlaneEntitySelector.GetSelectedItem().Count == 1;
            }
            // Facet steps need at least one selected triangle.
            return EntityKernel.SelectedTriangles(this.mpPrimarySection).Count > 0;
        }

        /// <summary>
        /// Fits the entity to the facets selected alone; a rebuild replaces the one fitted before
        /// (for a polyline: shows the border chosen with the edge buttons).
        /// </summary>
        private void Apply(bool pRebuild)
        {
            if (pRebuild)
            {
                // Deleting first keeps a single created entity instead of stacking one fit on
                // another.
                NativeMethods.globalDeleteEntity(this.mpPrimarySection);
            }
            List<double[]> lpCorners = EntityKernel.SelectedTriangles(this.mpPrimarySection);
            if (this.mType == BestFitEntityType.VxPolyline)
            {
                if (!pRebuild)
                {
                    // The loops are computed from the selected triangles only on the first build.
                    // Rebuilds from the edge buttons reuse this array and change only the index.
                    this.mpPolylineArray = (IntPtr)EntityKernel.NewPolylineArray(EntityKernel.BoundaryLoops(lpCorners));
                    this.mCurrentPolylineIndex = 0;
                }
                // The value at offset 0x1c is the one the edge buttons use as the number of loops.
                // When it is zero, the fit gets an empty point list.
                List<double[]> lpPolyline = (uint)Marshal.ReadInt32(this.mpPolylineArray, 0x1c) > 0
                    ? EntityKernel.Polyline((void*)this.mpPolylineArray, this.mCurrentPolylineIndex) : new List<double[]>();
                // The polyline is built as a Primitive from the current loop's points, with a
                // distance of 0.0 and no plane.
                this.SetCreatedEntity(EntityKernel.BuildFit(this.mpPrimarySection, EntityType.Type.Primitive, lpPolyline, 0.0, null));
                this.SetCurrentPolylineIndex();
            }
            else
            {
                // Every kind other than Sphere, Plane and Cylinder maps to Circle here, since
                // polylines took the branch above.
                EntityType.Type lType = this.mType == BestFitEntityType.Sphere ? EntityType.Type.Sphere : this.mType == BestFitEntityType.Plane ? EntityType.Type.Plane
                    : this.mType == BestFitEntityType.Cylinder ? EntityType.Type.Cylinder : EntityType.Type.Circle;
                // Only a circle whose plane was picked in the selector passes that plane to the
                // fit. A circle whose plane is fitted passes null.
                double[] lpPlane = (this.mType == BestFitEntityType.Circle && this.mConstrainingEntityType == ConstrainingEntityType.Plane)
                    ? EntityKernel.PlaneOf(this.mpPrimarySection, SelectedIndex(this.mpStep2ChooseConstrainingPlaneEntitySelector, 0)) : null;
                this.SetCreatedEntity(EntityKernel.BuildFit(this.mpPrimarySection, lType, lpCorners,
                    MaximumDistance(this.mpMaximumDistanceCheckBox, this.mpMaximumDistanceTextBox), lpPlane));
                // For a sphere with fitting method 3, the fitted radius is replaced by half of the
                // typed diameter. For example, a diameter that LengthOf reads as 20 gives a radius
                // of 10.
                if (this.mType == BestFitEntityType.Sphere && ((ComboBoxMethodItem)this.mpFittingMethodComboBox.SelectedItem).FittingMethod == 3)
                {
                    EntityKernel.Entity(this.mpPrimarySection, (uint)this.mCurrentEntityIndex).mValue = LengthOf(this.mpDiameterTextBox) / 2.0;
                }
            }
            // Only rebuilds refresh the height, the viewer and the messages here.
            if (pRebuild)
            {
                this.SetHeight();
                this.InvalidateViewer();
                this.ShowMessages();
            }
        }

        private void mpNextEdgeButton_Click(object sender, EventArgs e)
        {
            // The index wraps forward. With 3 loops, index 2 goes to 0.
            this.mCurrentPolylineIndex = (this.mCurrentPolylineIndex + 1) % (uint)Marshal.ReadInt32(this.mpPolylineArray, 0x1c);
            this.Apply(true);
        }

        private void mpPreviousEdgeButton_Click(object sender, EventArgs e)
        {
            uint lCount = (uint)Marshal.ReadInt32(this.mpPolylineArray, 0x1c);
            // Adding lCount before subtracting 1 keeps the unsigned index from wrapping below
            // zero. With 3 loops, index 0 gives (0+3-1)%3 = 2.
            this.mCurrentPolylineIndex = (this.mCurrentPolylineIndex + lCount - 1) % lCount;
            this.Apply(true);
        }
    }
}
