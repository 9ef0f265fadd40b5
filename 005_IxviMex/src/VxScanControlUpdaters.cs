/*
 * Keeps the main scanning window's controls in step with the form's current state through a tree
 * of updater objects. Each updater holds the form and a list of child updaters. Update runs
 * SetVisible and SetAvailable on the node, refreshes every child recursively, then runs SetState,
 * SetEnabled and SetLocation. The currently-updating flag is set to true at the start of Update
 * and cleared at the end. The base class forwards many queries to the form, so subclasses read
 * modes, parameters and managers live instead of keeping copies. Composite updaters build their
 * children in their constructors, and several updaters store themselves in their control's Tag,
 * where GetUpdater finds them.
 */
#pragma warning disable 1634, 1691

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using TrackerGui;

using PhotogrammetryGui;

using ConfigurationGui;
using XPExplorerBar;
using UtilitiesGui;
using Viewer3d;

namespace IxviMex
{
	/// <summary>
	/// Update Base class
	/// </summary>
	internal class ControlUpdateBase 
	{
		/// <summary>
		/// Form that every query below reads from; composite updaters pass their own instance to
		/// each child they create, so a whole tree shares one form.
		/// </summary>
		protected VxScanForm mpVxScanForm;
		/// <summary>
		/// Child updaters, filled only through AddChild and refreshed in insertion order from
		/// inside Update.
		/// </summary>
		protected ArrayList mpChilds;
		/// <summary>
		/// True only while Update runs on this node; other code can read it through
		/// IsCurrentlyUpdating to tell whether a control change happens during a refresh.
		/// </summary>
		protected bool mCurrentlyUpdating = false;
		/// <summary>
		/// Read and written only through the accessors below; Update neither sets nor checks it.
		/// </summary>
		protected bool mCurrentlyEditing = false;

		public ControlUpdateBase(VxScanForm ppVxScanForm) 
		{
			mpVxScanForm = ppVxScanForm;
			mCurrentlyUpdating = false;
			mCurrentlyEditing = false;
			mpChilds = new ArrayList();
		}

		/// <summary>
		/// Returns the updater registered in the control's Tag. The result is null when Tag is
		/// empty or holds an object of another type, because the as cast yields null on a mismatch.
		/// </summary>
		static public ControlUpdateBase GetUpdater(Control pControl)
		{
			if (pControl.Tag == null)
			{
				return null;
			}
			else
			{
				return pControl.Tag as ControlUpdateBase;
			}
		}

		public bool IsCurrentlyUpdating()
		{
			return mCurrentlyUpdating;
		}
		public void SetCurrentlyUpdating(bool pUpdating)
		{
			mCurrentlyUpdating = pUpdating;
		}
		public bool IsCurrentlyEditing()
		{
			return mCurrentlyEditing;
		}
		public void SetCurrentlyEditing(bool pEditing)
		{
			mCurrentlyEditing = pEditing;
		}

		/// <summary>
		/// No duplicate check is made, so adding the same updater twice makes Update refresh it
		/// twice per pass.
		/// </summary>
		public void AddChild(ControlUpdateBase ppChild)
		{
			mpChilds.Add(ppChild);
		}

		/// <summary>
		/// The five Set hooks do nothing here. Subclasses override only the ones they need, and
		/// Update calls them in a fixed order around the children.
		/// </summary>
		public virtual void SetState()
		{
		}

		public virtual void SetEnabled()
		{
		}

		public virtual void SetVisible()
		{
		}

		public virtual void SetAvailable()
		{
		}

		public virtual void SetLocation()
		{
		}

		/// <summary>
		/// This and the accessors that follow forward straight to the form or one of its
		/// sub-objects and cache nothing, so each call returns the current value.
		/// </summary>
		public ConfigurationGuiForm.GuiState GetGuiState()
		{
			return mpVxScanForm.GetConfigurationGuiForm().GetGuiState();
		}

		public DisplayMode GetDisplayMode()
		{
			return mpVxScanForm.GetDisplayMode();
		}

		public ConfigurationGuiForm.ProcessMode GetScanMode()
		{
			return mpVxScanForm.GetScanMode();
		}

		public EditionMode GetFacetsEditionMode()
		{
			return mpVxScanForm.GetFacetsEditionMode();
		}

		public SelectionMode GetFeaturesSelectionMode()
		{
			return mpVxScanForm.GetFeaturesSelectionMode();
		}

		public SelectionMode GetSurfaceSelectionMode()
		{
			return mpVxScanForm.GetSurfaceSelectionMode();
		}

