/*
 * Drives the facets-parameters expando panel. The constructor registers one child updater for each
 * control in the panel, and the overrides decide whether the panel as a whole is enabled and
 * shown. The children are added in a fixed order through AddChild, and all of them receive the
 * same boxed height value. The protect-facets check box handed to one child is read again here, so
 * its checked state can force the whole panel enabled.
 */
namespace IxviMex
{
	using System;
	using XPExplorerBar;
	using ConfigurationGui;

	internal class FacetsParametersExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		public FacetsParametersExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			// The int 32 is boxed once into this ValueType, and every child below gets a reference
			// to that same box, whether it is passed through the local or through the field.
			System.ValueType llExpandoHeight = 32;
			mpExpandoHeight = llExpandoHeight;

			AddChild(new FacetsFillPositioningFeaturesCheckBoxUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFacetsFillPositioningFeaturesCheckBox, llExpandoHeight));
			AddChild(new FacetsSpikeFilterUpdate(ppVxScanForm, ppVxScanExpando, mpExpando, ppVxScanExpando.mpFacetsSpikeFilterLabel, ppVxScanExpando.mpFacetsSpikeFilterTrackBar, ppVxScanExpando.mpFacetsOffLabel, ppVxScanExpando.mpFacetsMaxLabel, mpExpandoHeight));
			AddChild(new FacetsDecimateTriangleUpdate(ppVxScanForm, ppVxScanExpando, mpExpando, ppVxScanExpando.mpFacetsDecimateTriangleLabel, ppVxScanExpando.mpFacetsDecimateTriangleTrackBar, ppVxScanExpando.mpFacetsDecimateTriangleOffLabel, ppVxScanExpando.mpFacetsDecimateTriangleMaxLabel, mpExpandoHeight));
			AddChild(new FacetsBorderFilteringUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpBorderFilteringTrackBar, ppVxScanExpando.mpBorderFilteringLabel, ppVxScanExpando.mpBorderFilteringOffLabel, ppVxScanExpando.mpBorderFilteringMaxLabel, mpExpandoHeight));
			AddChild(new FacetsFillHolesThresholdUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFacetsFillHolesTrackBar, ppVxScanExpando.mpFacetsFillHolesLabel, ppVxScanExpando.mpFacetsFillHolesSmallerLabel, ppVxScanExpando.mpFacetsFillHolesLargerLabel, mpExpandoHeight));
			AddChild(new FacetsRemoveIsolatedPatchesUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpRemoveIsolatedPatchesTrackBar, ppVxScanExpando.mpIsolatedPatchesSizeLabel, ppVxScanExpando.mpSmallerLabel, ppVxScanExpando.mpLargerLabel, mpExpandoHeight));
			// The protect-facets check box is wrapped here as the isolated-patches button;
			// SetEnabled below also reads its Checked state.
			AddChild(new FacetsRemoveIsolatedPatchesButtonUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpProtectFacetsButton, mpExpandoHeight));
			AddChild(new FacetsParametersApplyCancelButtonsUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFacetsApplyButton, ppVxScanExpando.mpFacetsCancelButton, mpExpandoHeight));
		}

		public override void SetEnabled()
		{
			bool lEnable = true;
			bool lEditGuiState = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped || GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			bool lMovingClippingPlanesMode = !IsFacetsEditionModeEnabled();
			// Outside protect mode, the panel is enabled only when the GUI is Stopped and facets
			// edition mode is off; e.g. Stopped with edition mode on gives false.
			lEnable = lEditGuiState && lMovingClippingPlanesMode;

			// Protect-facets mode, whether it comes from the check box or from the display mode,
			// keeps the panel enabled whatever the GUI state.
			if (mpVxScanExpando.mpProtectFacetsButton.Checked || GetDisplayMode() == DisplayMode.ProtectFacetsWithParameters)
			{
				if (mpExpando.Enabled != true)
					mpExpando.Enabled = true;
			}
			else		// Not protect facets mode
			{
				if (mpExpando.Enabled != lEnable)
					mpExpando.Enabled = lEnable;
			}
		}

		public override void SetVisible()
		{
			bool lVisible =	GetDisplayType() == DisplayType.Facets ||
							GetDisplayType() == DisplayType.Boundary ||
							GetDisplayMode() == DisplayMode.EditFacetsWithParameters;		// Always display if in Edit Facets mode is entered

			// All three conditions must hold, starting with a valid scan; ScanWithParameters hides
			// the panel even when the display type is Facets or Boundary.
			bool lValidModeForVisible = GetDisplayMode() != DisplayMode.ScanWithParameters;

			lVisible = GetConfigurationGuiForm().IsScanValid() && lVisible && lValidModeForVisible;
			if (mpExpando.Visible != lVisible)
				mpExpando.Visible = lVisible;
		}

		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
	}
}
