/*
 * Keeps the spike-filter track bar and its title, off and max labels in step with the facet
 * parameters. SetVisible shows the four controls in every display mode except
 * ProtectFacetsWithParameters, checking and setting each control's Visible directly. SetState
 * copies the filter level, scaled by 10, into the track bar unless an edit is pending. SetEnabled
 * requires the Stopped GUI state with protect-facets mode off.
 */
namespace IxviMex
{
    using System;
    using System.Windows.Forms;
    using UtilitiesGui;

    using XPExplorerBar;
    using ConfigurationGui;
    using BuildEntityGui;
    using Viewer3d;
    using PhotogrammetryGui;
    using PhotoDisplay;
    using ProcessGui;

    // using vxfile = UtilitiesGui.VxFile; (no such class here, the alias is not used)

    internal class FacetsSpikeFilterUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        Label mpTitleLabel = default(Label);
        TrackBar mpTrackBar = default(TrackBar);
        Label mpOffLabel = default(Label);
        Label mpMaxLabel = default(Label);
        ValueType mpExpandoHeight = default(ValueType);

        public FacetsSpikeFilterUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppTitleLabel, TrackBar ppTrackBar, Label ppOffLabel, Label ppMaxLabel, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpTitleLabel = ppTitleLabel;
            mpTrackBar = ppTrackBar;
            mpOffLabel = ppOffLabel;
            mpMaxLabel = ppMaxLabel;
            mpExpandoHeight = ppExpandoHeight;
            // The slider's Tag holds this updater so code with only the control can reach it.
            mpTrackBar.Tag = this;
            // All four controls begin visible, and SetVisible then hides them in protect-facets
            // mode.
            mpTitleLabel.Visible = true;
            mpTrackBar.Visible = true;
            mpOffLabel.Visible = true;
            mpMaxLabel.Visible = true;
        }

        public override void SetVisible()
        {
            {
                // Each block compares the control's current visibility with the wanted one and
                // writes only on a difference. The wanted value is read from GetDisplayMode again
                // for both the test and the assignment.
                TrackBar withBlock1 = mpTrackBar;
                // track bar
                if ((withBlock1.Visible == true) != (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters))
                {
                    // ProtectFacetsWithParameters hides the control; any other mode, Full
                    // included, shows it.
                    withBlock1.Visible = (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters);
                }
            }

            {
                Label withBlock = mpTitleLabel;
                // title label
                if ((withBlock.Visible == true) != (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters))
                {
                    withBlock.Visible = (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters);
                }
            }

            {
                Label withBlock2 = mpOffLabel;
                // off
                if ((withBlock2.Visible == true) != (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters))
                {
                    withBlock2.Visible = (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters);
                }
            }

            {
                Label withBlock3 = mpMaxLabel;
                // max
                if ((withBlock3.Visible == true) != (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters))
                {
                    withBlock3.Visible = (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters);
                }
            }
        }

        public override void SetState()
        {
            // A pending edit skips one reload and clears the flag, so the slider keeps the value
            // just set until the next refresh.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                UserParametersFacets @ref = GetFacetsParameters();
                {
                    TrackBar withBlock = mpTrackBar;
                    // The level is scaled by 10, not by the 100 the threshold sliders use, so a
                    // level of 3 puts the slider at 30. A result outside the slider's range makes
                    // the Value setter throw.
                    withBlock.Value = Convert.ToInt32(@ref.GetSpikeFilterLevel() * 10);
                }
            }
        }

        public override void SetEnabled()
        {
            // The Stopped state is required first, and protect-facets mode then disables all four
            // controls regardless of that state.
            bool isEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            isEnabled = isEnabled && (IsProtectFacetsModeEnabled() == false);
            {
                Label withBlock = mpTitleLabel;
                if (withBlock.Enabled != isEnabled)
                {
                    withBlock.Enabled = isEnabled;
                }
            }

            {
                TrackBar withBlock1 = mpTrackBar;
                if (withBlock1.Enabled != isEnabled)
                {
                    withBlock1.Enabled = isEnabled;
                }
            }

            {
                Label withBlock2 = mpOffLabel;
                if (withBlock2.Enabled != isEnabled)
                {
                    withBlock2.Enabled = isEnabled;
                }
            }

            {
                Label withBlock3 = mpMaxLabel;
                if (withBlock3.Enabled != isEnabled)
                {
                    withBlock3.Enabled = isEnabled;
                }
            }
        }
    }
}
