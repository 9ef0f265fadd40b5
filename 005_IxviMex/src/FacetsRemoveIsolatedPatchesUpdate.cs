/*
 * Keeps the isolated-patches track bar and its title, smaller and larger labels matched to the
 * facet parameters. SetState puts the stored threshold on the slider as a whole percentage unless
 * an edit is pending. SetVisible shows or hides all four controls together through the expando
 * according to the display mode. SetEnabled enables them only while the GUI state is Stopped.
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

    internal class FacetsRemoveIsolatedPatchesUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        TrackBar mpTrackBar = default(TrackBar);
        Label mpTitleLabel = default(Label);
        Label mpSmallerLabel = default(Label);
        Label mpLargerLabel = default(Label);
        ValueType mpExpandoHeight = default(ValueType);

        public FacetsRemoveIsolatedPatchesUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, TrackBar ppTrackBar, Label ppTitleLabel, Label ppSmallerLabel, Label ppLargerLabel, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpTrackBar = ppTrackBar;
            mpTitleLabel = ppTitleLabel;
            mpSmallerLabel = ppSmallerLabel;
            mpLargerLabel = ppLargerLabel;
            mpExpandoHeight = ppExpandoHeight;
            // Putting this updater in the slider's Tag lets code that has only the control reach
            // it.
            mpTrackBar.Tag = this;
        }

        public override void SetState()
        {
            // After an edit the flag is set; this call clears it and skips the reload so the
            // slider is not reset, and the next call reads the parameters again.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                UserParametersFacets @ref = GetFacetsParameters();
                {
                    // Scaling by 100.0 then rounding half to even maps 0.125 to 12.5 and then to
                    // 12. A result outside the slider's Minimum..Maximum range makes the Value
                    // setter throw ArgumentOutOfRangeException.
                    TrackBar withBlock = mpTrackBar;
                    // sent value in units, UI needs percentage
                    withBlock.Value = Convert.ToInt32(@ref.GetRemoveIsolatedPatchesThreshold() * 100.0);
                }
            }
        }

        public override void SetVisible()
        {
            // The four controls are shown in Full, EditFacetsWithParameters and
            // ProtectFacetsWithParameters modes and hidden in every other mode.
            bool isEnabled = (GetDisplayMode() == DisplayMode.Full) || (GetDisplayMode() == DisplayMode.EditFacetsWithParameters) || (GetDisplayMode() == DisplayMode.ProtectFacetsWithParameters);
            if (isEnabled)
            {
                // Showing goes through the expando's ShowControl and HideControl, never through
                // Visible, and all four controls are switched as a group.
                mpExpando.ShowControl(mpTrackBar);
                mpExpando.ShowControl(mpTitleLabel);
                mpExpando.ShowControl(mpSmallerLabel);
                mpExpando.ShowControl(mpLargerLabel);
            }
            else
            {
                mpExpando.HideControl(mpTrackBar);
                mpExpando.HideControl(mpTitleLabel);
                mpExpando.HideControl(mpSmallerLabel);
                mpExpando.HideControl(mpLargerLabel);
            }
        }

        public override void SetEnabled()
        {
            // Enabling depends only on the GUI state being Stopped, not on the display mode. Each
            // of the four controls is written only when its Enabled value differs.
            bool isEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            {
                Label withBlock = mpTitleLabel;
                if (withBlock.Enabled != isEnabled)
                {
                    withBlock.Enabled = isEnabled;
                }
            }

            {
                Label withBlock1 = mpSmallerLabel;
                if (withBlock1.Enabled != isEnabled)
                {
                    withBlock1.Enabled = isEnabled;
                }
            }

            {
                TrackBar withBlock2 = mpTrackBar;
                if (withBlock2.Enabled != isEnabled)
                {
                    withBlock2.Enabled = isEnabled;
                }
            }

            {
                Label withBlock3 = mpLargerLabel;
                if (withBlock3.Enabled != isEnabled)
                {
                    withBlock3.Enabled = isEnabled;
                }
            }
        }
    }
}
