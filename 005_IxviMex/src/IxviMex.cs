/*
 * Drives the scan form's side panels from the current GUI state, display type and tracker status,
 * through a tree of updater objects built in their constructors. VxRightSideControlUpdate adds
 * RightSideTaskPaneUpdate, which adds one updater per expando section; two of those add updaters
 * for their own inner controls. Each updater keeps references to the controls it drives and
 * overrides SetEnabled, SetVisible or SetState to recompute that control's Enabled, Visible,
 * Available, text or content. A second group derived from VxScanExpandoControlUpdateBase does the
 * same for the entity and feature details in the scan expando.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace IxviMex
{
	/// <summary>
	/// Updater for the probing expando; it owns the probing status, probes group, detection status
	/// and probe position sub-updaters.
	/// </summary>
	internal class ProbingExpandoUpdate : VxRightSideControlUpdateBase
	{
		private global::XPExplorerBar.Expando mpExpando;

		/// <summary>
		/// Boxed height of 32 that is handed unchanged to each child updater.
		/// </summary>
		private ValueType mpExpandoHeight;

		public ProbingExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, global::XPExplorerBar.Expando ppExpando)
			: base(ppVxScanForm, ppVxRightSideControl)
		{
            mpExpando = ppExpando;
			// The same boxed value goes to all four children, through the local for the first and
			// through the field for the rest.
			ValueType valueType = 32;
			mpExpandoHeight = valueType;
			AddChild(new ProbingStatusUpdate(ppVxScanForm, ppVxRightSideControl, ppExpando, ppVxRightSideControl.mpProbingStatusLabel, ppVxRightSideControl.mpBatteryLevelControl, valueType));
			AddChild(new ProbesGroupBoxUpdate(ppVxScanForm, ppVxRightSideControl, ppExpando, ppVxRightSideControl.mpProbesGroupBox, mpExpandoHeight));
			AddChild(new ProbeDetectionStatusExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppExpando, ppVxRightSideControl.mpProbeDetectionStatusExpandoControl, mpExpandoHeight));
			AddChild(new ProbePositionExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppExpando, ppVxRightSideControl.mpProbePositionExpandoControl, mpExpandoHeight));
		}

		public override void SetEnabled()
		{
			bool lEnabled;
			// Enabled in the idle, calibration and probing states; in Tracking only while probing
			// is active; disabled in every other state.
			switch (GetGuiState())
			{
			case ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.TrackerCalibration:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.Probing:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.ProbeCalibration:
			{
				lEnabled = true;
				break;
			}
			case ConfigurationGui.ConfigurationGuiForm.GuiState.Tracking:
			{
				lEnabled = GetTrackerManagerGui().IsProbingStarted();
				break;
			}
			default:
			{
				lEnabled = false;
				break;
			}
			}
			global::XPExplorerBar.Expando expando = mpExpando;
			// The property is assigned only when its value changes, so unchanged passes cause no
			// redundant property set.
			if (expando.Enabled != lEnabled)
			{
				expando.Enabled = lEnabled;
			}
		}

		public override void SetVisible()
		{
			// Non-short-circuit &: IsProbingSupported is called even when the state is not
			// AllEnabled.
			bool lVisible = GetConfigurationGuiForm().IsProbingSupported() & GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled;
			bool lProbingDisplay;
			switch (GetDisplayType())
			{
			case ConfigurationGui.DisplayType.Feature:
			case ConfigurationGui.DisplayType.Features:
			case ConfigurationGui.DisplayType.Entities:
			case ConfigurationGui.DisplayType.Entity:
			case ConfigurationGui.DisplayType.Project:
			{
				lProbingDisplay = true;
				break;
			}
			default:
			{
				lProbingDisplay = false;
				break;
			}
			}
			// First route to visibility: probing is supported, the state is AllEnabled and the
			// display is a feature, entity or project view.
			lVisible = lVisible & lProbingDisplay;
			bool lProbeConfigurationState;
			switch (GetGuiState())
			{
			case ConfigurationGui.ConfigurationGuiForm.GuiState.TrackerCalibration:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.Probing:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.ProbeCalibration:
			{
				lProbeConfigurationState = true;
				break;
			}
			default:
			{
				lProbeConfigurationState = false;
				break;
			}
			}
			// Second route: the calibration and probing states show the section regardless of
			// display type or probing support. For example, in Probing with probing unsupported,
			// lVisible is false up to here and becomes true now.
			lVisible = lVisible | lProbeConfigurationState;
			bool lProbingInTracking = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Tracking && GetTrackerManagerGui().IsProbingStarted();
			// Third route: Tracking with probing started; the three routes are OR-ed.
			lVisible = lVisible | lProbingInTracking;
			global::XPExplorerBar.Expando expando = mpExpando;
			if (expando.Visible != lVisible)
			{
				expando.Visible = lVisible;
			}
			global::XPExplorerBar.Expando expando2 = mpExpando;
			// Available is kept equal to Visible so both properties always agree for this expando.
			if (expando2.Available != lVisible)
			{
				expando2.Available = lVisible;
			}
		}
	}

	/// <summary>
	/// Updater for the tracking models position sub-panel inside the tracking expando.
	/// </summary>
	internal class TrackingModelsPositionExpandoUpdate : VxRightSideControlUpdateBase
	{
		private global::XPExplorerBar.Expando mpExpando;

		private UtilitiesGui.VxExpandoControl mpVxExpandoControl;

		private ValueType mpExpandoHeight;

		private System.Resources.ResourceManager mpResourceManager;

		public TrackingModelsPositionExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, global::XPExplorerBar.Expando ppExpando, UtilitiesGui.VxExpandoControl ppVxExpandoControl, ValueType ppExpandoHeight)
			: base(ppVxScanForm, ppVxRightSideControl)
		{
			mpExpando = ppExpando;
			mpVxExpandoControl = ppVxExpandoControl;
			mpExpandoHeight = ppExpandoHeight;
			// Tag points back at this updater so the control can reach its updater.
			ppVxExpandoControl.Tag = this;
			ppVxExpandoControl.Visible = true;
			// Title text is read from the VxRightSideControl resources of this assembly.
			mpResourceManager = new System.Resources.ResourceManager("IxviMex.VxRightSideControl", Assembly.GetExecutingAssembly());
		}

		public override void SetState()
		{
			// The panel state mirrors the tracker manager's state; only in the Docked state is the
			// position control placed inside this expando.
			mpVxExpandoControl.State = GetTrackerManagerGui().GetTrackingModelsPositionState();
			if (GetTrackerManagerGui().GetTrackingModelsPositionState() == UtilitiesGui.StatusFormState.Docked)
			{
				mpVxExpandoControl.AddControl(GetTrackerManagerGui().GetTrackingModelsPositionControl());
			}
			// The title gets the current length unit and degrees appended; if the unit symbol is
			// "mm" the suffix is " (mm, º)". It is rebuilt on every pass, so a unit change appears
			// on the next SetState.
			mpVxExpandoControl.TitleText = mpResourceManager.GetString("mpTrackingModelsPositionExpandoControl.TitleText") + " (" + UtilitiesGui.UnitsManager.LengthUnitSymbol() + ", º)";
		}
	}

	/// <summary>
	/// Updater for the tracking expando; its only child drives the tracking models position panel.
	/// </summary>
	internal class TrackingExpandoUpdate : VxRightSideControlUpdateBase
	{
		private global::XPExplorerBar.Expando mpExpando;

		private ValueType mpExpandoHeight;

		public TrackingExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, global::XPExplorerBar.Expando ppExpando)
			: base(ppVxScanForm, ppVxRightSideControl)
		{
            mpExpando = ppExpando;
			ValueType valueType = 32;
			mpExpandoHeight = valueType;
			AddChild(new TrackingModelsPositionExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppExpando, ppVxRightSideControl.mpTrackingModelsPositionExpandoControl, valueType));
		}

		public override void SetEnabled()
		{
			bool lEnabled;
			// Enabled in Stopped, AllEnabled and RigidBodyCreation; disabled in every other state.
			switch (GetGuiState())
			{
			case ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.RigidBodyCreation:
			{
				lEnabled = true;
				break;
			}
			default:
			{
				lEnabled = false;
				break;
			}
			}
			global::XPExplorerBar.Expando expando = mpExpando;
			if (expando.Enabled != lEnabled)
			{
				expando.Enabled = lEnabled;
			}
		}

		public override void SetVisible()
		{
			// Visibility uses the same three states as SetEnabled, so the section is never shown
			// while disabled.
			bool lStateAllows;
			switch (GetGuiState())
			{
			case ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.RigidBodyCreation:
			{
				lStateAllows = true;
				break;
			}
			default:
			{
				lStateAllows = false;
				break;
			}
			}
			bool lTrackingModelDisplay;
			// A tracking-model display is also required; in AllEnabled with a Project display the
			// section is hidden.
			switch (GetDisplayType())
			{
			case ConfigurationGui.DisplayType.TrackingModel:
			case ConfigurationGui.DisplayType.TrackingModels:
			case ConfigurationGui.DisplayType.TrackingModelFeature:
			case ConfigurationGui.DisplayType.TrackingSequenceModelFeature:
			{
				lTrackingModelDisplay = true;
				break;
			}
			default:
			{
				lTrackingModelDisplay = false;
				break;
			}
			}
			bool visible = lStateAllows && lTrackingModelDisplay;
			global::XPExplorerBar.Expando expando = mpExpando;
			if (expando.Visible != visible)
			{
				expando.Visible = visible;
			}
			// Available gets the same expression as Visible, so the two stay in step.
			bool available = lStateAllows && lTrackingModelDisplay;
			global::XPExplorerBar.Expando expando2 = mpExpando;
			if (expando2.Available != available)
			{
				expando2.Available = available;
			}
		}
	}

	/// <summary>
	/// Updater for the detect-features expando; it is shown only in the Probing state.
	/// </summary>
	internal class ModelExpandoUpdate : VxRightSideControlUpdateBase
	{
		private global::XPExplorerBar.Expando mpExpando;

		private ValueType mpExpandoHeight;

		public ModelExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, global::XPExplorerBar.Expando ppExpando)
			: base(ppVxScanForm, ppVxRightSideControl)
		{
            mpExpando = ppExpando;
			mpExpandoHeight = 32;
		}

		public override void SetVisible()
		{
			checked
			{
				// Visible and Available both follow this single comparison, so the section appears
				// only while the GUI is in Probing.
				bool visible = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Probing;
				global::XPExplorerBar.Expando expando = mpExpando;
				if (expando.Visible != visible)
				{
					expando.Visible = visible;
				}
				global::XPExplorerBar.Expando expando2 = mpExpando;
				if (expando2.Available != visible)
				{
					expando2.Available = visible;
				}
			}
		}
	}

	/// <summary>
	/// Updater for the task pane holding all right-side expandos; it creates one updater per
	/// section.
	/// </summary>
	internal class RightSideTaskPaneUpdate : VxRightSideControlUpdateBase
	{
		private VxRightSideControl mpVxRightSideControl;

		private global::XPExplorerBar.TaskPane mpRightSideTaskPane;

		public RightSideTaskPaneUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, global::XPExplorerBar.TaskPane ppTaskPane)
			: base(ppVxScanForm, ppVxRightSideControl)
		{
			mpVxRightSideControl = ppVxRightSideControl;
			mpRightSideTaskPane = ppTaskPane;
			ppTaskPane.Visible = true;
			ppTaskPane.Enabled = true;
			checked
			{
                // The pane is pinned to the top-left corner of its parent.
                Point point = new Point(0, 0);
				ppTaskPane.Location = point;
				// Sections are added in this order: tracker, scanner, detect features, probing,
				// tracking.
				AddChild(new TrackerExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpTrackerExpando));
				AddChild(new ScannerExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpScannerExpando));
				AddChild(new ModelExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpDetectFeaturesExpando));
				AddChild(new ProbingExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpProbingExpando));
				AddChild(new TrackingExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpTrackingExpando));
			}
		}

		public override void SetState()
		{
			// AutoScroll is set again on every state pass.
			mpRightSideTaskPane.AutoScroll = true;
		}
	}

	/// <summary>
	/// Root updater for the right-side control; its constructor builds the whole updater tree
	/// through RightSideTaskPaneUpdate.
	/// </summary>
	internal class VxRightSideControlUpdate : VxRightSideControlUpdateBase
	{
		public VxRightSideControlUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl)
			: base(ppVxScanForm, ppVxRightSideControl)
		{
            // mpVxRightSideControl here is the base class field, set by the base constructor
            // before this body runs.
            mpVxRightSideControl.Visible = true;
			VxRightSideControl vxRightSideControl = mpVxRightSideControl;
			AddChild(new RightSideTaskPaneUpdate(ppVxScanForm, vxRightSideControl, vxRightSideControl.mpRightSideTaskPane));
		}

		public override void SetVisible()
		{
            GetConfigurationGuiForm().IsProbingSupported();
            GetConfigurationGuiForm().IsTrackingSupported();
			VxRightSideControl vxRightSideControl = mpVxRightSideControl;
			// The right-side control is forced visible on every pass; no state hides it here.
			if (!vxRightSideControl.Visible)
			{
				vxRightSideControl.Visible = true;
			}
		}

		public override void SetState()
		{
			// Refreshes the control's vertical labels on each state pass.
			mpVxRightSideControl.UpdateVerticalLabels();
		}
	}

	/// <summary>
	/// List item for an origin offset choice: the text shown to the user, paired with an offset
	/// type and an optional reference name.
	/// </summary>
	internal class TrackingOriginOffsetItem
	{
		private string mpText;

        private OriginOffsetType.Type mType;

		private string mpReferenceName;

		public OriginOffsetType.Type Type => mType;

		public string ReferenceName => mpReferenceName;

		public TrackingOriginOffsetItem(string ppText, OriginOffsetType.Type pType, string ppReferenceName)
		{
			mpText = ppText;
			mType = pType;
			mpReferenceName = ppReferenceName;
		}

		/// <summary>
		/// Without a reference name the item stores an empty string, so ReferenceName is not null
		/// for items made this way.
		/// </summary>
		public TrackingOriginOffsetItem(string ppText, OriginOffsetType.Type pType)
		{
			mpText = ppText;
			mType = pType;
			mpReferenceName = "";
		}

		/// <summary>
		/// List controls display items through ToString, so this is the visible text of the item.
		/// </summary>
		public override string ToString()
		{
			return mpText;
		}
	}

	/// <summary>
	/// Base for updaters of the scan expando; each one stores the expando and sets the expando's
	/// Tag to itself on construction.
	/// </summary>
	internal class VxScanExpandoControlUpdateBase : ControlUpdateBase
	{
		protected VxScanExpando mpVxScanExpando;

		public VxScanExpandoControlUpdateBase(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando)
			: base(ppVxScanForm)
		{
			mpVxScanExpando = ppVxScanExpando;
			ppVxScanExpando.Tag = this;
		}
	}

	internal class EntityDetailsShowColorMapButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private global::XPExplorerBar.Expando mpExpando;

		private CheckBox mpCheckBox;

		/// <summary>
		/// Original checkbox caption, taken before SetState first replaces the text, so it can be
		/// restored later.
		/// </summary>
		private string mpButtonText;

		public EntityDetailsShowColorMapButtonUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, global::XPExplorerBar.Expando ppExpando, CheckBox ppCheckBox)
			: base(ppVxScanForm, ppVxScanExpando)
		{
            mpExpando = ppExpando;
			mpCheckBox = ppCheckBox;
			ppCheckBox.Visible = true;
			ppCheckBox.Enabled = true;
			mpButtonText = ppCheckBox.Text;
		}

		public override void SetState()
		{
			// While the color map is shown, the caption reads as its hide text; otherwise the
			// original caption returns.
			if (mpVxScanForm.GetShowEntityColorMap())
			{
				mpCheckBox.Text = GetResourceManager().GetString("VxScanExpandoHideColorMap");
			}
			else
			{
				mpCheckBox.Text = mpButtonText;
			}
			CheckBox checkBox = mpCheckBox;
			// The checked state mirrors the form's color map flag, written only when it differs.
			bool showEntityColorMap = mpVxScanForm.GetShowEntityColorMap();
			if (checkBox.Checked != showEntityColorMap)
			{
				checkBox.Checked = showEntityColorMap;
			}
		}
	}

	internal class EntityDetailsColorMapControl : VxScanExpandoControlUpdateBase
	{
		private global::XPExplorerBar.Expando mpExpando;

		private ProcessGui.ColorMapControl mpColorMapControl;

		public EntityDetailsColorMapControl(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, global::XPExplorerBar.Expando ppExpando, ProcessGui.ColorMapControl ppColorMapControl)
			: base(ppVxScanForm, ppVxScanExpando)
		{
            mpExpando = ppExpando;
			mpColorMapControl = ppColorMapControl;
			ppColorMapControl.Tag = this;
			ppColorMapControl.Visible = true;
			// The color picture box of the color map control is turned off.
			ppColorMapControl.ShowColorPictureBox = false;
		}

		public override void SetState()
		{
			// When the editing flag is set, this pass only clears it and leaves the control's
			// values alone; a later pass with the flag clear re-reads the color map value.
			if (IsCurrentlyEditing())
			{
				SetCurrentlyEditing(false);
			}
			else
			{
				mpColorMapControl.ReadColorMapValue(ProcessGui.ColorMapControl.ValueType.None);
			}
		}
	}

	/// <summary>
	/// Updater for the entity details expando; its children drive the color map button and the
	/// color map control.
	/// </summary>
	internal class EntityDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private global::XPExplorerBar.Expando mpExpando;

		private ValueType mpExpandoHeight;

		public EntityDetailsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, global::XPExplorerBar.Expando ppExpando)
			: base(ppVxScanForm, ppVxScanExpando)
		{
            mpExpando = ppExpando;
			// The base constructor tags the scan expando; this tags the inner entity details
			// expando as well.
			ppExpando.Tag = this;
			AddChild(new EntityDetailsShowColorMapButtonUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpShowEntityColorMapButton));
			AddChild(new EntityDetailsColorMapControl(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpEntityColorMapControl));
		}

		public override void SetEnabled()
		{
			bool lEnabled;
			// Enabled only in Stopped and AllEnabled.
			switch (GetGuiState())
			{
			case ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped:
			case ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled:
			{
				lEnabled = true;
				break;
			}
			default:
			{
				lEnabled = false;
				break;
			}
			}
			global::XPExplorerBar.Expando expando = mpExpando;
			if (expando.Enabled != lEnabled)
			{
				expando.Enabled = lEnabled;
			}
		}

		public override void SetVisible()
		{
			bool lProjectDisplay = GetDisplayType() == ConfigurationGui.DisplayType.Project;
			// Shown only with a valid scan and the Project display; non-short-circuit &, so
			// IsScanValid is always called.
			bool visible = GetConfigurationGuiForm().IsScanValid() & lProjectDisplay;
			global::XPExplorerBar.Expando expando = mpExpando;
			if (expando.Visible != visible)
			{
				expando.Visible = visible;
			}
		}

		public override void SetState()
		{
			// Same editing guard as the color map control: one pass is skipped to clear the flag
			// before the expando is rebuilt.
			if (IsCurrentlyEditing())
			{
				SetCurrentlyEditing(false);
			}
			else
			{
				mpVxScanExpando.UpdateEntityDetailsExpando();
			}
		}
	}

	/// <summary>
	/// Updater for the feature details labels that show the activation status of the last selected
	/// scan feature.
	/// </summary>
	internal class FeatureDetailsStatusUpdate : VxScanExpandoControlUpdateBase
	{
		private global::XPExplorerBar.Expando mpExpando;

		private Label mpLabel;

		private Label mpStatusLabel;

		private ValueType mpExpandoHeight;

		public FeatureDetailsStatusUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, global::XPExplorerBar.Expando ppExpando, Label ppLabel, Label ppStatusLabel, ValueType ppExpandoHeight)
			: base(ppVxScanForm, ppVxScanExpando)
		{
            mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpStatusLabel = ppStatusLabel;
			mpExpandoHeight = ppExpandoHeight;
            ppLabel.Visible = true;
			ppStatusLabel.Visible = true;
		}

		public override unsafe void SetState()
		{
			// Coded features and null feature pointers leave the status label text as it was.
			if (mpVxScanForm.GetFeaturesSelection().GetSelectedScanFeaturesCount() >= 0)
			{
				ConfigurationGui.UserSelectionFeatures featuresSelection = mpVxScanForm.GetFeaturesSelection();
				if (!featuresSelection.GetLastSelectedScanFeaturesIsCoded())
				{
					// The feature is reached through a raw pointer, which is why the method is
					// unsafe.
					byte* scanFeature = (byte*)featuresSelection.GetScanFeature(featuresSelection.GetLastSelectedScanFeatureIndex());
					if (scanFeature != null)
					{
						// The status is read as an int at byte offset 40 of the feature.
						int status = *(int*)(scanFeature + 40);
						// Status 3 selects the system-deactivated text, 4 the user-deactivated
						// text, and any other value the active text.
						if (status != 3)
						{
							if (status == 4)
							{
								mpStatusLabel.Text = GetResourceManager().GetString("VxScanExpandoPositioningFeatureUserDeactivated");
							}
							else
							{
								mpStatusLabel.Text = GetResourceManager().GetString("VxScanExpandoPositioningFeatureActive");
							}
						}
						else
						{
							mpStatusLabel.Text = GetResourceManager().GetString("VxScanExpandoPositioningFeatureSystemDeactivated");
						}
					}
				}
			}
		}

		public override void SetVisible()
		{
			checked
			{
				// Both labels show only when the last selected feature is not coded, which matches
				// the case where SetState writes a status.
				bool visible = !mpVxScanForm.GetFeaturesSelection().GetLastSelectedScanFeaturesIsCoded();
				Label label = mpLabel;
				if (label.Visible != visible)
				{
					label.Visible = visible;
				}
				Label label2 = mpStatusLabel;
				if (label2.Visible != visible)
				{
					label2.Visible = visible;
				}
			}
		}
	}
}