		public SelectionDepth GetSurfaceSelectionDepth()
		{
			return mpVxScanForm.GetSurfaceSelectionDepth();
		}

		public SelectionMode GetFacetsSelectionMode()
		{
			return mpVxScanForm.GetFacetsSelectionMode();
		}

		public SelectionDepth GetFacetsSelectionDepth()
		{
			return mpVxScanForm.GetFacetsSelectionDepth();
		}

		public AddEntityMode GetAddEntityMode()
		{
			return mpVxScanForm.GetAddEntityMode();
		}

		public bool IsSurfaceMoveObjectModeEnabled()
		{
			return mpVxScanForm.IsSurfaceMoveObjectModeEnabled();
		}

		public bool IsFacetsEditionModeEnabled()
		{
			return mpVxScanForm.IsFacetsEditionModeEnabled();
		}

		public bool IsFacetsSelectTriangleOnlyModeEnabled()
		{
			return mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled();
		}

		public bool IsProtectFacetsModeEnabled()
		{
			return mpVxScanForm.IsProtectFacetsModeEnabled();
		}

		public bool IsFacetsMoveObjectModeEnabled()
		{
			return mpVxScanForm.IsFacetsMoveObjectModeEnabled();
		}

		public bool IsFeaturesMoveObjectModeEnabled()
		{
			return mpVxScanForm.IsFeaturesMoveObjectModeEnabled();
		}

		public bool IsMovingTextureProjectionPrimitive()
		{
			return mpVxScanForm.GetTextureParameters().IsMovingTextureProjectionPrimitive();
		}

		public bool GetCreatingEntity()
		{
			return mpVxScanForm.GetCreatingEntity();
		}

		public bool GetShowScanCalibrationTarget()
		{
			return mpVxScanForm.GetShowScanCalibrationTarget();
		}

		/// <summary>
		/// Counts the scan modes: the base count is one, and extra modes apply only when at least
		/// one positioning feature type is supported. Supported scan features raise the count to 2,
		/// and a shown calibration target adds 1 more. For example, features supported with the
		/// target shown gives 3. Feature types present but no scan features, with the target shown,
		/// gives 2. With no positioning feature types the result is 1 whatever the other settings
		/// are.
		/// </summary>
		public int GetScanModeCount()
		{
			int scanModeCount = 1;
			if (mpVxScanForm.GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 0)
			{
				if (mpVxScanForm.GetConfigurationGuiForm().IsScanFeaturesSupported())
				{
					scanModeCount = 2;
				}

				if (mpVxScanForm.GetShowScanCalibrationTarget())
				{
					scanModeCount += 1;
				}
			}
			return scanModeCount;
		}

		public bool GetShowToolBarTextLabel()
		{
			return mpVxScanForm.GetShowToolBarTextLabel();
		}

		public bool GetShowMenuInSimpleMode()
		{
			return mpVxScanForm.GetShowMenuInSimpleMode();
		}

		public bool GetShowPositioningInTree()
		{
			return mpVxScanForm.GetShowPositioningInTree();
		}
		
		/// <summary>
		/// Reads the form's entities-in-tree setting.
		/// </summary>
		public bool GetShowReferencesInTree()
		{
			return mpVxScanForm.GetShowEntitiesInTree();
		}
		
		public bool GetShowTrackingInTree()
		{
			return mpVxScanForm.GetShowTrackingInTree();
		}

		public bool GetShowPointsInTree()
		{
			return mpVxScanForm.GetShowPointsInTree();
		}
		
		public bool GetShowSurfaceInTree()
		{
			return mpVxScanForm.GetShowSurfaceInTree();
		}

		public bool GetShowFacetsInTree()
		{
			return mpVxScanForm.GetShowFacetsInTree();
		}

		public bool GetShowTextureInTree()
		{
			return mpVxScanForm.GetShowTextureInTree();
		}

		public bool GetShowRecycleBinInTree()
		{
			return mpVxScanForm.GetShowRecycleBinInTree();
		}

		public bool GetAllowMultipleInstances()
		{
			return mpVxScanForm.GetAllowMultipleInstances();
		}

		public bool GetShowConfigureSystem()
		{
			return mpVxScanForm.GetShowConfigureSystem();
		}

		public bool GetShowMessageWhenPositionLost()
		{
			return mpVxScanForm.GetShowMessageWhenPositionLost();
		}

		public bool GetPlaySoundWhenPositionLost()
		{
			return mpVxScanForm.GetPlaySoundWhenPositionLost();
		}

		public DisplayType GetDisplayType()
		{
			return mpVxScanForm.GetSelectionManager().GetDisplayType();
		}

