/*
 * Turns menu clicks and commands in the scan window into calls on mpConfigurationGuiForm, on the
 * tracker, photogrammetry and selection managers, and into mode fields kept on the form. Commands
 * that can lose data ask through MessageBox first, and Cancel or No leaves the state as it was.
 * mSessionChanged is shared state: several commands set it, and it decides whether removing a
 * project, resetting or quitting asks about an unsaved session. Facet-edit, move-object and
 * selection-mode fields are read and written from several methods, so their order of changes
 * matters. Most tree-selection handlers leave facet edition, restore virtualization, hide the
 * texture form and turn the entity color map off, in that order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace IxviMex
{
    public partial class VxScanForm : Form
    {
        /// <summary>
        /// Switches rigid-body creation on or off, after asking the tracker manager GUI whether it
        /// is already running. Starting it collapses the current scan's tree nodes and turns
        /// features move-object mode off. Stopping it passes true to StopRigidBodyCreation and
        /// turns move-object mode back on, so the two are always switched in opposite directions.
        /// Both paths end by refreshing the viewer with ResetViewpoint.None.
        /// </summary>
        internal void ToggleDetectModel()
        {
            // this method toggles the detect target process on and off
            // Checks to see if the rigid body creation is started
            if (mpConfigurationGuiForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
            {
                // if so, then stop the process
                mpConfigurationGuiForm.GetTrackerManagerGui().StopRigidBodyCreation(true);
                // enable moving the icons
                EnableFeaturesMoveObjectMode();
            }
            else
            {
                // The tree view and viewer getters are checked for null before use; when either is
                // absent its step is skipped and the rest still runs.
                if (GetVxScanTreeView() != null)
                {
                    GetVxScanTreeView().CollapseAllNodesInCurrentScan();
                }
                // else start the process
                mpConfigurationGuiForm.GetTrackerManagerGui().StartRigidBodyCreation(TrackerGui.RigidBodyCreationMode.CREATE);
                // disable moving the icons
                DisableFeaturesMoveObjectMode();
            }
            if (GetVxScanViewer() != null)
            {
                GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.None);
            }
        }

        internal void SaveTrackingModel()
        {
            mpConfigurationGuiForm.SaveTrackingModel();
        }

        /// <summary>
        /// The tree's tracking-sequence children are rebuilt after the add, so the refresh sees the
        /// new sequence; CopySequence below follows the same order.
        /// </summary>
        internal void AddSequence()
        {
            mpConfigurationGuiForm.AddSequence();
            GetVxScanTreeView().RefreshTrackingSequencesChildNodes();
        }

        internal void CopySequence()
        {
            mpConfigurationGuiForm.CopySequence();
            GetVxScanTreeView().RefreshTrackingSequencesChildNodes();
        }

        /// <summary>
        /// Reads the mode from the native Scan object that GetScan returns, cast to a Scan pointer,
        /// which is why an unsafe block is needed. With no valid scan it reports SENSOR_MODE, so
        /// callers get a mode even before a scan exists.
        /// </summary>
        internal ReferencingMode.Mode GetReferencingMode()
        {
            unsafe
            {
                if (mpConfigurationGuiForm.IsScanValid())
                {
                    Scan* pScan = (Scan*)mpConfigurationGuiForm.GetScan();
                    return pScan->GetReferencingMode();
                }
                return ReferencingMode.Mode.SENSOR_MODE;
            }
        }

        /// <summary>
        /// Applies a mode through the tracker manager GUI only when a valid scan exists; otherwise
        /// the call does nothing. Only a switch to SENSOR_MODE from another mode asks the user
        /// first, and Cancel returns with the mode unchanged. Example: current DYNAMIC_MODE,
        /// requested SENSOR_MODE, the prompt appears; current STATIC_MODE, requested DYNAMIC_MODE,
        /// it is applied with no prompt; SENSOR_MODE requested while already in SENSOR_MODE is set
        /// again with no prompt.
        /// </summary>
        internal void SetReferencingMode(ReferencingMode.Mode pMode)
        {
            unsafe
            {
                if (mpConfigurationGuiForm.IsScanValid())
                {
                    Scan* pScan = (Scan*)mpConfigurationGuiForm.GetScan();
                    if ((pMode == ReferencingMode.Mode.SENSOR_MODE) &&
                        (ReferencingMode.Mode.SENSOR_MODE != pScan->GetReferencingMode()))
                    {
                        // let the user reset scan or not
                        if (MessageBox.Show(this,
                                            mpResourceManager.GetString("VxScanFormMessageScanReset"),
                                            UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                            mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    GetTrackerManagerGui().SetCTrackReferencingMode(pMode);
                }
            }
        }

        /// <summary>
        /// Pending surface-parameter edits are settled before optimizing: Yes, the default button,
        /// applies them and No cancels them. Neither answer aborts, so the optimization runs after
        /// both. The session is then marked changed, which makes removing, resetting or quitting
        /// ask about saving.
        /// </summary>
        internal void OptimizeSurface()
        {
            if (GetParametersManager().IsSurfaceParametersChanged())
            {
                // let the user apply the modifications or not
                if (MessageBox.Show(this, mpResourceManager.GetString("VxScanFormMessageSurfaceParametersChanged"),
                                    UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                    mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    ApplySurfaceReconstructionParameters();
                }
                else
                {
                    CancelSurfaceReconstructionParameters();
                }
            }
            mpConfigurationGuiForm.OptimizeSurface();
            mSessionChanged = true;
        }

        /// <summary>
        /// Marks the session changed before creating the scan, then forces the entity color map off
        /// and switches the selection manager to the Project display type.
        /// </summary>
        internal void AddProject()
        {
            mSessionChanged = true;
            mpConfigurationGuiForm.CreateScan();

            // be sure that the entities are not shown in color map mode (not allowed in this state)
            SetShowEntityColorMap(false);

            // Go to the "3d display mode"
            GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Project);
        }

        /// <summary>
        /// Acts only when a scan name exists; with a null name nothing is removed and no prompt
        /// appears. Because || short-circuits, the unsaved-session dialog is shown only when
        /// mSessionChanged is true, and only OK lets the removal go ahead. After the scan is
        /// destroyed by name, the tree-label edit backup is dropped and the session is marked
        /// changed.
        /// </summary>
        internal void RemoveProject()
        {
            if (mpConfigurationGuiForm.GetScanName() != null)
            {
                if ((mSessionChanged == false) || (MessageBox.Show(this,
                                                                   mpResourceManager.GetString("VxScanFormMessageSessionNotSaved"),
                                                                   UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                                                   mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
                                                                   MessageBoxButtons.OKCancel,
                                                                   MessageBoxIcon.Question) == DialogResult.OK))
                {
                    mpConfigurationGuiForm.DestroyScan(mpConfigurationGuiForm.GetScanName());
                    // be sure that the entities are not shown in color map mode (not allowed in this state)
                    SetShowEntityColorMap(false);

                    mTreeViewEditedLabelBackup = null;
                    mSessionChanged = true;
                }
            }
        }

        /// <summary>
        /// Uses the same confirmation rule as RemoveProject but with no scan-name check.
        /// mSessionChanged keeps its value after the reset, and no method here sets it back to
        /// false.
        /// </summary>
        internal void ResetProject()
        {
            if ((mSessionChanged == false) || (MessageBox.Show(this,
                                                               mpResourceManager.GetString("VxScanFormMessageSessionNotSaved"),
                                                               UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                                               mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
                                                               MessageBoxButtons.OKCancel,
                                                               MessageBoxIcon.Question) == DialogResult.OK))
            {
                mpConfigurationGuiForm.Reset();
            }
        }

        /// <summary>
        /// Toggles the facet editor according to mFacetsEditionModeEnabled. The bool that
        /// DisableFacetsEditionMode returns is not used here.
        /// </summary>
        internal void FacetsEditionMode()
        {
            if (mFacetsEditionModeEnabled == false)
            {
                // Enable the facets eitor if it is not enabled already
                EnableFacetsEditionMode();
            }
            else
            {
                // Disable the facets editor if it is enabled already
                DisableFacetsEditionMode();
            }
        }

        /// <summary>
        /// Does nothing when editing is already on or the configuration form reports facet editing
        /// as unsupported. Otherwise it first moves mFacetsEditionMode off any mode the current
        /// data cannot perform. Then it turns virtualization off, clears the facet selection, and
        /// sets the enabled flag last.
        /// </summary>
        internal void EnableFacetsEditionMode()
        {
            // Check of editing is supported in this mode. 
            // Deep inside all editing methods will be called anyway
            if ((mFacetsEditionModeEnabled == false) && (mpConfigurationGuiForm.IsFacetsEditingSupported()))
            {
                // The two checks run one after the other, so their remaps can chain. Example: mode
                // Delete, with both deletion and multi-resolution unsupported, becomes
                // IncreaseResolution here and then Recycle in the next check. ProtectFacets and
                // UnprotectFacets are not remapped by either check.
                if (mpConfigurationGuiForm.IsDeleteFacetsSupported() == false)
                {
                    // If the first mode is selected, we change the mode
                    if ((mFacetsEditionMode == EditionMode.Delete) || (mFacetsEditionMode == EditionMode.Recycle))
                    {
                        // We do this to be sure that the method that is called corresponds
                        // to the mode displayed in the command panel
                        mFacetsEditionMode = EditionMode.IncreaseResolution;
                    }
                }
                if (mpConfigurationGuiForm.IsMultiResolutionSurfaceSupported() == false)
                {
                    // If the first mode is selected, we change the mode
                    if ((mFacetsEditionMode == EditionMode.IncreaseResolution) || (mFacetsEditionMode == EditionMode.DecreaseResolution))
                    {
                        // We do this to be sure that the method that is called corresponds
                        // to the mode displayed in the command panel
                        mFacetsEditionMode = EditionMode.Recycle;
                    }
                }

                // De-activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(false);

                // Clear the facets selection
                GetSelectionManager().ClearFacetsSelection();

                // FacetsSelected, RecycleBinSelected and DeletedFacetsSelected test this flag to
                // decide whether to turn virtualization on.
                mFacetsEditionModeEnabled = true;
            }
        }

        /// <summary>
        /// Sets the protect flag and the ProtectFacets mode before trying to enable the editor.
        /// ProtectFacets is not one of the modes EnableFacetsEditionMode remaps, so it stays in
        /// place. The protect flag is set even when the editor does not turn on, for example when
        /// facet editing is unsupported.
        /// </summary>
        internal void EnableProtectFacetsMode()
        {
            if (mProtectFacetsModeEnabled == false)
            {
                mProtectFacetsModeEnabled = true;

                // Try to enable facet editor if it is not enabled yet
                SetFacetsEditionMode(EditionMode.ProtectFacets);
                EnableFacetsEditionMode();
            }
        }

        /// <summary>
        /// Returns false only when protect mode is on and DisableFacetsEditionMode reports failure;
        /// the protect flag then stays set, so a later call tries again. On success it clears the
        /// flag and sets the edit mode back to Recycle. With protect mode off it changes nothing
        /// and returns true.
        /// </summary>
        internal bool DisableProtectFacetsMode()
        {
            if (mProtectFacetsModeEnabled)
            {
                // Disable the facets editor if it is enabled already, and return if it fails
                if (DisableFacetsEditionMode() == false)
                {
                    return false;
                }

                mProtectFacetsModeEnabled = false;

                // Return editor to default mode
                SetFacetsEditionMode(EditionMode.Recycle);
            }
            return true;
        }

        /// <summary>
        /// Enabling also moves the display to Facets; disabling below only clears the flag and
        /// leaves the display where it is.
        /// </summary>
        internal void EnableFacetsSelectTriangleOnly()
        {
            mFacetsSelectTriangleOnlyModeEnabled = true;
            // The facets are selected in the facets display (the only one the viewer selects them in)
            GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Facets);
        }

        internal void DisableFacetsSelectTriangleOnly()
        {
            mFacetsSelectTriangleOnlyModeEnabled = false;
        }

        /// <summary>
        /// Once photogrammetry has started, move-object mode is handled by the photogrammetry GUI
        /// and mFeaturesMoveObjectModeEnabled is left untouched; otherwise only that local flag
        /// changes. DisableFeaturesMoveObjectMode splits its work the same way.
        /// </summary>
        internal void EnableFeaturesMoveObjectMode()
        {
            if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() == true)
            {
                GetPhotogrammetryManagerGui().EnableMoveObjectMode();
            }
            else if (mFeaturesMoveObjectModeEnabled == false)
            {
                mFeaturesMoveObjectModeEnabled = true;
            }
        }

        internal void DisableFeaturesMoveObjectMode()
        {
            if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() == true)
            {
                GetPhotogrammetryManagerGui().DisableMoveObjectMode();
            }
            else if (mFeaturesMoveObjectModeEnabled)
            {
                mFeaturesMoveObjectModeEnabled = false;
            }
        }

        /// <summary>
        /// Plain flag setters for surface and facets move-object mode; the if guards make repeated
        /// calls do nothing.
        /// </summary>
        internal void EnableSurfaceMoveObjectMode()
        {
            if (mSurfaceMoveObjectModeEnabled == false)
            {
                mSurfaceMoveObjectModeEnabled = true;
            }
        }

        internal void DisableSurfaceMoveObjectMode()
        {
            if (mSurfaceMoveObjectModeEnabled)
            {
                mSurfaceMoveObjectModeEnabled = false;
            }
        }

        internal void EnableFacetsMoveObjectMode()
        {
            if (mFacetsMoveObjectModeEnabled == false)
            {
                mFacetsMoveObjectModeEnabled = true;
            }
        }

        internal void DisableFacetsMoveObjectMode()
        {
            if (mFacetsMoveObjectModeEnabled)
            {
                mFacetsMoveObjectModeEnabled = false;
            }
        }

        /// <summary>
        /// Stores the mode with no support check. Unsupported modes are remapped only inside
        /// EnableFacetsEditionMode, and only at the moment it turns the editor on.
        /// </summary>
        internal void SetFacetsEditionMode(EditionMode pEditMode)
        {
            mFacetsEditionMode = pEditMode;
        }

        /// <summary>
        /// While photogrammetry runs, the request is translated to Viewer3d.SelectionMode and sent
        /// to the photogrammetry GUI, and mFeaturesSelectionMode keeps its old value. MedBrush maps
        /// to MediumBrush, and a value not listed in the switch is dropped. Without photogrammetry
        /// the value is only stored.
        /// </summary>
        internal void SetFeaturesSelectionMode(SelectionMode pSelectionMode)
        {
            if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() == true)
            {
                switch (pSelectionMode)
                {
                    case SelectionMode.Rectangle:
                        GetPhotogrammetryManagerGui().SetFeaturesSelectionMode(Viewer3d.SelectionMode.Rectangle);
                        break;
                    case SelectionMode.FreeForm:
                        GetPhotogrammetryManagerGui().SetFeaturesSelectionMode(Viewer3d.SelectionMode.FreeForm);
                        break;
                    case SelectionMode.SmallBrush:
                        GetPhotogrammetryManagerGui().SetFeaturesSelectionMode(Viewer3d.SelectionMode.SmallBrush);
                        break;
                    case SelectionMode.MedBrush:
                        GetPhotogrammetryManagerGui().SetFeaturesSelectionMode(Viewer3d.SelectionMode.MediumBrush);
                        break;
                    case SelectionMode.LargeBrush:
                        GetPhotogrammetryManagerGui().SetFeaturesSelectionMode(Viewer3d.SelectionMode.LargeBrush);
                        break;
                }
            }
            else
            {
                mFeaturesSelectionMode = pSelectionMode;
            }
        }

        /// <summary>
        /// These setters only store the value in the matching field; nothing is redrawn or
        /// forwarded here.
        /// </summary>
        internal void SetSurfaceSelectionMode(SelectionMode pSelectionMode)
        {
            mSurfaceSelectionMode = pSelectionMode;
        }

        internal void SetSurfaceSelectionDepth(SelectionDepth pSelectionDepth)
        {
            mSurfaceSelectionDepth = pSelectionDepth;
        }

        internal void SetFacetsSelectionMode(SelectionMode pSelectionMode)
        {
            mFacetsSelectionMode = pSelectionMode;
        }

        internal void SetFacetsSelectionDepth(SelectionDepth pSelectionDepth)
        {
            mFacetsSelectionDepth = pSelectionDepth;
        }

        /// <summary>
        /// Forwards the process mode only when it differs from the current one, so asking again for
        /// the same mode makes no SetProcessMode call. Only Normal, PositioningOnly and
        /// CalibrationTarget are forwarded; any other value is ignored.
        /// </summary>
        internal void SetScanMode(ConfigurationGui.ConfigurationGuiForm.ProcessMode pProcessMode)
        {
            // Did the mode actually change ?
            if (pProcessMode != mpConfigurationGuiForm.GetProcessMode())
            {
                switch (pProcessMode)
                {
                    case ConfigurationGui.ConfigurationGuiForm.ProcessMode.Normal:
                        mpConfigurationGuiForm.SetProcessMode(ConfigurationGui.ConfigurationGuiForm.ProcessMode.Normal);
                        break;
                    case ConfigurationGui.ConfigurationGuiForm.ProcessMode.PositioningOnly:
                        mpConfigurationGuiForm.SetProcessMode(ConfigurationGui.ConfigurationGuiForm.ProcessMode.PositioningOnly);
                        break;
                    case ConfigurationGui.ConfigurationGuiForm.ProcessMode.CalibrationTarget:
                        mpConfigurationGuiForm.SetProcessMode(ConfigurationGui.ConfigurationGuiForm.ProcessMode.CalibrationTarget);
                        break;
                }
            }
        }

        /// <summary>
        /// When the GUI state is Stopped this calls RecordScan; in every other state it calls
        /// StopScan.
        /// </summary>
        internal void ToggleScan()
        {
            if (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)
            {
                RecordScan();
            }
            else
            {
                StopScan();
            }
        }

        /// <summary>
        /// Starts acquisition in a fixed order. It creates a scan if none exists, settles pending
        /// surface-parameter edits and asks before resetting a scan whose features are still being
        /// defined. Then it clears the splat selection and starts only when the scan is valid.
        /// Cancelling the reset prompt returns before the selection is cleared or anything starts.
        /// </summary>
        internal unsafe void RecordScan()
        {
            if (mpConfigurationGuiForm.GetScanCount() < 1)
            {
                mpConfigurationGuiForm.CreateScan();
            }
            if (GetParametersManager().IsSurfaceParametersChanged())
            {
                // let the user apply the modifications or not
                if (MessageBox.Show(this, mpResourceManager.GetString("VxScanFormMessageSurfaceParametersChanged"),
                                    UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                    mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    ApplySurfaceReconstructionParameters();
                }
                else
                {
                    CancelSurfaceReconstructionParameters();
                }
            }
            // If the scan has never been started, or a reset is wanted:
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                // The native scan pointer is cast to Scan* to reach the current ScanSection; a
                // null section skips the reset prompt entirely.
                ScanSection* pScanSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetScanSection();
                if (pScanSection != null)
                {
                    // The prompt appears only when all three conditions hold. Example: frame
                    // number 5, features supported and feature definition NOT_FINALIZED, so the
                    // user must press OK to continue. At frame number 1 there is no prompt, since
                    // only frames after the first count.
                    if ((pScanSection->GetCurrentFrameNumber() > 1) && (mpConfigurationGuiForm.IsScanFeaturesSupported()) && (pScanSection->GetCurrentScanMode()->GetScanFeatureDefinitionState() == FeaturesProcess.State.NOT_FINALIZED))
                    {
                        if (MessageBox.Show(this,
                                            mpResourceManager.GetString("VxScanFormMessageScanReset"),
                                            UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                            mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Question) != DialogResult.OK)
                        {
                            // the user does not want to reset the scan so it is not started
                            return;
                        }
                    }
                }
            }

            // Clear the selection
            GetSelectionManager().ClearSplatSelection();

            // Test if there is a valid scan to start the acquisition with
            if (mpConfigurationGuiForm.IsScanValid())
            {
                // When the scan is not valid, Start is skipped, but the splat selection has
                // already been cleared by then.
                mpConfigurationGuiForm.Start();
            }
        }

        /// <summary>
        /// Stopping marks the session changed; suspend, resume and step below leave mSessionChanged
        /// alone.
        /// </summary>
        internal void StopScan()
        {
            mpConfigurationGuiForm.Stop();
            mSessionChanged = true;
        }

        internal void SuspendScan()
        {
            mpConfigurationGuiForm.Suspend();
        }

        internal void ResumeScan()
        {
            mpConfigurationGuiForm.Resume();
        }

        internal void StepScan()
        {
            mpConfigurationGuiForm.Step();
        }

        internal void ShowConfigureSensor()
        {
            mpConfigurationGuiForm.ShowSensorConfigurationForm();
        }

        internal void ShowSensorCalibrationForm()
        {
            // This form and the Aicon form below each receive the mouse mode that GetMouseMode
            // returns at the time of the call.
            mpConfigurationGuiForm.ShowSensorCalibrationForm(GetMouseMode());
        }

        internal void ShowAiconForm()
        {
            mpConfigurationGuiForm.ShowAiconForm(GetMouseMode());
        }

        /// <summary>
        /// Leaves facet edition through DisableFacetsEditionMode, and only when that returns true
        /// does it turn virtualization back on, because enabling the editor had turned it off. It
        /// then hides the view-texture form, ends triangle-only selection and hides the entity
        /// color map. Most selection handlers below repeat this sequence.
        /// </summary>
        internal void ScanSelected()
        {
            if (DisableFacetsEditionMode())
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Same sequence as ScanSelected.
        /// </summary>
        internal void FeaturesSelected()
        {
            if (DisableFacetsEditionMode())
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Same sequence as ScanSelected, for a single feature.
        /// </summary>
        internal void FeatureSelected(int pFeatureIndex)
        {
            if (DisableFacetsEditionMode())
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Same sequence as ScanSelected.
        /// </summary>
        internal void EntitiesSelected()
        {
            if (DisableFacetsEditionMode())
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Unlike its siblings, it shows the color map with the selected entity's color instead of
        /// hiding it, and it leaves mFacetsSelectTriangleOnlyModeEnabled as it was.
        /// </summary>
        internal void EntitySelected(int pEntityNumber)
        {
            if (DisableFacetsEditionMode())
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            // Update the color map with the color of the selected entity
            SetShowEntityColorMapWithSelectedEntity();
        }

        /// <summary>
        /// Same sequence as ScanSelected.
        /// </summary>
        internal void TrackingSelected()
        {
            if( DisableFacetsEditionMode() )
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// The one handler where a successful exit from facet edition leaves virtualization off
        /// instead of turning it on.
        /// </summary>
        internal void PointsSelected()
        {
            if (DisableFacetsEditionMode())
            {
                // De-Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(false);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Same sequence as ScanSelected.
        /// </summary>
        internal void SurfaceSelected()
        {
            if (DisableFacetsEditionMode())
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Keeps facet edition: DisableFacetsEditionMode is not called, so the editor stays open,
        /// and virtualization is turned on only while editing is off.
        /// </summary>
        internal void FacetsSelected()
        {
            if (mFacetsEditionModeEnabled == false)
            {
                // Activate virtualization mode only if edition is not enabled as virtualization
                // does not make any sense when editing is enabled.
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Same sequence as ScanSelected, for one boundary.
        /// </summary>
        internal void BoundarySelected(int pBoundaryIndex)
        {
            if (DisableFacetsEditionMode())
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Unlike the other selection handlers, it does not hide the view-texture form.
        /// </summary>
        internal void TextureSelected()
        {
            if (DisableFacetsEditionMode())
            {
                // Activate virtualization mode
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Keeps facet edition like FacetsSelected, and also empties the selection of recycled
        /// facets.
        /// </summary>
        internal void RecycleBinSelected()
        {
            if (mFacetsEditionModeEnabled == false)
            {
                // Activate virtualization mode only if edition is not enabled as virtualization
                // does not make any sense when editing is enabled.
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            GetFacetsSelection().ClearSelectedRecycledFacets();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Same handling as FacetsSelected.
        /// </summary>
        internal void DeletedFacetsSelected(int pKey)
        {
            if (mFacetsEditionModeEnabled == false)
            {
                // Activate virtualization mode only if edition is not enabled as virtualization
                // does not make any sense when editing is enabled.
                mpConfigurationGuiForm.SetVirtualizationMode(true);
            }
            // make sure faces are not highlighted in red
            mpConfigurationGuiForm.HideViewTextureForm();
            mFacetsSelectTriangleOnlyModeEnabled = false;
            SetShowEntityColorMap(false);
        }

        /// <summary>
        /// Marks the session changed after optimizing, which turns on the unsaved-session prompts.
        /// </summary>
        internal void OptimizePositioningFeatures()
        {
            mpConfigurationGuiForm.OptimizePositioningFeatures();
            mSessionChanged = true;
        }

        internal void CloseSplashScreen()
        {
            // mSplashScreenUsed works as a one-shot latch. The first call closes the splash,
            // attaches the configuration GUI's menu and status bar to this form and then clears
            // the flag, so both steps run at most once while the flag stays false.
            if (mSplashScreenUsed == true)
            {
                // Close the splash screen
                SplashScreen.CloseSplashScreen();
                // Ask to the configuration gui to attach its window menu and status bar to the scanview window
                mpConfigurationGuiForm.AttachParentForm(this);
                // Next call to method CloseSplashScreen will have no effect as we don't want
                // to close the splash screen twice, it would cause the software to crash
                mSplashScreenUsed = false;
            }
        }

        /// <summary>
        /// File-menu handlers run the command and then call Control.Update, which repaints the
        /// form's invalidated areas at once instead of waiting for the message loop.
        /// </summary>
        internal void mpFileNewSessionToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            NewSession();
            Update();
        }

        internal void mpFileOpenSessionToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            OpenSession();
            Update();
        }

        internal void mpFileOpenPositioningFeaturesToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            OpenPositioningFeatures();
            Update();
        }

        internal void mpFileOpenTextureToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            OpenTexture();
            Update();
        }

        internal void mpFileOpenTexturePhotoToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            OpenSnapshot();
            Update();
        }

        /// <summary>
        /// The tracking-model open, save and export handlers do not call Update afterwards.
        /// </summary>
        internal void mpOpenTrackingModelToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            OpenModel();
        }

        internal void mpFileSaveSessionToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SaveSession();
            Update();
        }

        internal void mpFileSaveFacetsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SaveFacetsData();
            Update();
        }

        internal void mpFileSavePositioningFeaturesToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SavePositioningFeatures();
            Update();
        }

        internal void mpFileSaveTextureToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SaveTexture();
            Update();
        }

        internal void mpFileSaveTexturePhotoToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SaveSnapshot();
            Update();
        }

        internal void mpSaveTrackingModelToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SaveTrackingModel();
        }

        internal void mpFileExportTrackingSequenceToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            ExportTrackingSequence(false);
        }

        internal void mpFileExportEntityToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            ExportEntity();
        }

        internal unsafe void mpFileImportSurfaceToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Show opens the import form modelessly, so the scan window stays usable while it is
            // up. The form is built from the configuration form, the surface parameters, a null
            // third argument and ImportScansForm.NewFlag(true).
            ImportScansForm lImportScansForm = new ImportScansForm(mpConfigurationGuiForm, GetSurfaceParameters(), null, ImportScansForm.NewFlag(true));
            lImportScansForm.Show();
        }

        /// <summary>
        /// When attached to the configuration GUI the window is only hidden. Standalone, it asks
        /// for confirmation if the session changed. On OK the form is disabled before Quit, so it
        /// takes no more input while shutting down. On Cancel it returns before Update.
        /// </summary>
        internal void mpFileQuitToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (mAttachedToConfigurationGui == true)
            {
                Hide();
            }
            else
            {
                if ((mSessionChanged == false) || (MessageBox.Show(this,
                                                                   mpResourceManager.GetString("VxScanFormMessageSessionNotSaved"),
                                                                   UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                                                   mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
                                                                   MessageBoxButtons.OKCancel,
                                                                   MessageBoxIcon.Question) == DialogResult.OK))
                {
                    Enabled = false;
                    mpConfigurationGuiForm.Quit();
                }
                else
                {
                    return;
                }
            }
            Update();
        }

        internal void mpEditCopyPositioningFeaturesToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            CopyPositioningFeatures();
            Update();
        }

        internal void mpEditMoveVolumeToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // The volume commands go straight to the surface-parameters object and do not call
            // Update.
            GetSurfaceParameters().SetMovingVolume();
        }

        internal void mpEditCenterVolumeToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            GetSurfaceParameters().CenterVolume();
        }

        internal void mpEditFitVolumeToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            GetSurfaceParameters().FitVolume();
        }

        internal void mpEditBuildReferenceToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Each Add handler from here differs only in the AddEntityMode value, which is set
            // before StartAddEntityWizard runs.
            SetAddEntityMode(AddEntityMode.AddReference);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAddSphereToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetAddEntityMode(AddEntityMode.AddSphere);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAddPlaneToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetAddEntityMode(AddEntityMode.AddPlane);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAddCylinderToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetAddEntityMode(AddEntityMode.AddCylinder);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAddCircleToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetAddEntityMode(AddEntityMode.AddCircle);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAddLineToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetAddEntityMode(AddEntityMode.AddLine);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAddDistanceToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetAddEntityMode(AddEntityMode.AddDistance);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAddPointToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetAddEntityMode(AddEntityMode.AddPoint);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAddPolylineToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetAddEntityMode(AddEntityMode.AddVxPolyLine);
            StartAddEntityWizard();
            Update();
        }

        internal void mpEditAlignToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            StartAddAlignReference();
            Update();
        }

        internal void mpEditReferencingModeDynamicToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Referencing-mode items all go through SetReferencingMode, so only the sensor item
            // can raise the reset prompt, and nothing changes without a valid scan.
            SetReferencingMode(ReferencingMode.Mode.DYNAMIC_MODE);
        }

        internal void mpEditReferencingModeStaticToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetReferencingMode(ReferencingMode.Mode.STATIC_MODE);

        }

        internal void mpEditReferencingModeSensorToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetReferencingMode(ReferencingMode.Mode.SENSOR_MODE);
        }

        internal void mpEditFacetsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            FacetsEditionMode();
            Update();
        }

        internal void mpEditViewTextureToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            mpConfigurationGuiForm.ToggleViewTexture();
        }

        internal void mpEditMoveTextureProjectionToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            GetTextureParameters().SetMovingTextureProjectionPrimitive();
        }

        internal void mpEditDetectFeaturesToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            ToggleDetectFeatures();
        }

        internal void mpDetectModelToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            ToggleDetectModel();
        }

        internal void mpEditAddTrackingSequenceToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            AddSequence();
        }

        internal void mpCopyTrackingSequenceToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            CopySequence();
        }

        internal void mpEditFinalizeModelToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            PhotogrammetryFinalizeModel();
        }

        internal void mpPhotoDisplayMode3dToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Selects the 3D, 2D or combined display on the photogrammetry control; the two
            // handlers below do the same for the other modes.
            GetPhotogrammetryManagerGui().GetPhotogrammetryControl().SetDisplayMode(PhotogrammetryGui.PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer3d);
            Update();
        }

        internal void mpPhotoDisplayMode2dToolStripMenuItem1_Click(Object sender, EventArgs e)
        {
            GetPhotogrammetryManagerGui().GetPhotogrammetryControl().SetDisplayMode(PhotogrammetryGui.PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer2d);
            Update();
        }

        internal void mpPhotoDisplayModeCombinedToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            GetPhotogrammetryManagerGui().GetPhotogrammetryControl().SetDisplayMode(PhotogrammetryGui.PhotogrammetryControl.PhotogrammetryDisplayMode.Combined);
            Update();
        }

        internal void mpFeaturesSelectionRectangleToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Features move-object mode is turned off before the shape is chosen; while
            // photogrammetry runs, both calls go to the photogrammetry GUI.
            DisableFeaturesMoveObjectMode();
            SetFeaturesSelectionMode(SelectionMode.Rectangle);
            Update();
        }

        internal void mpFeaturesSelectionFreeFormToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            DisableFeaturesMoveObjectMode();
            SetFeaturesSelectionMode(SelectionMode.FreeForm);
            Update();
        }

        internal void mpFeaturesSelectionClearToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Clear and reverse act on the photogrammetry selection once photogrammetry has
            // started, and on the features selection otherwise.
            if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() == true)
            {
                GetPhotogrammetryManagerGui().ClearSelection();
            }
            else
            {
                GetFeaturesSelection().ClearFeaturesSelection();
            }
        }

        internal void mpFeaturesReverseSelectionToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() == true)
            {
                GetPhotogrammetryManagerGui().ReverseSelection();
            }
            else
            {
                GetFeaturesSelection().ReverseFeaturesSelection();
            }
        }

        internal void mpEditFeaturesMoveObjectToolStripMenuItem_Click(Object sender, EventArgs e)
        {

            EnableFeaturesMoveObjectMode();
            Update();
        }

        internal void mpProtectFacetsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Only the edit mode changes here. Unlike EnableProtectFacetsMode, these items touch
            // neither the editor nor mProtectFacetsModeEnabled, so the mode takes effect only when
            // the editor is next used.
            SetFacetsEditionMode(EditionMode.ProtectFacets);
            Update();
        }

        internal void mpUnprotectFacetsToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetFacetsEditionMode(EditionMode.UnprotectFacets);
            Update();
        }

        internal void mpEditFacetsSelectionRectangleToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Each facets shape item first leaves facets move-object mode, then stores the shape.
            DisableFacetsMoveObjectMode();
            SetFacetsSelectionMode(SelectionMode.Rectangle);
            Update();
        }

        internal void mpEditFacetsSelectionFreeFormToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            DisableFacetsMoveObjectMode();
            SetFacetsSelectionMode(SelectionMode.FreeForm);
            Update();
        }

        internal void mpEditFacetsSelectionSmallBrushToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            DisableFacetsMoveObjectMode();
            SetFacetsSelectionMode(SelectionMode.SmallBrush);
            Update();
        }

        internal void mpEditFacetsSelectionMediumBrushToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            DisableFacetsMoveObjectMode();
            SetFacetsSelectionMode(SelectionMode.MedBrush);
            Update();
        }

        internal void mpEditFacetsSelectionLargeBrushToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            DisableFacetsMoveObjectMode();
            SetFacetsSelectionMode(SelectionMode.LargeBrush);
            Update();
        }

        internal void mpEditFacetsSelectionSelectThroughToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // The Through and Visible items only store mFacetsSelectionDepth.
            SetFacetsSelectionDepth(SelectionDepth.Through);
            Update();
        }

        internal void mpEditFacetsSelectionSelectVisibleToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetFacetsSelectionDepth(SelectionDepth.Visible);
            Update();
        }

        internal void mpEditFacetsSelectionClearToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Clearing and reversing the facet selection go through the selection manager and,
            // unlike the shape items, skip Update.
            GetSelectionManager().ClearFacetsSelection();
        }

        internal void mpEditFacetsMoveObjectToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            EnableFacetsMoveObjectMode();
            Update();
        }

        internal void mpFacetsReverseSelectionToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            GetSelectionManager().ReverseFacetsSelection();
        }

        internal void mpProjectAddProjectToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            AddProject();
            Update();
        }

        internal void mpProjectRemoveProjectToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // RemoveProject may prompt and then do nothing, but Update runs in either case.
            RemoveProject();
            Update();
        }
    }
}
