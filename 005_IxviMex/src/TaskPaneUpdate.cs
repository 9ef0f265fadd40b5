/*
 * Sets up the task pane inside a VxScanExpando and hangs one update object under it for each
 * section expando. The constructor makes the pane visible and enabled at the origin, then adds
 * twenty-eight child updaters, each built from the same form and VxScanExpando plus the section
 * field it drives. Those section fields are read once here, so a section assigned to the
 * VxScanExpando later is not seen by its updater. Through the VxScanExpandoControlUpdateBase child
 * list these updaters form a tree below VxScanExpandoUpdate. SetState only switches on scrolling
 * for the pane.
 */
using XPExplorerBar;
using System.Drawing;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TaskPaneUpdate.
	/// </summary>
	internal class TaskPaneUpdate : VxScanExpandoControlUpdateBase
	{
		private VxScanExpando mpVxScanExpando = null;
		/// <summary>
		/// The pane this updater shows and scrolls, kept so SetState can reach it after
		/// construction.
		/// </summary>
		private XPExplorerBar.TaskPane mpTaskPane;

		/// <summary>
		/// The pane comes in as its own argument rather than being read from ppVxScanExpando,
		/// although VxScanExpandoUpdate passes the expando's mpTaskPane here.
		/// </summary>
		public TaskPaneUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, XPExplorerBar.TaskPane ppTaskPane) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpVxScanExpando = ppVxScanExpando;
			mpTaskPane = ppTaskPane;
			mpTaskPane.Visible = true;
			mpTaskPane.Enabled = true;
			// Pinned to the top-left corner of its parent's client area.
			mpTaskPane.Location = new Point(0, 0);

			// Each child pairs an updater class with the matching section field, so adding a
			// section means adding a field on VxScanExpando and a line here.
			this.AddChild(new PositioningDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpPositioningDetailsExpando));
			this.AddChild(new PositioningParametersExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpPositioningParametersExpando));
			this.AddChild(new EntitiesDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpEntitiesDetailsExpando));
			this.AddChild(new PointsDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpPointsDetailsExpando));
			this.AddChild(new SurfaceDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpSurfaceDetailsExpando));
			this.AddChild(new SurfaceParametersExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpSurfaceParametersExpando));
			this.AddChild(new FacetsDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpFacetsDetailsExpando));
			this.AddChild(new TextureDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTextureDetailsExpando));
			this.AddChild(new FacetsParametersExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpFacetsParametersExpando));
			this.AddChild(new TextureParametersExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTextureParametersExpando));
			this.AddChild(new RecycleBinDetailExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpRecycleBinDetailExpando));
			this.AddChild(new DeletedFacetsDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpDeletedFacetsDetailsExpando));
			this.AddChild(new FeatureDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpFeatureDetailsExpando));
			this.AddChild(new EntityDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpEntityDetailsExpando));
 			this.AddChild(new DeletedFacetsUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpDeletedFacetsExpando));
            this.AddChild(new PositioningListExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpPositioningListExpando));
            this.AddChild(new ReferenceListExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpReferenceListExpando));
            this.AddChild(new BoundaryDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpBoundaryDetailExpando));
            this.AddChild(new TrackingModelsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTrackingModelsDetailExpando));
            this.AddChild(new TrackingSequencesExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTrackingSequencesExpando));
            this.AddChild(new TrackingTrackingParametersExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTrackingParametersExpando));
            this.AddChild(new TrackingModelDetailExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTrackingModelDetailExpando));
            this.AddChild(new TrackingModelParametersExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTrackingModelParametersExpando));
            this.AddChild(new TrackingModelTargetDetailExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTrackingTargetExpando));
            this.AddChild(new TrackingModelFeatureParametersExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTrackingModelFeaturesParametersExpando));
            this.AddChild(new TrackingSequenceExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpTrackingSequenceExpando));
            this.AddChild(new PhotogrammetryDetailsExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpPhotogrammetryDetailsExpando));
            this.AddChild(new PhotogrammetryParametersExpandoUpdate(ppVxScanForm, ppVxScanExpando, ppVxScanExpando.mpPhotogrammetryParametersExpando));
		}

		/// <summary>
		/// Turns on AutoScroll so that sections taller than the pane can be reached by scrolling;
		/// nothing else about the pane is changed here.
		/// </summary>
		override public void SetState()
		{
			mpTaskPane.AutoScroll = true;
		}


	}
}