		public ConfigurationGuiForm GetConfigurationGuiForm()
		{
			return mpVxScanForm.GetConfigurationGuiForm();
		}

		public TrackerManagerGui GetTrackerManagerGui()
		{
			return mpVxScanForm.GetTrackerManagerGui();
		}

		public PhotogrammetryManagerGui GetPhotogrammetryManagerGui()
		{
			return mpVxScanForm.GetPhotogrammetryManagerGui();
		}

		public UserParametersFeatures GetFeaturesParameters()
		{
			return mpVxScanForm.GetFeaturesParameters();
		}

		public UserParametersSurface GetSurfaceParameters()
		{
			return mpVxScanForm.GetSurfaceParameters();
		}

		public UserParametersFacets GetFacetsParameters()
		{
			return mpVxScanForm.GetFacetsParameters();
		}

		public UserParametersTexture GetTextureParameters()
		{
			return mpVxScanForm.GetTextureParameters();
		}

		public UserParametersTracking GetTrackingParameters()
		{
			return mpVxScanForm.GetTrackingParameters();
		}

		public UserParametersModel GetModelParameters()
		{
			return mpVxScanForm.GetModelParameters();
		}

		public UserParametersModelFeatures GetModelFeaturesParameters()
		{
			return mpVxScanForm.GetModelFeaturesParameters();
		}

		public UserStringManager GetStringManager()
		{
			return mpVxScanForm.GetConfigurationGuiForm().GetStringManager();
		}

		public bool GetSurfaceParametersChange()
		{
			return mpVxScanForm.GetParametersManager().IsSurfaceParametersChanged();
		}

		public bool GetFacetsParametersChange()
		{
			return mpVxScanForm.GetParametersManager().IsFacetsParametersChanged();
		}

		public bool GetTextureParametersChange()
		{
			return mpVxScanForm.GetParametersManager().IsTextureParametersChanged();
		}

		public bool GetTrackingParametersChange()
		{
			return mpVxScanForm.GetParametersManager().IsTrackingParametersChanged();
		}

		public bool GetModelParametersChange()
		{
			return mpVxScanForm.GetParametersManager().IsModelParametersChanged();
		}

		public bool GetModelFeaturesParametersChange()
		{
			return mpVxScanForm.GetParametersManager().IsModelFeaturesParametersChanged();
		}

		public bool GetPositioningParametersChange()
		{
			return mpVxScanForm.GetParametersManager().IsFeaturesParametersChanged();
		}

		public bool GetControlBox()
		{
			return mpVxScanForm.GetControlBox();
		}

		/// <summary>
		/// Returns the surface parameters' volume bounding box as an untyped pointer; the caller
		/// has to know its real type to use it.
		/// </summary>
		public unsafe void* GetEditedVolumeBoundingBox3d()
		{
			return mpVxScanForm.GetSurfaceParameters().GetVolumeBoundingBox();
		}

		/// <summary>
		/// True when automatic volume positioning is switched on, or when the scan has no sections.
		/// There are no sections when there is no scan, when its section object is null, or when
		/// its count is zero. For example, automatic positioning off with 3 sections gives false,
		/// and automatic positioning off with no scan loaded gives true.
		/// </summary>
		public unsafe bool GetAutomaticVolumePositioningUsed()
		{
			bool lSectionsInScan = false;
			if (mpVxScanForm.GetConfigurationGuiForm().GetScan() != null)
			{
				// The scan comes back as a raw pointer and is cast to Scan, so this reading only
				// works inside unsafe code; the section pointer is null-checked before it is
				// dereferenced.
				ScanSection* lpScanSection = ((Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan())->GetScanSections();
				if (lpScanSection != null)
				{
					if (lpScanSection->GetSectionCount() > 0)
					{
						lSectionsInScan = true;
					}
				}
			}
			return (mpVxScanForm.GetSurfaceParameters().GetUseAutomaticVolumePositioning() || !lSectionsInScan); 
		}

		public bool IsViewTextureVisible()
		{
			return mpVxScanForm.GetConfigurationGuiForm().IsViewTextureVisible();
		}

		public bool IsDiagnosticModeEnable()
		{
			return mpVxScanForm.GetConfigurationGuiForm().IsDiagnosticModeEnable();
		}

		public Viewer3dControl GetViewer3dControl()
		{
			return mpVxScanForm.mpVxCentralPanelManager.GetViewer3d();
		}

		public VxScanViewer GetVxScanViewer()
		{
			return mpVxScanForm.mpVxCentralPanelManager.GetVxScanViewer();
		}

		public System.Drawing.Bitmap GetViewer3dForegroundImage()
		{
			return mpVxScanForm.mpVxCentralPanelManager.GetVxScanViewer().mpForegroundImage;
		}

		public ResourceManager GetResourceManager()
		{
			return mpVxScanForm.mpResourceManager;
		}

		public ResourceManager GetImageManager()
		{
			return mpVxScanForm.mpImageManager;
		}

		public ReferencingMode.Mode GetReferencingMode()
		{
			return mpVxScanForm.GetReferencingMode();
		}

		/// <summary>
		/// Visibility and availability are decided before the children are refreshed, and state,
		/// enablement and location after all of them, so SetLocation in a node runs last and sees
		/// the visibility set earlier in the same pass.
		/// </summary>
		public void Update()
		{
			mCurrentlyUpdating = true;

			SetVisible();
			SetAvailable();

			// Each child's Update recurses in turn, so one call on a root refreshes its whole
			// subtree depth-first.
			IEnumerator lpChildsEnum = mpChilds.GetEnumerator();
			while (lpChildsEnum.MoveNext())
			{
				(lpChildsEnum.Current as ControlUpdateBase).Update();
			}

			SetState();
			SetEnabled();
			SetLocation();

			mCurrentlyUpdating = false;
		}
	}

