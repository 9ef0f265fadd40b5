/*
 * Routes the main window's menu clicks, toolbar buttons, shortcut keys, timer ticks and
 * notifications from the selection, parameter and side controls to the form's own operations and
 * to mpConfigurationGuiForm and its tracker manager. Most handlers perform one action and then
 * call Update to refresh the window; a few, such as the photogrammetry, high-resolution, help and
 * session-parameter items, do not. Notifications that alter features, entities or the recycle bin
 * set mSessionChanged, which VxScanForm_Closing reads to decide whether to warn before quitting.
 * Closing is two-step: VxScanForm_Closing cancels the close and calls Quit, then mpQuitTimer_Tick,
 * once mQuitApplicationNow is set and the configuration form is ready to terminate, calls
 * Terminate and closes the form again. mpUpdateTimer_Tick carries out deferred refresh requests
 * recorded in flags.
 */
using System;
using System.Runtime;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace IxviMex
{
	public partial class VxScanForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Like most menu handlers here, the action runs first and Update follows, so the refreshed
		/// window reflects the state the action produced.
		/// </summary>
		internal void mpProjectResetProjectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ResetProject();
			this.Update();
		}

		/// <summary>
		/// The three scan-mode items map onto ConfigurationGuiForm.ProcessMode: surface is Normal,
		/// positioning features is PositioningOnly and calibration target is CalibrationTarget. The
		/// toolbar drop-down reaches the same SetScanMode through
		/// mpVxScanToolBar_ScanModeMenuClick.
		/// </summary>
		internal void mpProjectProjectScanModeSurfaceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetScanMode(ConfigurationGui.ConfigurationGuiForm.ProcessMode.Normal);
			this.Update();
		}

		internal void mpProjectScanModePositioningFeaturesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetScanMode(ConfigurationGui.ConfigurationGuiForm.ProcessMode.PositioningOnly);
			this.Update();
		}

		internal void mpProjectScanModeCalibrationTargetToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetScanMode(ConfigurationGui.ConfigurationGuiForm.ProcessMode.CalibrationTarget);
			this.Update();
		}

		/// <summary>
		/// Scanning, probing and tracking are toggles; the toolbar's Scanning, Probing and Tracking
		/// buttons call the same toggle methods.
		/// </summary>
		internal void mpProjectScanningToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ToggleScan();
			this.Update();
		}

		internal void mpProjectProbingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ToggleProbing();
			this.Update();
		}

		internal void mpProjectTrackingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ToggleTracking();
			this.Update();
		}

		internal void mpProjectAiconToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ShowAiconForm();
			this.Update();
		}

		/// <summary>
		/// The two photogrammetry toggles and the high-resolution toggle are the only Project items
		/// that call no Update in this handler.
		/// </summary>
		internal void mpProjectPhotogrammetryToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.TogglePhotogrammetry();
		}

		internal void mpProjectPhotogrammetryAcquisitionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.TogglePhotogrammetryAcquisition();
		}

		internal void mpProjectHighResolutionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ToggleHighResolution();
		}

		/// <summary>
		/// Each View item sets the selection manager's display type before calling the matching
		/// Selected method, so that method already sees the new type. Tracking models and tracking
		/// sequences share TrackingSelected and differ only in the display type set here.
		/// </summary>
		internal void mpViewProjectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Project);
			this.ScanSelected();
		}

		internal void mpViewPositioningFeaturesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Features);
			this.FeaturesSelected();
		}

		internal void mpViewEntitiesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Entities);
			this.EntitiesSelected();
		}

		internal void mpViewTrackingModelsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.TrackingModels);
			this.TrackingSelected();
		}

		internal void mpViewTrackingSequencesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.TrackingSequences);
			this.TrackingSelected();
		}

		internal void mpViewPointsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Points);
			this.PointsSelected();
		}

		internal void mpViewSurfaceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Surface);
			this.SurfaceSelected();
		}

		internal void mpViewFacetsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Facets);
			this.FacetsSelected();
		}

		internal void mpViewTextureToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Texture);
			this.TextureSelected();
		}

		internal void mpViewRecycleBinToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.RecycleBin);
			this.RecycleBinSelected();
		}

		/// <summary>
		/// Sensor configuration and sensor calibration open through the form's own methods and are
		/// followed by a refresh.
		/// </summary>
		internal void mpConfigureScannerConfigurationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ShowConfigureSensor();
			this.Update();
		}

		internal void mpConfigureScannerCalibrationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ShowSensorCalibrationForm();
			this.Update();
		}

		/// <summary>
		/// Shows the configuration form, sets its window state back to Normal if it was minimized
		/// or maximized and raises it above other windows; with no configuration form the click
		/// does nothing.
		/// </summary>
		internal void mpConfigureSystemToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm != null)
			{
				this.mpConfigurationGuiForm.ShowForm();
				this.mpConfigurationGuiForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
				this.mpConfigurationGuiForm.BringToFront();
			}
		}

		/// <summary>
		/// Start and stop share one item: the tracker manager is asked whether the emulator is
		/// running and the opposite action is taken. Every tracker-related handler below does
		/// nothing when GetTrackerManagerGui returns null.
		/// </summary>
		internal void mpConfigureProbeEmulatorToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null)
			{
				if (this.mpConfigurationGuiForm.GetTrackerManagerGui().IsProbeEmulatorStarted())
				{
					this.mpConfigurationGuiForm.GetTrackerManagerGui().StopProbeEmulator();
				}
				else
				{
					this.mpConfigurationGuiForm.GetTrackerManagerGui().StartProbeEmulator();
				}
			}
		}

		internal void mpConfigureAddProbeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null)
			{
				this.mpConfigurationGuiForm.GetTrackerManagerGui().ShowProbeAndTipsForm(this, true);
			}
		}

		/// <summary>
		/// The select, remove and calibration probe items are shared by several menu entries; each
		/// entry's Tag holds the tip index as a boxed int. A Tag of another type makes the unboxing
		/// cast throw InvalidCastException, and a null Tag throws NullReferenceException.
		/// </summary>
		internal void VxScanMenuProbeSelectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null)
			{
				int tag = (int)((ToolStripItem)sender).Tag;
				this.mpConfigurationGuiForm.GetTrackerManagerGui().SetActiveTipIndex(tag);
			}
		}

		internal void VxScanMenuProbeRemoveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null)
			{
				int tag = (int)((ToolStripItem)sender).Tag;
				this.mpConfigurationGuiForm.GetTrackerManagerGui().RemoveTip(tag);
			}
		}

		/// <summary>
		/// Calibration starts only when IsProbeCalibrationPossible also returns true; otherwise the
		/// click is ignored without feedback.
		/// </summary>
		internal void VxScanMenuProbeCalibrationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null && this.mpConfigurationGuiForm.GetTrackerManagerGui().IsProbeCalibrationPossible())
			{
				int tag = (int)((ToolStripItem)sender).Tag;
				this.mpConfigurationGuiForm.GetTrackerManagerGui().StartProbeCalibration(tag);
			}
		}

		internal void mpConfigureAssociateProbeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null)
			{
				this.mpConfigurationGuiForm.GetTrackerManagerGui().AssociateProbe();
			}
		}

		/// <summary>
		/// Image viewing and tracker calibration are each gated by their own Is...Possible check on
		/// the tracker manager.
		/// </summary>
		internal void mpConfigureTrackerViewImagesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null && this.mpConfigurationGuiForm.GetTrackerManagerGui().IsViewImagePossible())
			{
				this.mpConfigurationGuiForm.GetTrackerManagerGui().ShowTrackerViewImgForm(this);
			}
		}

		internal void mpConfigureTrackerCalibrationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null && this.mpConfigurationGuiForm.GetTrackerManagerGui().IsTrackerCalibrationPossible())
			{
				this.mpConfigurationGuiForm.GetTrackerManagerGui().StartTrackerCalibration();
			}
		}

		/// <summary>
		/// Because of the &amp;&amp; short-circuit, InvokeSuperUserMode is called only when a
		/// tracker manager exists, and the configuration form opens only when it returns true.
		/// </summary>
		internal void mpConfigureTrackerConfigurationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetTrackerManagerGui() != null && this.mpConfigurationGuiForm.InvokeSuperUserMode())
			{
				this.mpConfigurationGuiForm.GetTrackerManagerGui().ShowTrackerConfigurationForm(this);
			}
		}

		/// <summary>
		/// TestSensor is given at least one scan to work with: a scan is created when the count is
		/// below 1, and an existing scan is reused otherwise.
		/// </summary>
		internal void mpConfigureTestScannerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.mpConfigurationGuiForm.GetScanCount() < 1)
			{
				this.mpConfigurationGuiForm.CreateScan();
			}
			this.mpConfigurationGuiForm.TestSensor();
			this.Update();
		}

		/// <summary>
		/// Toggles diagnostic mode by reading its current state and calling the opposite enable or
		/// disable method.
		/// </summary>
		internal void mpConfigureDiagnosticModeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (!this.mpConfigurationGuiForm.IsDiagnosticModeEnable())
			{
				this.mpConfigurationGuiForm.EnableDiagnosticMode();
			}
			else
			{
				this.mpConfigurationGuiForm.DisableDiagnosticMode();
			}
			this.Update();
		}

		/// <summary>
		/// The three session-parameter items save the current settings as default templates, reload
		/// the current configuration from those templates, or restore defaults for all processes;
		/// none of them calls Update here.
		/// </summary>
		internal void mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.mpConfigurationGuiForm.SaveCurrentSettingAsDefaultTemplates();
		}

		internal void mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.mpConfigurationGuiForm.UpdateCurrentConfigurationWithTemplates();
		}

		internal void mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.mpConfigurationGuiForm.RestoreDefaultForAllProcess();
		}

		internal void mpConfigureSensorManagerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.mpConfigurationGuiForm.ShowSensorFileManagerGui();
		}

		/// <summary>
		/// The options dialog is modal and is placed relative to this form. It copies TopMost so it
		/// sits on the same window layer as the main form.
		/// </summary>
		internal void mpConfigureOptionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			IxviMex.VxScanOptionsForm vxScanOptionsForm = new IxviMex.VxScanOptionsForm(this);
			vxScanOptionsForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			System.Drawing.Point location = this.Location;
			System.Drawing.Point point = this.Location;
			// The dialog goes 40 pixels right and 70 pixels down from this form's top-left corner;
			// a form at (100, 50) puts the dialog at (140, 120).
			vxScanOptionsForm.Location = new System.Drawing.Point(point.X + 40, location.Y + 70);
			vxScanOptionsForm.TopMost = this.TopMost;
			vxScanOptionsForm.ShowDialog();
			// After the dialog closes, settings are reloaded from the registry, mMouseMode is
			// applied again, and the selection manager rereads its own registry settings. That
			// last step is skipped when either the configuration form or its selection manager is
			// null.
			this.ReadRegistry();
			this.SetMouseMode(this.mMouseMode);
			ConfigurationGui.ConfigurationGuiForm configurationGuiForm = this.mpConfigurationGuiForm;
			if (configurationGuiForm != null && configurationGuiForm.GetSelectionManager() != null)
			{
				this.mpConfigurationGuiForm.GetSelectionManager().ReadRegistry();
			}
			this.Update();
		}

		/// <summary>
		/// The three help items open the help file named by mpHelpProvider.HelpNamespace at its
		/// contents, search or index page.
		/// </summary>
		internal void mpHelpContentsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, this.mpHelpProvider.HelpNamespace, System.Windows.Forms.HelpNavigator.TableOfContents);
		}

		internal void mpHelpSearchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The empty keyword opens the search page without a preset search term.
			System.Windows.Forms.Help.ShowHelp(this, this.mpHelpProvider.HelpNamespace, System.Windows.Forms.HelpNavigator.Find, "");
		}

		internal void mpHelpIndexToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, this.mpHelpProvider.HelpNamespace, System.Windows.Forms.HelpNavigator.Index);
		}

		internal void mpHelpKeyboardShortcutsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The shortcuts list opens modally with no owner passed and at its default position.
			new IxviMex.ShortcutManagerListForm().ShowDialog();
		}

		internal void mpHelpAboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The About box uses the same 40 by 70 pixel offset and TopMost copy as the options
			// dialog.
			IxviMex.AboutForm aboutForm = new IxviMex.AboutForm();
			aboutForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			System.Drawing.Point location = this.Location;
			System.Drawing.Point point = this.Location;
			aboutForm.Location = new System.Drawing.Point(point.X + 40, location.Y + 70);
			aboutForm.TopMost = this.TopMost;
			aboutForm.ShowDialog();
		}

		/// <summary>
		/// Maps a toolbar button id to one action. Update runs once after the switch for every id,
		/// so ScanMode, which has no action here, and any id without a case only refresh the
		/// window. The scan mode itself arrives through mpVxScanToolBar_ScanModeMenuClick.
		/// </summary>
		internal void mpVxScanToolBar_ButtonClick(IxviMex.VxScanToolBar.ButtonID pButtonID)
		{
			switch (pButtonID)
			{
			case IxviMex.VxScanToolBar.ButtonID.NewSession:
				this.NewSession();
				break;
			case IxviMex.VxScanToolBar.ButtonID.OpenSession:
				this.OpenSession();
				break;
			case IxviMex.VxScanToolBar.ButtonID.SaveSession:
				this.SaveSession();
				break;
			case IxviMex.VxScanToolBar.ButtonID.ScanMode:
				break;
			case IxviMex.VxScanToolBar.ButtonID.Scanning:
				this.ToggleScan();
				break;
			case IxviMex.VxScanToolBar.ButtonID.ResetProject:
				this.ResetProject();
				break;
			case IxviMex.VxScanToolBar.ButtonID.OpenFeatures:
				this.OpenPositioningFeatures();
				break;
			case IxviMex.VxScanToolBar.ButtonID.CopyFeatures:
				this.CopyPositioningFeatures();
				break;
			case IxviMex.VxScanToolBar.ButtonID.SaveFeatures:
				this.SavePositioningFeatures();
				break;
			case IxviMex.VxScanToolBar.ButtonID.DetectFeatures:
				this.ToggleDetectFeatures();
				break;
			case IxviMex.VxScanToolBar.ButtonID.Aicon:
				this.ShowAiconForm();
				break;
			case IxviMex.VxScanToolBar.ButtonID.Photogrammetry:
				this.TogglePhotogrammetry();
				break;
			case IxviMex.VxScanToolBar.ButtonID.PhotogrammetryToggleAcquisition:
				this.TogglePhotogrammetryAcquisition();
				break;
			case IxviMex.VxScanToolBar.ButtonID.PhotogrammetryFinalizeModel:
				this.PhotogrammetryFinalizeModel();
				break;
			case IxviMex.VxScanToolBar.ButtonID.PhotogrammetryDisplayMode:
				this.TogglePhotogrammetryDisplayMode();
				break;
			// Selection and MoveObject buttons come in pairs for features, surface and facets: the
			// selection button disables that view's move-object mode, and the move button enables
			// it.
			case IxviMex.VxScanToolBar.ButtonID.FeaturesSelection:
				this.DisableFeaturesMoveObjectMode();
				break;
			case IxviMex.VxScanToolBar.ButtonID.FeaturesMoveObject:
				this.EnableFeaturesMoveObjectMode();
				break;
			case IxviMex.VxScanToolBar.ButtonID.AddEntity:
				this.StartAddEntityWizard();
				break;
			case IxviMex.VxScanToolBar.ButtonID.Align:
				this.StartAddAlignReference();
				break;
			case IxviMex.VxScanToolBar.ButtonID.ExportEntity:
				this.ExportEntity();
				break;
			case IxviMex.VxScanToolBar.ButtonID.Probing:
				this.ToggleProbing();
				break;
			// MoveVolume does two steps in order: it puts the surface view into move-object mode,
			// then marks the volume as the object being moved. CenterVolume and FitVolume change
			// only the surface parameters.
			case IxviMex.VxScanToolBar.ButtonID.MoveVolume:
				this.EnableSurfaceMoveObjectMode();
				this.GetSurfaceParameters().SetMovingVolume();
				break;
			case IxviMex.VxScanToolBar.ButtonID.CenterVolume:
				this.GetSurfaceParameters().CenterVolume();
				break;
			case IxviMex.VxScanToolBar.ButtonID.FitVolume:
				this.GetSurfaceParameters().FitVolume();
				break;
			case IxviMex.VxScanToolBar.ButtonID.SurfaceSelection:
				this.DisableSurfaceMoveObjectMode();
				break;
			case IxviMex.VxScanToolBar.ButtonID.SurfaceMoveObject:
				this.EnableSurfaceMoveObjectMode();
				break;
			case IxviMex.VxScanToolBar.ButtonID.SaveFacets:
				this.SaveFacetsData();
				break;
			case IxviMex.VxScanToolBar.ButtonID.EditFacets:
				this.FacetsEditionMode();
				break;
			case IxviMex.VxScanToolBar.ButtonID.FacetsEditAction:
				this.PerformFacetsEditionAction();
				break;
			case IxviMex.VxScanToolBar.ButtonID.FacetsSelection:
				this.DisableFacetsMoveObjectMode();
				break;
			case IxviMex.VxScanToolBar.ButtonID.FacetsMoveObject:
				this.EnableFacetsMoveObjectMode();
				break;
			case IxviMex.VxScanToolBar.ButtonID.OpenTexture:
				this.OpenTexture();
				break;
			case IxviMex.VxScanToolBar.ButtonID.SaveTexture:
				this.SaveTexture();
				break;
			// Texture viewing is toggled directly on the configuration form rather than through a
			// method of this form.
			case IxviMex.VxScanToolBar.ButtonID.ViewTexture:
				this.mpConfigurationGuiForm.ToggleViewTexture();
				break;
			case IxviMex.VxScanToolBar.ButtonID.MoveTextureProjectionPrimitive:
				this.GetTextureParameters().SetMovingTextureProjectionPrimitive();
				break;
			case IxviMex.VxScanToolBar.ButtonID.Tracking:
				this.ToggleTracking();
				break;
			case IxviMex.VxScanToolBar.ButtonID.OpenModel:
				this.OpenModel();
				break;
			case IxviMex.VxScanToolBar.ButtonID.DetectModel:
				this.ToggleDetectModel();
				break;
			case IxviMex.VxScanToolBar.ButtonID.SaveModel:
				this.SaveTrackingModel();
				break;
			case IxviMex.VxScanToolBar.ButtonID.AddSequence:
				this.AddSequence();
				break;
			case IxviMex.VxScanToolBar.ButtonID.CopySequence:
				this.CopySequence();
				break;
			case IxviMex.VxScanToolBar.ButtonID.ExportSequence:
				this.ExportTrackingSequence(false);
				break;
			case IxviMex.VxScanToolBar.ButtonID.HighResolution:
				this.ToggleHighResolution();
				break;
			}
			this.Update();
		}

		/// <summary>
		/// Picking a features selection mode leaves move-object mode first, the same step the
		/// FeaturesSelection button performs.
		/// </summary>
		internal void mpVxScanToolBar_FeaturesSelectionMenuClick(IxviMex.SelectionMode pMode)
		{
			this.DisableFeaturesMoveObjectMode();
			this.SetFeaturesSelectionMode(pMode);
			this.Update();
		}

		/// <summary>
		/// The same menu event carries a selection shape or a depth. Any of the five shape values
		/// takes priority: it leaves move-object mode and sets the shape, and pDepth is ignored.
		/// pDepth is examined only when pMode is none of them, and only Through or Visible is
		/// applied; any other pair only refreshes.
		/// </summary>
		internal void mpVxScanToolBar_SurfaceSelectionMenuClick(IxviMex.SelectionMode pMode, IxviMex.SelectionDepth pDepth)
		{
			if (pMode == IxviMex.SelectionMode.Rectangle || pMode == IxviMex.SelectionMode.FreeForm || pMode == IxviMex.SelectionMode.SmallBrush || pMode == IxviMex.SelectionMode.MedBrush || pMode == IxviMex.SelectionMode.LargeBrush)
			{
				this.DisableSurfaceMoveObjectMode();
				this.SetSurfaceSelectionMode(pMode);
			}
			else if (pDepth == IxviMex.SelectionDepth.Through || pDepth == IxviMex.SelectionDepth.Visible)
			{
				this.SetSurfaceSelectionDepth(pDepth);
			}
			this.Update();
		}

		/// <summary>
		/// The splat selection is cleared before any fit mode takes effect. FitSelection turns
		/// surface move-object mode off, every other mode turns it on, and the mode is stored in
		/// the surface parameters last.
		/// </summary>
		internal void mpVxScanToolBar_SurfaceFitVolumeMenuClick(ConfigurationGui.UserParametersBase.FitVolumeMode pMode)
		{
			this.GetSelectionManager().ClearSplatSelection();
			if (pMode == ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection)
			{
				this.DisableSurfaceMoveObjectMode();
			}
			else
			{
				this.EnableSurfaceMoveObjectMode();
			}
			this.GetSurfaceParameters().SetFitVolumeMode(pMode);
			this.Update();
		}

		/// <summary>
		/// Same shape-before-depth rule as the surface handler, applied to the facets view's mode
		/// and depth.
		/// </summary>
		internal void mpVxScanToolBar_FacetsSelectionMenuClick(IxviMex.SelectionMode pMode, IxviMex.SelectionDepth pDepth)
		{
			if (pMode == IxviMex.SelectionMode.Rectangle || pMode == IxviMex.SelectionMode.FreeForm || pMode == IxviMex.SelectionMode.SmallBrush || pMode == IxviMex.SelectionMode.MedBrush || pMode == IxviMex.SelectionMode.LargeBrush)
			{
				this.DisableFacetsMoveObjectMode();
				this.SetFacetsSelectionMode(pMode);
			}
			else if (pDepth == IxviMex.SelectionDepth.Through || pDepth == IxviMex.SelectionDepth.Visible)
			{
				this.SetFacetsSelectionDepth(pDepth);
			}
			this.Update();
		}

		internal void mpVxScanToolBar_ScanModeMenuClick(ConfigurationGui.ConfigurationGuiForm.ProcessMode pMode)
		{
			this.SetScanMode(pMode);
			this.Update();
		}

		/// <summary>
		/// The mode is stored before the wizard starts, so the wizard runs with the mode just
		/// chosen.
		/// </summary>
		internal void mpVxScanToolBar_AddEntityModeMenuClick(IxviMex.AddEntityMode pMode)
		{
			this.SetAddEntityMode(pMode);
			this.StartAddEntityWizard();
			this.Update();
		}

		/// <summary>
		/// The display mode goes to the control owned by the photogrammetry manager, not to this
		/// form.
		/// </summary>
		internal void mpVxScanToolBar_PhotogrammetryDisplayModeMenuClick(PhotogrammetryGui.PhotogrammetryControl.PhotogrammetryDisplayMode pMode)
		{
			this.GetPhotogrammetryManagerGui().GetPhotogrammetryControl().SetDisplayMode(pMode);
			this.Update();
		}

		/// <summary>
		/// The side controls, the central panel and most user-parameter notifications below only
		/// ask for a refresh and map to a single Update call.
		/// </summary>
		internal void mpVxLeftSideControl_UpdateRequested()
		{
			this.Update();
		}

		internal void mpVxRightSideControl_UpdateRequested()
		{
			this.Update();
		}

		internal void mpVxCentralPanelManager_UpdateRequested()
		{
			this.Update();
		}

		internal void UserParameters_FeaturesUserParametersChanged()
		{
			this.Update();
		}

		internal void UserParameters_SurfaceUserParametersChanged()
		{
			this.Update();
		}

		internal void UserParameters_FacetsUserParametersChanged()
		{
			this.Update();
		}

		internal void UserParameters_TextureUserParametersChanged()
		{
			this.Update();
		}

		/// <summary>
		/// Clears the 3D viewer's cache when a viewer control exists. Unlike the parameter
		/// notifications around it, this one calls no Update.
		/// </summary>
		internal void UserParameters_TextureContrastBrightnessApplied()
		{
			if (this.GetViewer3dControl() != null)
			{
				this.GetViewer3dControl().ClearViewerCache();
			}
		}

		internal void UserParameters_SequencesUserParametersChanged()
		{
			this.Update();
		}

		internal void UserParameters_ModelUserParametersChanged()
		{
			this.Update();
		}

		internal void UserParameters_ModelFeaturesUserParametersChanged()
		{
			this.Update();
		}

		internal void UserSelection_DisplayTypeChanged()
		{
			this.Update();
		}

		/// <summary>
		/// A features state change refreshes the window and the features nodes of the tree view,
		/// then sets mSessionChanged so that closing warns about unsaved work. Selection-only
		/// notifications just refresh.
		/// </summary>
		internal void UserSelection_FeaturesStateChanged()
		{
			this.Update();
			if (this.GetVxScanTreeView() != null)
			{
				this.GetVxScanTreeView().RefreshFeaturesChildNodes();
			}
			this.mSessionChanged = true;
		}

		internal void UserSelection_FeaturesSelectionChangedDelegate()
		{
			this.Update();
		}

		/// <summary>
		/// The entity color map setting is updated before Update so that the refresh shows it for
		/// the newly selected entity.
		/// </summary>
		internal void UserSelection_EntitiesSelectionChanged()
		{
			this.SetShowEntityColorMapWithSelectedEntity();
			this.Update();
		}

		/// <summary>
		/// Entity changes rebuild the entities nodes of the tree view when it exists, refresh the
		/// window and mark the session modified.
		/// </summary>
		internal void UserSelection_EntitiesChanged()
		{
			if (this.GetVxScanTreeView() != null)
			{
				this.GetVxScanTreeView().RefreshEntitiesChildNodes();
			}
			this.Update();
			this.mSessionChanged = true;
		}

		internal void UserSelection_BoundariesSelectionChanged()
		{
			this.Update();
		}

		internal void UserSelection_RecycledFacetsSelectionChanged()
		{
			this.Update();
		}

		/// <summary>
		/// Deleting recycled facets rebuilds the recycle-bin nodes when the tree view exists and
		/// marks the session modified.
		/// </summary>
		internal void UserSelection_RecycledFacetsDeleted()
		{
			if (this.GetVxScanTreeView() != null)
			{
				this.GetVxScanTreeView().RefreshRecycleBinChildNodes();
			}
			this.Update();
			this.mSessionChanged = true;
		}

		internal void UserSelection_FacetsSelectionChanged()
		{
			this.Update();
		}

		internal void UserSelection_SplatSelectionChanged()
		{
			this.Update();
		}

		/// <summary>
		/// When the reference-frame wizard closes, the form drops its reference to it and marks the
		/// session modified.
		/// </summary>
		internal void mpReferenceFrameWizard_FormClosing(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.mpEntityFrameWizard = null;
			this.mSessionChanged = true;
		}

		/// <summary>
		/// The boundaries arrive as a raw pointer and are passed on unchanged to the entities
		/// parameters. The viewer cache is cleared before the viewer's Update, so the cache is
		/// empty when the viewer redraws. Only the viewer is updated here, not the whole form.
		/// </summary>
		internal unsafe void mpEntityColorMapControl_ValueChanged(void* ppBoundaries)
		{
			this.GetEntitiesParameters().SetBoundaries(ppBoundaries);
			this.GetViewer3dControl().ClearViewerCache();
			this.GetVxScanViewer().Update();
		}

		/// <summary>
		/// Returns true when the shortcut was handled and false when it was not; only handled
		/// shortcuts are followed by Update. The session, save-facets, remove, reset, edit-facets
		/// and sensor-configuration shortcuts also mark Ctrl as released in the viewer mouse
		/// manager after their action. Start, Stop and AddScan do not.
		/// </summary>
		internal bool mpShortcutManager_KeyPressed(int pFunction)
		{
			// Any int without a matching case reaches default and returns false.
			ShortcutManagerFunctions function = (ShortcutManagerFunctions)pFunction;
			switch (function)
			{
			case ShortcutManagerFunctions.NewSession:
				this.NewSession();
				this.GetViewer3dControl().GetViewerMouseManager().SetSpecialKeyUp(ProcessGui.SpecialKey.Ctrl);
				break;
			case ShortcutManagerFunctions.OpenSession:
				this.OpenSession();
				this.GetViewer3dControl().GetViewerMouseManager().SetSpecialKeyUp(ProcessGui.SpecialKey.Ctrl);
				break;
			case ShortcutManagerFunctions.SaveSession:
				this.SaveSession();
				this.GetViewer3dControl().GetViewerMouseManager().SetSpecialKeyUp(ProcessGui.SpecialKey.Ctrl);
				break;
			case ShortcutManagerFunctions.Start:
				this.RecordScan();
				break;
			case ShortcutManagerFunctions.Stop:
				this.StopScan();
				break;
			case ShortcutManagerFunctions.SaveFacets:
				this.SaveFacetsData();
				this.GetViewer3dControl().GetViewerMouseManager().SetSpecialKeyUp(ProcessGui.SpecialKey.Ctrl);
				break;
			case ShortcutManagerFunctions.AddScan:
				this.AddProject();
				break;
			case ShortcutManagerFunctions.RemoveScan:
				this.RemoveProject();
				this.GetViewer3dControl().GetViewerMouseManager().SetSpecialKeyUp(ProcessGui.SpecialKey.Ctrl);
				break;
			case ShortcutManagerFunctions.ResetScan:
				this.ResetProject();
				this.GetViewer3dControl().GetViewerMouseManager().SetSpecialKeyUp(ProcessGui.SpecialKey.Ctrl);
				break;
			// The two lock shortcuts read the viewer's current lock state and store its inverse.
			case ShortcutManagerFunctions.ToogleLockViewpoint:
			{
				bool lockViewpoint = !this.GetVxScanViewer().GetLockViewpoint();
				this.GetVxScanViewer().SetLockViewpoint(lockViewpoint);
				break;
			}
			case ShortcutManagerFunctions.ToogleLockZoom:
			{
				bool lockZoom = !this.GetVxScanViewer().GetLockZoom();
				this.GetVxScanViewer().SetLockZoom(lockZoom);
				break;
			}
			// ClearSelection takes the first branch that matches. Facets view clears the facets
			// selection in edition mode, or else the triangle-only selection in triangle-only
			// mode. Features or Feature views clear features, Entities or Entity views clear
			// entities, and Surface clears splats in FitSelection mode. For example, in Surface
			// view with another fit mode nothing matches, so false is returned and Update is
			// skipped.
			case ShortcutManagerFunctions.ClearSelection:
				if (this.GetSelectionManager().GetDisplayType() == ConfigurationGui.DisplayType.Facets && this.mFacetsEditionModeEnabled)
				{
					this.GetSelectionManager().ClearFacetsSelection();
				}
				else if (this.GetSelectionManager().GetDisplayType() == ConfigurationGui.DisplayType.Facets && this.mFacetsSelectTriangleOnlyModeEnabled)
				{
					this.GetSelectionManager().ClearTriangleOnlySelection();
				}
				else if (this.GetSelectionManager().GetDisplayType() == ConfigurationGui.DisplayType.Features || this.GetSelectionManager().GetDisplayType() == ConfigurationGui.DisplayType.Feature)
				{
					this.GetFeaturesSelection().ClearFeaturesSelection();
				}
				else if (this.GetSelectionManager().GetDisplayType() == ConfigurationGui.DisplayType.Entities || this.GetSelectionManager().GetDisplayType() == ConfigurationGui.DisplayType.Entity)
				{
					this.GetEntitiesSelection().ClearEntitiesSelection();
				}
				else if (this.GetSelectionManager().GetDisplayType() == ConfigurationGui.DisplayType.Surface && this.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection)
				{
					this.GetSelectionManager().ClearSplatSelection();
				}
				else
				{
					return false;
				}
				break;
			case ShortcutManagerFunctions.ToggleEditFacets:
				this.FacetsEditionMode();
				this.GetViewer3dControl().GetViewerMouseManager().SetSpecialKeyUp(ProcessGui.SpecialKey.Ctrl);
				break;
			case ShortcutManagerFunctions.OpenSensorConfigurationForm:
				this.ShowConfigureSensor();
				this.GetViewer3dControl().GetViewerMouseManager().SetSpecialKeyUp(ProcessGui.SpecialKey.Ctrl);
				break;
			case ShortcutManagerFunctions.ResetViewpoint:
				this.GetVxScanViewer().ResetViewpointToSensorViewpoint();
				break;
			case ShortcutManagerFunctions.TooglePhotogrammetryAcquisition:
				this.TogglePhotogrammetryAcquisition();
				break;
			default:
				return false;
			}
			this.Update();
			return true;
		}

		/// <summary>
		/// Runs on every tick but acts only when mQuitApplicationNow is set and the configuration
		/// form reports it is ready to terminate; until then shutdown keeps waiting.
		/// </summary>
		internal void mpQuitTimer_Tick(object sender, System.EventArgs e)
		{
			if (this.mQuitApplicationNow)
			{
				ConfigurationGui.ConfigurationGuiForm configurationGuiForm = this.mpConfigurationGuiForm;
				if (configurationGuiForm != null && configurationGuiForm.IsReadyToTerminate())
				{
					// Terminate runs before Close because Close re-enters VxScanForm_Closing,
					// which cancels the close unless mTerminated is set. Quit disabled the form, and
					// a disabled form ignores a close: it is enabled again first.
					this.Terminate();
					this.Enabled = true;
					this.Close();
				}
			}
		}

		/// <summary>
		/// Each flag is cleared before its action runs, so a request raised during that action
		/// stays set and is handled on the next tick. The actions run in this order: Update, scan
		/// data, toolbar, software definition. The status bar's memory info is refreshed on every
		/// tick whatever the flags say.
		/// </summary>
		internal void mpUpdateTimer_Tick(object sender, System.EventArgs e)
		{
			if (this.mNeedUpdate)
			{
				this.mNeedUpdate = false;
				this.Update();
			}
			if (this.mNeedUpdateScanData)
			{
				this.mNeedUpdateScanData = false;
				this.UpdateScanData();
			}
			if (this.mNeedUpdateToolbar)
			{
				this.mNeedUpdateToolbar = false;
				this.UpdateToolbar();
			}
			if (this.mNeedUpdateSoftwareId)
			{
				this.mNeedUpdateSoftwareId = false;
				this.UpdateSoftwareDefinition();
			}
			IxviMex.VxScanStatusBar statusBar = this.mpVxScanStatusBar;
			if (statusBar != null)
			{
				statusBar.UpdateMemoryInfo();
			}
		}

		/// <summary>
		/// Closes the splash screen when the main form finishes loading.
		/// </summary>
		internal void VxScanForm_Load(object sender, System.EventArgs e)
		{
			this.CloseSplashScreen();
		}

		/// <summary>
		/// Once mTerminated is set nothing here runs and the close proceeds. Before that, every
		/// path sets e.Cancel, so a user close never closes the form directly. It instead stops
		/// activity, hides the form or starts Quit. A Running GUI state refuses the close without a
		/// message.
		/// </summary>
		internal void VxScanForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.mTerminated)
			{
				if (this.mpConfigurationGuiForm.GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Running)
				{
					e.Cancel = true;
					return;
				}
				if (this.mpConfigurationGuiForm.GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.TrackerCalibration)
				{
					// The message title joins the software name with the localized title string.
					// Yes cancels the calibration, but the close stays cancelled either way.
					if (System.Windows.Forms.MessageBox.Show(this, this.mpResourceManager.GetString("VxScanFormMessageCancelTrackerCalibration"), UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("VxScanFormMessageTitleConfirmation"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
					{
						this.GetTrackerManagerGui().CancelTrackerCalibration();
					}
					e.Cancel = true;
					return;
				}
				if (this.mpConfigurationGuiForm.GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.ProbeCalibration)
				{
					if (System.Windows.Forms.MessageBox.Show(this, this.mpResourceManager.GetString("VxScanFormMessageCancelProbeCalibration"), UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("VxScanFormMessageTitleConfirmation"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
					{
						this.GetTrackerManagerGui().CancelProbeCalibration(false);
					}
					e.Cancel = true;
					return;
				}
				// When attached to the configuration GUI, closing hides the form. If it was shown
				// with mStartScanOnShow and a scan is running, a close only stops the scan and
				// keeps the window. A later close, once the configuration form no longer reports
				// running, clears mStartScanOnShow, hides the form and raises HidingEvent.
				if (this.mAttachedToConfigurationGui)
				{
					e.Cancel = true;
					if (this.mStartScanOnShow && this.mpConfigurationGuiForm.IsRunning())
					{
						this.StopScan();
						return;
					}
					if (this.mStartScanOnShow)
					{
						this.mStartScanOnShow = false;
					}
					this.Hide();
					this.raise_HidingEvent();
					return;
				}
				else
				{
					// In the AllDisabled state the close is deferred: mClosing is set and the scan
					// is stopped. An active photogrammetry acquisition is handled the same way,
					// with the acquisition stopped instead.
					if (this.mpConfigurationGuiForm.GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllDisabled)
					{
						e.Cancel = true;
						this.mClosing = true;
						this.StopScan();
						return;
					}
					if (this.mpConfigurationGuiForm.GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Photogrammetry && this.GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted())
					{
						e.Cancel = true;
						this.mClosing = true;
						this.GetPhotogrammetryManagerGui().StopPhotoAcquisition();
						return;
					}
					// Tracking is stopped before the unsaved-session check, whatever the user
					// answers there.
					if (this.GetTrackerManagerGui().IsTrackingStarted())
					{
						this.GetTrackerManagerGui().StopTracking();
					}
					e.Cancel = true;
					// The prompt is skipped when mSessionChanged is false and the
					// session goes straight to Quit. With mSessionChanged true, only OK proceeds.
					// The form is disabled so no further input arrives while Quit completes
					// asynchronously.
					if (!this.mSessionChanged || System.Windows.Forms.MessageBox.Show(this, this.mpResourceManager.GetString("VxScanFormMessageSessionNotSaved"), UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("VxScanFormMessageTitleWarning"), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
					{
						this.Enabled = false;
						this.mpConfigurationGuiForm.Quit();
					}
					return;
				}
			}
		}

		/// <summary>
		/// When the form becomes visible it is refreshed, the viewer is told to reset its viewpoint
		/// to the sensor viewpoint, and the window is activated. Hiding triggers nothing.
		/// </summary>
		internal void VxScanForm_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible)
			{
				this.Update();
				this.GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.ToSensorViewpoint);
				this.Activate();
			}
		}

		/// <summary>
		/// On resize, the left side control repositions its children for the current mDisplayMode
		/// and recomputes the tree view proportion. This is skipped while mpVxLeftSideControl is
		/// null.
		/// </summary>
		internal void VxScanForm_Resize(object sender, System.EventArgs e)
		{
			if (this.mpVxLeftSideControl != null)
			{
				this.mpVxLeftSideControl.PositionControls(this.mDisplayMode);
				this.mpVxLeftSideControl.CalculateTreeViewProportion();
			}
		}
	}
}
