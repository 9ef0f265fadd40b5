using System;

namespace IxviMex
{
	public partial class BuildAlignReferenceForm
	{
		/// <summary>
		/// Opens the wizard on the current scan's section: the reference being built and its preview
		/// are added to the section's entities, and the GUI is in entity creation until the form
		/// closes (the state before is restored then).
		/// </summary>
		public unsafe BuildAlignReferenceForm(VxScanForm ppVxScanForm)
		{
			mpVxScanForm = ppVxScanForm;
			mpTranslation = new double[3];
			mpRotation = new double[3];
			mpPrimarySection = ((Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan())->GetScanSection();
			mCurrentReferenceIndex = mpPrimarySection->AddAlignReference();
			mPreviewReferenceIndex = mpPrimarySection->AddAlignReference();

			mVxScanFormGuiStateBeforeWizard = mpVxScanForm.GetConfigurationGuiForm().GetGuiState();
			mpVxScanForm.GetConfigurationGuiForm().SetGuiState(ConfigurationGui.ConfigurationGuiForm.GuiState.EntityCreation);
			mpVxScanForm.SetCreatingEntity(true);

			InitializeComponent();
		}

		/// <summary>Gives a reference (the preview or the one built) the translation and rotation typed in.</summary>
		private unsafe void ApplyReferenceTransformation(int pIndex)
		{
			mpPrimarySection->SetReferenceTransformation((uint)pIndex, mpTranslation, mpRotation);
		}
	}
}