	/// <summary>
	/// Central Controls Base Update class.
	/// </summary>
	internal class VxCentralControlUpdateBase : ControlUpdateBase
	{
		/// <summary>
		/// Supplies the main panel, splitter, bottom panel and tracking-sequence show mode that the
		/// central updaters read.
		/// </summary>
		protected VxCentralPanelManager mpVxCentralPanelManager;

		public VxCentralControlUpdateBase(
			VxScanForm ppVxScanForm,
			VxCentralPanelManager ppVxCentralPanelManager)
			:
			base(ppVxScanForm)
		{
			mpVxCentralPanelManager = ppVxCentralPanelManager;
		}
	}

	/// <summary>
	/// Left Side Controls Base Update class.
	/// </summary>
	internal class VxLeftSideControlUpdateBase : ControlUpdateBase 
	{
		/// <summary>
		/// Left-side container whose tree view, splitter and expando the left updaters manage.
		/// </summary>
		protected VxLeftSideControl mpVxLeftSideControl;

		public VxLeftSideControlUpdateBase(
			VxScanForm ppVxScanForm,
			VxLeftSideControl ppVxLeftSideControl)
			:
			base(ppVxScanForm)
		{
			mpVxLeftSideControl = ppVxLeftSideControl;
		}
	}

	/// <summary>
	/// Right Side Controls Update Base class.
	/// </summary>
	internal class VxRightSideControlUpdateBase : ControlUpdateBase 
	{
		/// <summary>
		/// Right-side container for the status and volume updaters.
		/// </summary>
		protected VxRightSideControl mpVxRightSideControl;

		public VxRightSideControlUpdateBase(
			VxScanForm ppVxScanForm,
			VxRightSideControl ppVxRightSideControl)
			:
			base(ppVxScanForm)
		{
			mpVxRightSideControl = ppVxRightSideControl;
		}

		/// <summary>Shows or hides a control, touching it only on a change.</summary>
		protected void _ShowControl(Control ppControl, bool pVisible)
		{
			if (ppControl.Visible != pVisible)
			{
				ppControl.Visible = pVisible;
			}
		}

		/// <summary>Enables or disables a combo box, touching it only on a change.</summary>
		protected void _EnableComboBox(ComboBox ppComboBox, bool pEnabled)
		{
			if (ppComboBox.Enabled != pEnabled)
			{
				ppComboBox.Enabled = pEnabled;
			}
		}
	}


	internal class VxCentralMainPanelUpdate : VxCentralControlUpdateBase
	{
		private Panel mpPanel;

		public VxCentralMainPanelUpdate(VxScanForm ppVxScanForm, VxCentralPanelManager ppVxCentralPanelManager, Panel ppPanel)
			: base(ppVxScanForm, ppVxCentralPanelManager)
		{
			mpPanel = ppPanel;
		}

