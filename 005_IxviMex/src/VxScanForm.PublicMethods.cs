/*
 * Public surface of the scan window. Most members are thin forwarders to the configuration form,
 * its parameter and selection managers, the central panel's viewers, the left side control and the
 * title bar. Their bool parameters and results carry one-byte marshalling for native callers.
 * Update and UpdateShortcutManager recompute panel, status bar and shortcut availability from
 * mDisplayMode and the configuration form's state, but only on the thread stored in mMainThreadId.
 * Other threads only raise mNeedUpdate, mNeedUpdateScanData or mNeedUpdateToolbar. Hide can refuse
 * to close while a mode still has pending work or cannot be left.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using BuildEntityGui;
using PhotogrammetryGui;
using ConfigurationGui;
using ProcessGui;
using TrackerGui;
using UtilitiesGui;
using Viewer3d;

namespace IxviMex
{
public partial class VxScanForm : System.Windows.Forms.Form
{
	// ------------------------------------------------------------------------------------------
	// Public methods
	// ------------------------------------------------------------------------------------------

	public void SetWindowsTitle(string ppTitle)
	{
		// The text is set through the custom title bar control, while GetWindowsTitle reads the
		// form's own Text property.
		mpVxScanTitleBar.SetTitleBarText(ppTitle);
	}


	public string GetWindowsTitle()
	{
		return Text;
	}


	/// <summary>
	/// MarshalAs(UnmanagedType.U1) makes the bool a single byte at the native boundary, and the
	/// same attribute is used on every bool parameter and result below.
	/// </summary>
	public void SetControlBoxVisible([MarshalAs(UnmanagedType.U1)]bool pShow)
	{
		mpVxScanTitleBar.SetControlBoxVisible(pShow);
	}


	public void SetControlBoxCloseButtonOnly([MarshalAs(UnmanagedType.U1)]bool pShow)
	{
		mpVxScanTitleBar.SetControlBoxCloseButtonOnly(pShow);
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public bool GetControlBoxVisible()
	{
		return mpVxScanTitleBar.GetControlBoxVisible();
	}


	public void SetWindowsTopMost([MarshalAs(UnmanagedType.U1)]bool pTopMost)
	{
		TopMost = pTopMost;
		// The configuration form gets the same TopMost value when it exists, so both windows sit
		// on the same z-order level. Before it is attached, only this form changes.
		if(mpConfigurationGuiForm != null)
		{
			mpConfigurationGuiForm.TopMost = pTopMost;
		}
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public bool GetWindowsTopMostFlag()
	{
		return(TopMost);
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public bool GetControlBox()
	{
		return ControlBox;
	}


	public ConfigurationGuiForm GetConfigurationGuiForm()
	{
		return mpConfigurationGuiForm;
	}


	public TrackerManagerGui GetTrackerManagerGui()
	{
		// These chained getters need the configuration form to be attached; with
		// mpConfigurationGuiForm null they throw a NullReferenceException.
		return GetConfigurationGuiForm().GetTrackerManagerGui();
	}


	public PhotogrammetryManagerGui GetPhotogrammetryManagerGui()
	{
		return GetConfigurationGuiForm().GetPhotogrammetryManagerGui();
	}


	public UserParametersManager GetParametersManager()
	{
		// Each parameter and selection getter below goes through the configuration form's
		// managers. None of them caches a result, so every call reflects the managers' current
		// objects.
		return mpConfigurationGuiForm.GetParametersManager();
	}


	public UserParametersFeatures GetFeaturesParameters()
	{
		return mpConfigurationGuiForm.GetParametersManager().GetFeaturesParameters();
	}


	public UserParametersEntities GetEntitiesParameters()
	{
		return mpConfigurationGuiForm.GetParametersManager().GetEntitiesParameters();
	}


	public UserParametersSurface GetSurfaceParameters()
	{
		return mpConfigurationGuiForm.GetParametersManager().GetSurfaceParameters();
	}


	public UserParametersFacets GetFacetsParameters()
	{
		return mpConfigurationGuiForm.GetParametersManager().GetFacetsParameters();
	}


	public UserParametersTexture GetTextureParameters()
	{
		return mpConfigurationGuiForm.GetParametersManager().GetTextureParameters();
	}


	public TrackerGui.UserParametersTracking GetTrackingParameters()
	{
		return mpConfigurationGuiForm.GetParametersManager().GetTrackingParameters();
	}


	public UserParametersModel GetModelParameters()
	{
		return mpConfigurationGuiForm.GetParametersManager().GetModelParameters();
	}


	public UserParametersModelFeatures GetModelFeaturesParameters()
	{
		return mpConfigurationGuiForm.GetParametersManager().GetModelFeaturesParameters();
	}


	public UserSelectionManager GetSelectionManager()
	{
		return mpConfigurationGuiForm.GetSelectionManager();
	}


	public UserSelectionFeatures GetFeaturesSelection()
	{
		return mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection();
	}


	public UserSelectionEntities GetEntitiesSelection()
	{
		return mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection();
	}


	public UserSelectionFacets GetFacetsSelection()
	{
		return mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection();
	}


	public UserSelectionBoundaries GetBoundariesSelection()
	{
		return mpConfigurationGuiForm.GetSelectionManager().GetBoundariesSelection();
	}


	public Viewer3d.Viewer3dControl GetViewer3dControl()
	{
		return mpVxCentralPanelManager.GetViewer3d();
	}


	public VxScanViewer GetVxScanViewer()
	{
		return mpVxCentralPanelManager.GetVxScanViewer();
	}


	public VxScanTreeView GetVxScanTreeView()
	{
		// Returns null until the tree view is initialized, so callers such as StartAddEntityWizard
		// test for null before use. GetVxScanExpando follows the same pattern.
		if (IsTreeViewInitiliazed() == true)
		{
			return mpVxLeftSideControl.GetVxScanTreeView();
		}
		return null;
	}


	public VxScanExpando GetVxScanExpando()
	{
		if (IsLeftExpandoInitialized() == true)
		{
			return mpVxLeftSideControl.GetVxScanExpando();
		}
		return null;
	}


	public ConfigurationGuiForm.GuiState GetGuiState()
	{
		return mpConfigurationGuiForm.GetGuiState();
	}


	public int GetMouseMode()
	{
		return GetViewer3dControl().GetMouseMode();
	}


	public void SetMouseMode(int pMouseMode)
	{
		// Only a change is forwarded. For example, with the viewer already in mode 2,
		// SetMouseMode(2) does nothing and mMouseMode keeps its earlier value.
		if (pMouseMode != GetViewer3dControl().GetMouseMode())
		{
			mMouseMode = pMouseMode;
			GetViewer3dControl().SetMouseMode(pMouseMode);
		}
	}


	public unsafe void GetViewerBackgroundColor(float* ppTopLeftColor, float* ppTopRightColor, float* ppBottomLeftColor, float* ppBottomRightColor)
	{
		// The four pointers address caller-owned float storage that the viewer reads or fills, one
		// per corner. The color setters and getters below pass their pointers straight through.
		GetVxScanViewer().GetBackgroundColor(ppTopLeftColor, ppTopRightColor, ppBottomLeftColor, ppBottomRightColor);
	}


	public unsafe void SetViewerBackgroundColor(float* ppTopLeftColor, float* ppTopRightColor, float* ppBottomLeftColor, float* ppBottomRightColor)
	{
		GetVxScanViewer().SetBackgroundColor(ppTopLeftColor, ppTopRightColor, ppBottomLeftColor, ppBottomRightColor);
	}


	public unsafe void GetViewerManipulationColor(float* ppColor)
	{
		GetViewer3dControl().GetCircleColor(ppColor);
	}


	public unsafe void SetViewerManipulationColor(float* ppColor)
	{
		GetViewer3dControl().SetCircleColor(ppColor);
	}


	public void PopMessageBoxOk(string ppMessage, string ppTitle)
	{
		MessageBox.Show(this, ppMessage, ppTitle, MessageBoxButtons.OK);
	}


	public void ApplyCurrentViewPoint()
	{
		// The viewpoint is reset to the current one before the refresh, so the redraw uses the
		// updated viewpoint.
		GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.ToCurrentViewpoint);
		GetVxScanViewer().RefreshViewer3d();
	}


	public void RefreshViewer()
	{
		GetVxScanViewer().RefreshViewer3d();
	}


	public void ShowScanGui([MarshalAs(UnmanagedType.U1)]bool pStartScanOnShow)
	{
		// The flag is stored in the field before base.Show(), so anything that reads
		// mStartScanOnShow while the form is being shown sees the new value. Recording starts only
		// after the form is visible.
		mStartScanOnShow = pStartScanOnShow;
			
		base.Show();

		if(mStartScanOnShow)
		{
			RecordScan();
		}
	}


	/// <summary>
	/// Declared with new, this Hide runs only when called through a VxScanForm reference; a call
	/// through a plain Form reference goes straight to Form.Hide.
	/// </summary>
	public new void Hide()
	{
		// Mode-specific cleanup applies only while attached to the configuration GUI; otherwise
		// the form hides at once.
		if(mAttachedToConfigurationGui == true)
		{
			switch(mDisplayMode)
			{
				case DisplayMode.EditVolume:
				case DisplayMode.EditVolumeWithParameters:
				case DisplayMode.MoveVolume:
				case DisplayMode.MoveVolumeWithParameters:
				case DisplayMode.AdjustClippingPlane:
				case DisplayMode.AdjustClippingPlaneWithParameters:
				case DisplayMode.EditFeatures:
				case DisplayMode.EditFeaturesWithParameters:
				case DisplayMode.Texture:
				case DisplayMode.TextureWithParameters:
				case DisplayMode.MoveTextureProjection:
				case DisplayMode.MoveTextureProjectionWithParameters:
					// Parameters changed ?
					if(GetParametersManager().IsFeaturesParametersChanged() == true)
					{
						if (MessageBox.Show(this, mpResourceManager.GetString("VxScanFormMessagePositioningParametersChanged"),
											UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName()+mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
											MessageBoxButtons.YesNo, MessageBoxIcon.Question,
											MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							ApplyPositioningParameters();
						}
						else
						{
							CancelPositioningParameters();
						}
						// This calls the class's own Update, which refreshes the panels after the
						// positioning choice and before the surface prompt.
						Update();
					}
					if(GetParametersManager().IsSurfaceParametersChanged() == true)
					{
						if (MessageBox.Show(this, mpResourceManager.GetString("VxScanFormMessageSurfaceParametersChanged"),
											UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName()+mpResourceManager.GetString("VxScanFormMessageTitleWarning"),
											MessageBoxButtons.YesNo, MessageBoxIcon.Question,
											MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							ApplySurfaceReconstructionParameters();
						}
						else
						{
							CancelSurfaceReconstructionParameters();
						}
					}
					if(GetSurfaceParameters().IsMovingVolume() == true)
					{
						// Clears the moving-volume state so it does not stay active after the
						// window is hidden.
						GetSurfaceParameters().SetMovingVolume(false);
					}
					break;
				case DisplayMode.EditFacets:
				case DisplayMode.EditFacetsWithParameters:
					// In facet editing, facet protection and photogrammetry, a false result from
					// leaving the mode returns before base.Hide(), so the window stays visible.
					if(DisableFacetsEditionMode() == false)
					{
						return;
					}
					break;
				case DisplayMode.ProtectFacets:
				case DisplayMode.ProtectFacetsWithParameters:
					if(DisableProtectFacetsMode() == false)
					{
						return;
					}
					break;
				case DisplayMode.Photogrammetry:
					if(GetPhotogrammetryManagerGui().StopPhotogrammetry() == false)
					{
						return;
					}
					break;
			}
		}
		base.Hide();
	}


	/// <summary>
	/// Without new, this hides Control.Update, and the call inside Hide resolves here. The method
	/// works only on the main thread, outside a running update and with the configuration form set.
	/// A call from another thread only raises mNeedUpdate. A call on the main thread during an
	/// update or before attachment does nothing and raises no flag.
	/// </summary>
	public void Update()
	{
		// Nothing to show before the configuration form is attached (InitializeForm's first
		// software-definition update runs before it is).
		if(mMainThreadId == (int)Module1.GetCurrentThreadId() && mInUpdate == false && mpConfigurationGuiForm != null)
		{
			// mInUpdate blocks re-entry while the child controls refresh; IsInUpdate exposes it.
			mInUpdate = true;

			// Visbility of CollapsingControl (must be set before calling UpdateLeftPanel() and UpdateRightPanel())
			switch(mDisplayMode)
			{
				// The left collapsing control shows for Full, every *WithParameters mode and
				// Photogrammetry. For example, EditVolume hides it while EditVolumeWithParameters
				// shows it.
				case DisplayMode.Full:
				case DisplayMode.EditVolumeWithParameters:
				case DisplayMode.MoveVolumeWithParameters:
				case DisplayMode.EditFacetsWithParameters:
				case DisplayMode.EditFeaturesWithParameters:
				case DisplayMode.EditReferenceWithParameters:
				case DisplayMode.ProtectFacetsWithParameters:
				case DisplayMode.AdjustClippingPlaneWithParameters:
				case DisplayMode.TextureWithParameters:
				case DisplayMode.MoveTextureProjectionWithParameters:
				case DisplayMode.ScanWithParameters:
				case DisplayMode.Photogrammetry:
					mpLeftCollapsingControl.Visible = true;
					break;
				default:
					mpLeftCollapsingControl.Visible = false;
					break;
			}

			UpdateLeftCollapsingControl();

			// Visbility of CollapsingControl (must be set before calling UpdateLeftPanel() and UpdateRightPanel())
			switch(mDisplayMode)
			{
				case DisplayMode.Full:
				case DisplayMode.TrackerCalibrationOnly:
				case DisplayMode.ProbeCalibrationOnly:
				case DisplayMode.DetectFeaturesOnly:
				case DisplayMode.DetectModelOnly:
					// The right control appears only in Full and the calibration- and detect-only
					// modes, and even then only once a tracker exists.
					if(mpConfigurationGuiForm.IsTrackerCreated() == true)
					{
						mpRightCollapsingControl.Visible = true;
					}
					else
					{
						mpRightCollapsingControl.Visible = false;
					}
					break;
				default:
					mpRightCollapsingControl.Visible = false;
					break;
			}

			UpdateRightCollapsingControl();

			switch(mDisplayMode)		// Visbility of all controls
			{
				case DisplayMode.Full:
				case DisplayMode.Simple:
				case DisplayMode.EditVolume:
				case DisplayMode.EditVolumeWithParameters:
				case DisplayMode.MoveVolume:
				case DisplayMode.MoveVolumeWithParameters:
				case DisplayMode.EditFacets:
				case DisplayMode.EditFacetsWithParameters:
				case DisplayMode.EditFeatures:
				case DisplayMode.EditFeaturesWithParameters:
				case DisplayMode.EditReference:
				case DisplayMode.EditReferenceWithParameters:
				case DisplayMode.ProtectFacets:
				case DisplayMode.ProtectFacetsWithParameters:
				case DisplayMode.AdjustClippingPlane:
				case DisplayMode.AdjustClippingPlaneWithParameters:
				case DisplayMode.Texture:
				case DisplayMode.TextureWithParameters:
				case DisplayMode.MoveTextureProjection:
				case DisplayMode.MoveTextureProjectionWithParameters:
				case DisplayMode.ScanWithParameters:
				case DisplayMode.TrackerCalibrationOnly:
				case DisplayMode.ProbeCalibrationOnly:
				case DisplayMode.DetectFeaturesOnly:
				case DisplayMode.DetectModelOnly:
					// The status bar shows for every listed mode; only the modes that fall into
					// the default case hide it.
					mpStatusBar.Visible = true;
					break;
				default:
					mpStatusBar.Visible = false;
					break;
			}

			if(mpVxScanMenu != null)
			{
				mpVxScanMenu.Update();
			}
			if(mpVxScanToolBar != null)
			{
				mpVxScanToolBar.Update();
				if (mpVxScanToolBar.Visible == true)
				{
					// Padding is a struct, so the copy is changed and assigned back. The top gap
					// is 0 under a visible toolbar and 4 without one, and the other sides keep
					// their values.
					Padding lPadding = mpCentralPanel.Padding;
					lPadding.Top = 0;
					mpCentralPanel.Padding = lPadding;
				}
				else
				{
					Padding lPadding = mpCentralPanel.Padding;
					lPadding.Top = 4;
					mpCentralPanel.Padding = lPadding;
				}
			}
			if(mpVxScanTitleBar != null)
			{
				mpVxScanTitleBar.Update();
			}
			if(mpVxLeftSideControl != null)        
			{
				mpVxLeftSideControl.Update();				
			}
			if(mpVxCentralPanelManager != null)
			{
				mpVxCentralPanelManager.Update();
			}
			// The right side control is refreshed only while its collapsing container is visible.
			if(mpVxRightSideControl != null && mpRightCollapsingControl.Visible == true)        
			{
				mpVxRightSideControl.Update();				
			}
			if(mpVxScanStatusBar != null)       
			{
				mpVxScanStatusBar.Update();
			}

			// Update
			UpdateShortcutManager();
			
			mInUpdate = false;
		}
		else if(mMainThreadId != (int)Module1.GetCurrentThreadId())
		{
			mNeedUpdate = true;
		}
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsInUpdate()
	{
		return mInUpdate;
	}


	public void UpdateShortcutManager()
	{
		if(mpShortcutManager != null)
		{
			// Shortcut functions are addressed by index. Indexes 9, 10, 11 and 14 are re-enabled
			// on every call, with no conditions.
			mpShortcutManager.EnableFunction(9, true);
			mpShortcutManager.EnableFunction(10, true);
			mpShortcutManager.EnableFunction(11, true);
			mpShortcutManager.EnableFunction(14, true);
			
			// lAllowed is false while any interactive operation is in progress: a moving volume,
			// clipping planes or texture projection, a visible texture view or second form,
			// probing, photogrammetry, entity creation or facet protection. Every other function
			// except 15 requires it.
			bool lAllowed = (GetSurfaceParameters().IsMovingVolume() == false &&
								GetSurfaceParameters().IsMovingClippingPlanes() == false &&
								GetTextureParameters().IsMovingTextureProjectionPrimitive() == false &&
								mpConfigurationGuiForm.IsViewTextureVisible() == false &&
								mpConfigurationGuiForm.IsAiconFormVisible() == false &&
									GetTrackerManagerGui().IsProbingStarted() == false &&
									GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() == false &&
									mCreatingEntity == false &&
									IsProtectFacetsModeEnabled() == false);

			// On top of lAllowed, functions 6, 7 and 8 need a valid session, a valid scan and a
			// non-empty current scan respectively.
			mpShortcutManager.EnableFunction(6, (lAllowed == true && mpConfigurationGuiForm.IsSessionValid() == true));
			mpShortcutManager.EnableFunction(7, (lAllowed == true && mpConfigurationGuiForm.IsScanValid() == true));
			mpShortcutManager.EnableFunction(8, (lAllowed == true && mpConfigurationGuiForm.IsCurrentScanEmpty() == false));


			// Recording and editing need the Stopped or EntityCreation state, Full display mode
			// and facet editing off. For example, Simple mode in the Stopped state disables
			// functions 0, 1 and 2.
			bool lAllowedForRecordAndEdit = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
												 GetGuiState() == ConfigurationGuiForm.GuiState.EntityCreation) &&
													mDisplayMode == DisplayMode.Full &&
														IsFacetsEditionModeEnabled() == false;
			mpShortcutManager.EnableFunction(0, lAllowed == true && lAllowedForRecordAndEdit == true);
			mpShortcutManager.EnableFunction(1, lAllowed == true && lAllowedForRecordAndEdit == true);
			mpShortcutManager.EnableFunction(2, lAllowed == true && lAllowedForRecordAndEdit == true && mpConfigurationGuiForm.IsSessionValid());

			// lOnObject is true for the Entities, Entity and Boundary display types. It feeds only
			// the validity check for function 12.
			bool lOnObject = (GetSelectionManager().GetDisplayType() == DisplayType.Entities
							|| GetSelectionManager().GetDisplayType() == DisplayType.Entity
							|| GetSelectionManager().GetDisplayType() == DisplayType.Boundary); 
			bool lAllowedForFacetsBoundaries = mpConfigurationGuiForm.IsScanSupported() &&
															(GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
																GetGuiState() == ConfigurationGuiForm.GuiState.EntityCreation) &&
																	GetSurfaceParameters().IsMovingVolume() == false &&
																		GetTextureParameters().IsMovingTextureProjectionPrimitive() == false &&
																				mpConfigurationGuiForm.IsViewTextureVisible() == false;
			// Function 5 also requires a valid surface and mProtectFacetsModeEnabled to be false.
			mpShortcutManager.EnableFunction(5, lAllowed == true && (mpConfigurationGuiForm.IsSurfaceValid() == true && 
																			lAllowedForFacetsBoundaries == true && 
																				mProtectFacetsModeEnabled == false));

			bool lValid = (mpConfigurationGuiForm.IsScanSupported() &&
									lOnObject == true &&
										mpConfigurationGuiForm.IsScanValid() == true &&
											(mDisplayMode == DisplayMode.Full ||
												mDisplayMode == DisplayMode.EditFacetsWithParameters)); 
			// The second step adds facet-editing support and the Stopped or EntityCreation state
			// to the object and scan checks from the first.
			lValid = (mpConfigurationGuiForm.IsFacetsEditingSupported() &&
									lValid == true && (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
															GetGuiState() == ConfigurationGuiForm.GuiState.EntityCreation));
			mpShortcutManager.EnableFunction(12, lAllowed == true && lValid == true);
			// Unlike the record checks, this one also accepts the Running state. It allows Simple
			// mode only when the menu is shown in simple mode. Function 13 further needs the
			// scanner to be ready.
			bool lCondition = mpConfigurationGuiForm.IsScanSupported() &&
													(GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
															GetGuiState() == ConfigurationGuiForm.GuiState.EntityCreation ||
																	GetGuiState() == ConfigurationGuiForm.GuiState.Running) &&
															IsFacetsEditionModeEnabled() == false &&
																	(GetShowMenuInSimpleMode() == true ||
																		mDisplayMode == DisplayMode.Full);
			mpShortcutManager.EnableFunction(13, lAllowed == true && lCondition == true &&
													mpConfigurationGuiForm.IsScannerReady() == true);
			// lValid1 is the shared base: scan supported, facet editing off, valid session, and
			// Full or Simple mode.
			bool lValid1 = (mpConfigurationGuiForm.IsScanSupported() && IsFacetsEditionModeEnabled() == false);
			lValid1 = (mpConfigurationGuiForm.IsSessionValid() && lValid1);
			lValid1 = (lValid1 && (mDisplayMode == DisplayMode.Full || mDisplayMode == DisplayMode.Simple));
			// lValid2 requires Running and not stopping, and lValid3 requires Stopped or
			// EntityCreation. Since the state cannot be both, functions 3 and 4 are never enabled
			// together.
			bool lValid2 = (lValid1 && mpConfigurationGuiForm.IsStopping() == false &&
								GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			bool lValid3 = (lValid1 && (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
											GetGuiState() == ConfigurationGuiForm.GuiState.EntityCreation));
			mpShortcutManager.EnableFunction(3, lAllowed == true && lValid3 == true);
			mpShortcutManager.EnableFunction(4, lAllowed == true && lValid2 == true);
			// Function 15 is enabled only while photogrammetry runs, so it does not take lAllowed,
			// which is false whenever photogrammetry is started.
			mpShortcutManager.EnableFunction(15, mpConfigurationGuiForm.GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() == true);
		}
	}


	public void UpdateScanData()
	{		
		// On the main thread the details refresh at once, and the status bar is told true whenever
		// the state is not Running. Other threads only raise mNeedUpdateScanData.
		if(mMainThreadId == (int)Module1.GetCurrentThreadId())
		{
			if(GetVxScanExpando() != null)
			{
				GetVxScanExpando().UpdateDetails();
			}
			if(mpVxScanStatusBar != null)
			{
				mpVxScanStatusBar.UpdateDetails(mpConfigurationGuiForm.GetGuiState() != ConfigurationGuiForm.GuiState.Running);
			}
		}
		else
		{
			mNeedUpdateScanData = true;
		}
	}


	public void UpdateToolbar()
	{		
		if(mMainThreadId == (int)Module1.GetCurrentThreadId())
		{
			if(mpVxScanToolBar != null)
			{
				mpVxScanToolBar.Update();
			}
		}
		else
		{
			// From another thread the caller raises the flag and then polls every 100 ms. It stays
			// blocked until other code clears mNeedUpdateToolbar, since nothing in this method
			// does.
			mNeedUpdateToolbar = true;
			while(mNeedUpdateToolbar == true)
			{
				Thread.Sleep(100);
			}
		}
	}


	public void ApplyPositioningParameters()
	{
		// mSessionChanged is set only when ApplyParameters returns true; a false result leaves it
		// as it was.
		if(GetFeaturesParameters().ApplyParameters() == true)
		{
			mSessionChanged = true;
		}
	}


	public void CancelPositioningParameters()
	{
		GetFeaturesParameters().ResetParameters();
	}


	public void StartAddAlignReference()
	{
		// Both wizards first collapse the current scan's nodes when the tree exists and turn off
		// the entity color map. They then attach the same FormClosed handler before showing.
		if (GetVxScanTreeView() != null)
		{
			GetVxScanTreeView().CollapseAllNodesInCurrentScan();
		}
		SetShowEntityColorMap(false);

		// The align-reference wizard is kept only in this local, unlike the entity wizard, which
		// is held in a field.
		BuildAlignReferenceForm pWizard = new BuildAlignReferenceForm(this);
		
		pWizard.AttachOwner(this);
		pWizard.FormClosed += new FormClosedEventHandler(mpReferenceFrameWizard_FormClosing);
		pWizard.ShowForm();
	}


	public void StartAddEntityWizard()
	{
		if (GetVxScanTreeView() != null)
		{
			GetVxScanTreeView().CollapseAllNodesInCurrentScan();
		}
		SetShowEntityColorMap(false);

		// Any earlier entity wizard is disposed before a new one is created, so the field holds at
		// most one instance.
		if(mpEntityFrameWizard != null)
		{
			mpEntityFrameWizard.Dispose();
			mpEntityFrameWizard = null;
		}
		mpEntityFrameWizard = new EntityFrameWizard(this);
		
		mpEntityFrameWizard.FormClosed += new FormClosedEventHandler(mpReferenceFrameWizard_FormClosing);
		mpEntityFrameWizard.ShowForm();
	}


	public void ExportEntity()
	{
        bool lExportOnlyPlanes;
        // The Entities display type exports everything; any other display type exports only
        // planes.
        if(mpConfigurationGuiForm.GetSelectionManager().GetDisplayType() == DisplayType.Entities)
        {
            lExportOnlyPlanes = false;
        }
        else
        {
            lExportOnlyPlanes = true;
        }

		mpConfigurationGuiForm.ExportEntity(lExportOnlyPlanes);
	}


	public void ToggleProbing()
	{
		// The probing state is toggled from its current value. The view then fits to the screen
		// whenever a scan viewer is available.
		if(GetTrackerManagerGui().IsProbingStarted() == true)
		{
			GetTrackerManagerGui().StopProbing();
		}
		else
		{
			GetTrackerManagerGui().StartProbing();
		}
		if (GetVxScanViewer() != null)
		{
			GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.FitToScreeen);
		}
	}
}
}
