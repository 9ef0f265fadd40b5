using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui {
	public unsafe partial class BuildReferenceDuplicateReferenceControl {

		/// <summary>
		/// A control reference picked among the section's references (or, with
		/// pCopyFromCodedFeature, the coded feature selected in the scan) is copied; the copy is
		/// then moved by the offsets, angles and flips of the last step.
		/// </summary>
		public BuildReferenceDuplicateReferenceControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm, bool pCopyFromCodedFeature)
			: base(ppPrimarySection) {
			InitializeComponent();
			mpConfigurationGuiForm = ppConfigurationGuiForm;
			mCopyFromCodedFeature = pCopyFromCodedFeature;
			mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildReferenceDuplicateReferenceControl).Assembly);
			mSelectedLocations = new double[3];
			mSelectedRotations = new double[3];
			HookSelector(mpReferenceEntitySelectorControl, mpReferenceEntitySelectorControl_SelectionChanged, mpReferenceEntitySelectorControl_HighlightedChanged);
			if (mCopyFromCodedFeature)
				mpReferenceEntitySelectorControl.InitializeCodedFeatureList(mpConfigurationGuiForm, 1);
			else
				mpReferenceEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Reference), 1);
			ResetTranformation();
			SetCurrentState(AddEntityMethodBase.ControlState.Initialization);
		}

		override public AddEntityMethodBase.ControlState GoToNextState() {
			if (mCurrentState == AddEntityMethodBase.ControlState.Selection)
				ResetTranformation();
			return NextState(Copy, mpConfigurationGuiForm);
		}

		private int Copy() {
			if (mCopyFromCodedFeature)
				return EntityKernel.BuildReferenceCopy(mpPrimarySection, EntityKernel.SelectedFeatures(mpPrimarySection)[0], new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 });
			Vx.clEntity2.EntityBase.State lpSource = EntityKernel.Of(mpReferenceEntitySelectorControl.GetSelectedEntity());
			return EntityKernel.BuildReferenceCopy(mpPrimarySection, lpSource.mpPosition, lpSource.mpAxes);
		}

		/// <summary>
		/// The copy is placed again from its source by the values typed (and the flips asked);
		/// nothing moves while a value does not read as a number.
		/// </summary>
		private void UpdateReferenceFromTransformationVariables() {
			if (mUpdatingInterface || !mEntityCreated || !UpdateTransformationVariablesFromTextBox())
				return;
			EntityKernel.TransformReference(mpPrimarySection, mCurrentEntityIndex, mSelectedLocations, mSelectedRotations);
			if (mFlipX)
				Module1.ym(mpPrimarySection, mCurrentEntityIndex, ScanSection.FlipAxisType.Type.X_AXIS);
			if (mFlipY)
				Module1.ym(mpPrimarySection, mCurrentEntityIndex, ScanSection.FlipAxisType.Type.Y_AXIS);
			if (mFlipZ)
				Module1.ym(mpPrimarySection, mCurrentEntityIndex, ScanSection.FlipAxisType.Type.Z_AXIS);
			InvalidateViewer();
		}
	}
}