		/// <summary>
		/// Picks which control fills the main panel from the form's GUI state. AllEnabled leaves
		/// whatever is there. Tracker and probe calibration show their calibration control when the
		/// tracker manager has one, and otherwise fall back to the 3D viewer. Photogrammetry shows
		/// the photogrammetry control, and every other state shows the viewer.
		/// </summary>
		public override void SetState()
		{
			switch (mpVxScanForm.GetGuiState())
			{
				case ConfigurationGuiForm.GuiState.AllEnabled:
					break;
				case ConfigurationGuiForm.GuiState.AllDisabled:
				case ConfigurationGuiForm.GuiState.EntityCreation:
				case ConfigurationGuiForm.GuiState.Stopped:
				case ConfigurationGuiForm.GuiState.Running:
				case ConfigurationGuiForm.GuiState.Suspended:
				case ConfigurationGuiForm.GuiState.Stepping:
				case ConfigurationGuiForm.GuiState.Preview:
				case ConfigurationGuiForm.GuiState.Probing:
					PutControlInPanel(mpVxCentralPanelManager.mpViewer3d);
					break;
				case ConfigurationGuiForm.GuiState.TrackerCalibration:
					if (mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl() != null)
					{
						PutControlInPanel(mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl());
						// UpdateControl runs on every refresh while this state holds, not only
						// when the control is first placed.
						mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().UpdateControl();
					}
					else
					{
						PutControlInPanel(mpVxCentralPanelManager.mpViewer3d);
					}
					break;
				case ConfigurationGuiForm.GuiState.ProbeCalibration:
					if (mpVxScanForm.GetTrackerManagerGui().GetProbeCalibrationControl() != null)
					{
						PutControlInPanel(mpVxScanForm.GetTrackerManagerGui().GetProbeCalibrationControl());
						// Same pattern as tracker calibration: refreshed on every pass while in
						// this state.
						mpVxScanForm.GetTrackerManagerGui().GetProbeCalibrationControl().UpdateControl();
					}
					else
					{
						PutControlInPanel(mpVxCentralPanelManager.mpViewer3d);
					}
					break;
				case ConfigurationGuiForm.GuiState.RigidBodyCreation:
					PutControlInPanel(mpVxCentralPanelManager.mpViewer3d);
					break;
				case ConfigurationGuiForm.GuiState.Photogrammetry:
				{
					PhotogrammetryManagerGui lpPhotogrammetryManagerGui = mpVxScanForm.GetPhotogrammetryManagerGui();
					PutControlInPanel(lpPhotogrammetryManagerGui.GetPhotogrammetryControl());
					break;
				}
				default:
					PutControlInPanel(mpVxCentralPanelManager.mpViewer3d);
					break;
			}
		}

		/// <summary>
		/// Replaces the panel content only when the control is not already a child. Clearing
		/// removes the previous control before the new one is docked to fill the panel.
		/// BringToFront runs on every call.
		/// </summary>
		public void PutControlInPanel(Control ppControl)
		{
			if (!mpPanel.Controls.Contains(ppControl))
			{
				mpPanel.Controls.Clear();
				ppControl.Dock = DockStyle.Fill;
				mpPanel.Controls.Add(ppControl);
			}
			ppControl.BringToFront();
		}

	}

	/// <summary>
	/// Shows the central splitter only for the three tracking-sequence display types, when tracking
	/// is supported and a scan exists. For the Graphics, Table and Projection show modes, the
	/// matching tracking control must also be docked; any other show mode skips that last test.
	/// </summary>
	internal unsafe class VxCentralSplitterUpdate : VxCentralControlUpdateBase
	{
		private Splitter mpSplitter;

		public VxCentralSplitterUpdate(VxScanForm ppVxScanForm, VxCentralPanelManager ppVxCentralPanelManager, Splitter ppSplitter)
			: base(ppVxScanForm, ppVxCentralPanelManager)
		{
			mpSplitter = ppSplitter;
		}

		public override void SetVisible()
		{
			bool lVisible = ((GetDisplayType() == DisplayType.TrackingSequence) ||
							 (GetDisplayType() == DisplayType.TrackingSequenceModel) ||
							 (GetDisplayType() == DisplayType.TrackingSequenceModelFeature));

			lVisible &= mpVxScanForm.GetConfigurationGuiForm().IsTrackingSupported();
			
			// A null scan pointer hides the splitter; the pointer is compared as an IntPtr against
			// zero.
			lVisible &= ((IntPtr)mpVxScanForm.GetConfigurationGuiForm().GetScan() != IntPtr.Zero);
			switch(mpVxCentralPanelManager.mSequenceShowMode)
			{
				case TrackingSequenceShowMode.Graphics:
					lVisible &= (mpVxScanForm.GetTrackerManagerGui().GetTrackingGraphControlState() == StatusFormState.Docked);
					break;
				case TrackingSequenceShowMode.Table:
					lVisible &= (mpVxScanForm.GetTrackerManagerGui().GetTrackingTableControlState() == StatusFormState.Docked);
					break;
				case TrackingSequenceShowMode.Projection:
					lVisible &= (mpVxScanForm.GetTrackerManagerGui().GetTrackingProjectionControlState() == StatusFormState.Docked);
					break;
			}

			if (mpSplitter.Visible != lVisible)
			{
				mpSplitter.Visible = lVisible;
			}
		}
	}

	/// <summary>
	/// Uses exactly the same visibility rule as the splitter updater, so the bottom panel and its
	/// splitter appear and disappear together.
	/// </summary>
	internal unsafe class VxCentralBottomPanelUpdate : VxCentralControlUpdateBase
	{
		private Panel mpPanel;
		/// <summary>
		/// Lets the panel be sized only on the first refresh in which it is visible; after that its
		/// height is left alone.
		/// </summary>
		bool mShownAtLeastOnce = false;

		public VxCentralBottomPanelUpdate(VxScanForm ppVxScanForm, VxCentralPanelManager ppVxCentralPanelManager, Panel ppPanel)
			: base(ppVxScanForm, ppVxCentralPanelManager)
		{
			mpPanel = ppPanel;
		}

		public override void SetVisible()
		{
			bool lVisible = ((GetDisplayType() == DisplayType.TrackingSequence) ||
							 (GetDisplayType() == DisplayType.TrackingSequenceModel) ||
							 (GetDisplayType() == DisplayType.TrackingSequenceModelFeature));

			lVisible &= mpVxScanForm.GetConfigurationGuiForm().IsTrackingSupported();

			lVisible &= ((IntPtr)mpVxScanForm.GetConfigurationGuiForm().GetScan() != IntPtr.Zero);
			switch(mpVxCentralPanelManager.mSequenceShowMode)
			{
				case TrackingSequenceShowMode.Graphics:
					lVisible &= (mpVxScanForm.GetTrackerManagerGui().GetTrackingGraphControlState() == StatusFormState.Docked);
					break;
				case TrackingSequenceShowMode.Table:
					lVisible &= (mpVxScanForm.GetTrackerManagerGui().GetTrackingTableControlState() == StatusFormState.Docked);
					break;
				case TrackingSequenceShowMode.Projection:
					lVisible &= (mpVxScanForm.GetTrackerManagerGui().GetTrackingProjectionControlState() == StatusFormState.Docked);
					break;
			}

			if (mpPanel.Visible != lVisible)
			{
				mpPanel.Visible = lVisible;
			}
		}

		/// <summary>
		/// Fills the panel only while it is visible. This relies on SetVisible having already run
		/// earlier in the same Update pass.
		/// </summary>
		public override void SetState()
		{
			if (mpPanel.Visible)
			{
				switch(mpVxCentralPanelManager.mSequenceShowMode)
				{
					case TrackingSequenceShowMode.Graphics:
						{
							TrackerManagerGui lTrackerManagerGui = mpVxScanForm.GetTrackerManagerGui();
							PutControlInPanel(lTrackerManagerGui.GetTrackingGraphControl());
						}
						break;
					case TrackingSequenceShowMode.Table:
						{
							TrackerManagerGui lTrackerManagerGui = mpVxScanForm.GetTrackerManagerGui();
							PutControlInPanel(lTrackerManagerGui.GetTrackingTableControl());
						}
						break;
					case TrackingSequenceShowMode.Projection:
						{
							TrackerManagerGui lTrackerManagerGui = mpVxScanForm.GetTrackerManagerGui();
							PutControlInPanel(lTrackerManagerGui.GetTrackingProjection());
						}
						break;
				}
			}
		}

		public override void SetLocation()
		{
			if ((!mShownAtLeastOnce) && (mpPanel.Visible))
			{
				// Gives the bottom panel 70 percent of the manager's height, truncated. For
				// example, a height of 600 yields 420.
				mpPanel.Height = (int) (mpVxCentralPanelManager.Height * 0.7f);
				mShownAtLeastOnce = true;
			}
		}

		/// <summary>
		/// Unlike the main panel version, this does not set Dock, so the added control keeps its
		/// own docking.
		/// </summary>
		public void PutControlInPanel(Control ppControl)
		{
			if (!mpPanel.Controls.Contains(ppControl))
			{
				mpPanel.Controls.Clear();
				mpPanel.Controls.Add(ppControl);
			}
			ppControl.BringToFront();
		}
	}



	/// <summary>
	/// Central panel main updater: the main panel, its splitter and the bottom (tracking) panel.
	/// </summary>
	internal class VxCentralControlUpdate : VxCentralControlUpdateBase
	{
		/// <summary>
		/// Creates the three central children in order: main panel, splitter, bottom panel. Each
		/// receives this updater's form and panel manager.
		/// </summary>
		public VxCentralControlUpdate(VxScanForm ppVxScanForm, VxCentralPanelManager ppVxCentralPanelManager)
			: base(ppVxScanForm, ppVxCentralPanelManager)
		{
			AddChild(new VxCentralMainPanelUpdate(mpVxScanForm, mpVxCentralPanelManager, mpVxCentralPanelManager.mpMainPanel));
			AddChild(new VxCentralSplitterUpdate(mpVxScanForm, mpVxCentralPanelManager, mpVxCentralPanelManager.mpSplitter));
			AddChild(new VxCentralBottomPanelUpdate(mpVxScanForm, mpVxCentralPanelManager, mpVxCentralPanelManager.mpBottomPanel));
		}
	}

	/// <summary>
	/// Tree view control updater.
	/// </summary>
	internal class VxScanTreeViewControlUpdate : VxLeftSideControlUpdateBase
	{
		
		private VxScanTreeView mpVxScanTreeView;

		public VxScanTreeViewControlUpdate(
			VxScanForm ppVxScanForm, 
			VxLeftSideControl ppVxLeftSideControl,
			VxScanTreeView ppVxScanTreeView) : base(ppVxScanForm, ppVxLeftSideControl)
		{
			mpVxScanTreeView = ppVxScanTreeView;
			// Registering in Tag lets GetUpdater find this updater from the tree view.
			mpVxScanTreeView.Tag = this;
		}

		public override void SetState()
		{
			// SetState forwards to the tree view's own Update and skips it when no tree view was
			// given.
			if (mpVxScanTreeView != null)
			{
				mpVxScanTreeView.Update();
			}
		}

	}


	/// <summary>
	///  Class tree expando splitter.
	/// </summary>
	internal class VxScanTreeExpandoPanelSplitterUpdate : VxLeftSideControlUpdateBase
	{
		//
		// Controls linked.
		//
		private VxScanExpando mpVxScanExpando;
		/// <summary>
		/// Splitter between the tree view and the expando panel, registered through its Tag below.
		/// </summary>
		private Splitter mpTreeExpandoPanelSplitter;


		public VxScanTreeExpandoPanelSplitterUpdate(
			VxScanForm ppVxScanForm,
			VxLeftSideControl ppVxLeftSideControl,
			Splitter ppTreeExpandoPanelSplitter) : base(ppVxScanForm, ppVxLeftSideControl)
		{
			mpTreeExpandoPanelSplitter = ppTreeExpandoPanelSplitter;
			mpTreeExpandoPanelSplitter.Tag = this;
		}

		public override void SetVisible()
		{
			bool lVisible;

			// The splitter is shown only in full display mode and hidden in every other mode.
			lVisible = (GetDisplayMode()==DisplayMode.Full);
			if (mpTreeExpandoPanelSplitter.Visible != lVisible)
			{
				mpTreeExpandoPanelSplitter.Visible = lVisible;
			}
		}
	}

	/// <summary>
	///  Expando control updater.
	/// </summary>
	internal class VxScanExpandoControlUpdate : VxLeftSideControlUpdateBase
	{
		//
		// Controls linked.
		//
		private VxScanExpando mpVxScanExpando;

		public VxScanExpandoControlUpdate(
			VxScanForm ppVxScanForm,
			VxLeftSideControl ppVxLeftSideControl,
			VxScanExpando ppVxScanExpando) : base(ppVxScanForm, ppVxLeftSideControl)
		{
			mpVxScanExpando = ppVxScanExpando;
			// Registering in Tag lets GetUpdater find this updater from the expando.
			mpVxScanExpando.Tag = this;
		}

		public override void SetState()
		{
			if (mpVxScanExpando != null)
			{
				mpVxScanExpando.Update();
			}
		}
	}

	/// <summary>
	/// Left side control main updater.
	/// </summary>
	internal class VxLeftSideControlUpdate : VxLeftSideControlUpdateBase
	{
		public VxLeftSideControlUpdate(
			VxScanForm ppVxScanForm, 
			VxLeftSideControl ppVxLeftSideControl) : base(ppVxScanForm, ppVxLeftSideControl)
		{
			// The left side is made visible once here. No SetVisible override exists in this
			// class, so no refresh hides it again.
			mpVxLeftSideControl.Visible = true;

			VxLeftSideControl lLeftSideControl = mpVxLeftSideControl;
			// Adds three children: the tree view, the tree/expando splitter and the expando, all
			// taken from the same left-side control.
			AddChild(new VxScanTreeViewControlUpdate(mpVxScanForm, lLeftSideControl, lLeftSideControl.mpVxScanTreeView));

			lLeftSideControl = mpVxLeftSideControl;
			AddChild(new VxScanTreeExpandoPanelSplitterUpdate(mpVxScanForm, lLeftSideControl, lLeftSideControl.mpTreeExpandoPanelSplitter));

			lLeftSideControl = mpVxLeftSideControl;
			AddChild(new VxScanExpandoControlUpdate(mpVxScanForm, lLeftSideControl, lLeftSideControl.mpVxScanExpando));
		}

		public override void SetState()
		{
			// Runs after all three children have been refreshed, because Update calls SetState
			// only once the child loop is done.
			mpVxLeftSideControl.UpdateVerticalLabels();
		}
	}





#region TrackerStatus
	/// <summary>
	/// Tracker status control updater.
	/// </summary>
	internal class TrackerStatusUpdate : VxRightSideControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private ValueType mpExpandoHeight;

		public TrackerStatusUpdate(
			VxScanForm ppVxScanForm,
			VxRightSideControl ppVxRightSideControl,
			Expando ppExpando,
			Label ppLabel,
			ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxRightSideControl)
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			this.mpExpandoHeight = ppExpandoHeight;
			mpLabel.Visible = true;
		}

		/// <summary>
		/// Sizes the status label to fit its wrapped text. It measures the message width, divides
		/// by the label width and rounds up to get a row count, then allows 6 extra pixels. For
		/// example, a 250 px message in a 100 px label gives 3 rows. With 15 px text that makes a
		/// height of 51.
		/// </summary>
		public override void SetState()
		{
			string lMessage = GetTrackerManagerGui().GetTrackerStatusString();
			SizeF lRequiredSize = Utilities.MeasureString(lMessage, mpLabel.Font);
			double totalSize = lRequiredSize.Width;
			int lerowCount = (int)Math.Ceiling(totalSize / mpLabel.Width);
			mpLabel.Height = (int)(lRequiredSize.Height * lerowCount + 6);
			mpLabel.Text = lMessage;
			Color lColor = GetTrackerManagerGui().GetTrackerStatusColor();
			mpLabel.BackColor = lColor;
			// White text is used only when the status colour equals this exact dark red; every
			// other colour gets the system control text colour. Color equality also compares
			// named-colour identity, so a named colour with the same ARGB values counts as
			// different.
			if (mpLabel.BackColor != Color.FromArgb(255, 192, 0, 0))
			{
				mpLabel.ForeColor = SystemColors.ControlText;
			}
			else
			{
				mpLabel.ForeColor = Color.White;
			}
		}
	}
#endregion

#region TrackerVolumeComboBox
	/// <summary>
	/// Class tracker volume combo box control updater.
	/// </summary>
	internal class TrackerVolumeComboBoxUpdate : VxRightSideControlUpdateBase
	{
		private Label mpVolumeLabel;
		private ComboBox mpVolumeComboBox;
		private ValueType mpGroupBoxHeight;

		public TrackerVolumeComboBoxUpdate(
			VxScanForm ppVxScanForm,
			VxRightSideControl ppVxRightSideControl,
			Label ppVolumeLabel,
			ComboBox ppVolumeGroupBox,
			ValueType ppGroupBoxHeight) : base(ppVxScanForm, ppVxRightSideControl)
		{
			mpVolumeLabel = ppVolumeLabel;
			mpVolumeComboBox = ppVolumeGroupBox;
			mpGroupBoxHeight = ppGroupBoxHeight;
			// Registering in Tag lets GetUpdater find this updater from the combo box.
			mpVolumeComboBox.Tag = this;
		}

		/// <summary>
		/// The volume combo is enabled only when calibration volume changes are allowed and the GUI
		/// is in tracker calibration. When a calibration control exists, it must also report that
		/// parameters can change; without one, only the first two conditions decide.
		/// </summary>
		public override void SetEnabled()
		{
			bool lIsEnabled;
			lIsEnabled  = GetTrackerManagerGui().GetAllowCalibrationVolumeChanges() &&
				(GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration);

			if (mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl() != null)
			{
				lIsEnabled &= mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().IsPossibleToChangeParameters(); 
			}

			if (mpVolumeComboBox.Enabled != lIsEnabled)
			{
				mpVolumeComboBox.Enabled = lIsEnabled;
			}
		}
	}
#endregion
}
