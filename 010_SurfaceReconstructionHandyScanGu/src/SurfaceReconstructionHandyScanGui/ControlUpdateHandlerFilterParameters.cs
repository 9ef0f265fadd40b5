/*
 * Keeps the debug bounding box panel in step with the parameter object held by the main control.
 * DebugBoundingBoxGroupBoxUpdate builds six child updaters, so a single Update on it refreshes the
 * whole panel. Most children enable their controls only while the use checkbox is checked and a
 * parameter object exists. Two children also copy values back into controls: the box length text
 * and the move checkbox with its panel colour. Each updater stores itself in its controls' Tag so
 * GetUpdater can find it.
 */
using System.Windows.Forms;
using System.Drawing;
using Viewer3d;
using XPExplorerBar;
using UtilitiesGui;
using ProcessGui;

namespace SurfaceReconstructionHandyScanGui
{
	#region  Parameters

	#region DebugVolumeSize

	internal class DebugBoundingBoxVolumeSizeUpdate : ControlUpdateBase 
	{
		private TextBox mpTextBox;

		//
		// Konstructoren
		//
		public DebugBoundingBoxVolumeSizeUpdate(SurfaceReconstructionHandyScanGuiControl ppControl, TextBox ppTextBox) : base(ppControl)
		{
			mpTextBox = ppTextBox;
			// Tagging lets GetUpdater return this object when given the text box.
			mpTextBox.Tag = this;								
		}

		//
		// Interface override
		//
		public override void SetEnabled()
		{
			bool lNewEnabled;
			// Both conditions must hold: an unchecked use box or a null parameter object disables
			// the text box.
			lNewEnabled = mpControl.mpUseDebugBoudingBoxCheckBox.Checked && (mpControl.mpDebugBoundingBoxParameters!=null ? true : false);
			if (mpTextBox.Enabled != lNewEnabled)
				mpTextBox.Enabled = lNewEnabled;
		}
		
		public override void SetState()
		{
			// The editing flag is one-shot: this pass clears it and leaves the text as it is, and
			// the next pass rewrites the text from the parameters.
			if (mCurrentlyEditing)
				mCurrentlyEditing = false;
			else
			{
				float lBoundingBoxLength;
				// With no parameter object the box shows a placeholder instead of a number.
				if (mpControl.mpDebugBoundingBoxParameters != null)
				{
					lBoundingBoxLength = mpControl.mpDebugBoundingBoxParameters.GetBoundingBoxLength();
					// Uses the large length format from UnitsManager.
					mpTextBox.Text = lBoundingBoxLength.ToString(UnitsManager.LengthUnitLargeFormat());
				}
				else
					mpTextBox.Text = "-.--";					
			}
		}
	}
	
	#endregion

	#region DebugBoundingBoxPosition

	/// <summary>
	/// One updater serves all three position boxes; it only toggles their enabled flag and never
	/// writes their text.
	/// </summary>
	internal class DebugBoundingBoxPositionXYZTextBoxUpdate : ControlUpdateBase 
	{
		private TextBox mpPositionXTextBox;
		private TextBox mpPositionYTextBox;
		private TextBox mpPositionZTextBox;

		//
		// Konstructoren
		//
		public DebugBoundingBoxPositionXYZTextBoxUpdate(SurfaceReconstructionHandyScanGuiControl ppControl, TextBox ppPositionXTextBox, TextBox ppPositionYTextBox, TextBox ppPositionZTextBox) : base(ppControl)
		{
			mpPositionXTextBox = ppPositionXTextBox;
			mpPositionYTextBox = ppPositionYTextBox;
			mpPositionZTextBox = ppPositionZTextBox;
			// All three boxes carry the same updater in Tag.
			mpPositionXTextBox.Tag = this;								
			mpPositionYTextBox.Tag = this;								
			mpPositionZTextBox.Tag = this;								
		}

		//
		// Interface override
		//
		public override void SetEnabled()
		{
			bool lNewEnabled;
			lNewEnabled = mpControl.mpUseDebugBoudingBoxCheckBox.Checked && (mpControl.mpDebugBoundingBoxParameters!=null ? true : false);
			if (mpPositionXTextBox.Enabled != lNewEnabled)
				mpPositionXTextBox.Enabled = lNewEnabled;
			if (mpPositionYTextBox.Enabled != lNewEnabled)
				mpPositionYTextBox.Enabled = lNewEnabled;
			if (mpPositionZTextBox.Enabled != lNewEnabled)
				mpPositionZTextBox.Enabled = lNewEnabled;
		}		
	}
	
	#endregion

	#region DebugBoundingBoxAngle

	/// <summary>
	/// Same pattern as the position updater, applied to the three angle boxes.
	/// </summary>
	internal class DebugBoundingBoxAngleXYZTextBoxUpdate : ControlUpdateBase 
	{	
		private TextBox mpAngleXTextBox;
		private TextBox mpAngleYTextBox;
		private TextBox mpAngleZTextBox;

		//
		// Konstructoren
		//
		public DebugBoundingBoxAngleXYZTextBoxUpdate(SurfaceReconstructionHandyScanGuiControl ppControl, TextBox ppAngleXTextBox, TextBox ppAngleYTextBox, TextBox ppAngleZTextBox) : base(ppControl)
		{
			mpAngleXTextBox = ppAngleXTextBox;
			mpAngleYTextBox = ppAngleYTextBox;
			mpAngleZTextBox = ppAngleZTextBox;
			mpAngleXTextBox.Tag = this;								
			mpAngleYTextBox.Tag = this;								
			mpAngleZTextBox.Tag = this;								
		}

		//
		// Interface override
		//
		public override void SetEnabled()
		{
			bool lNewEnabled;
			lNewEnabled = mpControl.mpUseDebugBoudingBoxCheckBox.Checked && (mpControl.mpDebugBoundingBoxParameters!=null ? true : false);
			if (mpAngleXTextBox.Enabled != lNewEnabled)
				mpAngleXTextBox.Enabled = lNewEnabled;
			if (mpAngleYTextBox.Enabled != lNewEnabled)
				mpAngleYTextBox.Enabled = lNewEnabled;
			if (mpAngleZTextBox.Enabled != lNewEnabled)
				mpAngleZTextBox.Enabled = lNewEnabled;
		}		
	}
	
	#endregion

	#region MoveDebugBoundingBoxButton

	/// <summary>
	/// Drives the move checkbox and colours the panel beside it to show whether the box is being
	/// moved.
	/// </summary>
	internal class MoveDebugBoundingBoxButtonUpdate : ControlUpdateBase 
	{
		private CheckBox mpCheckBox;
		private Panel mpMovePanel;
		
		//
		// Konstructoren
		//
		public MoveDebugBoundingBoxButtonUpdate(SurfaceReconstructionHandyScanGuiControl ppControl, CheckBox ppCheckBox, Panel ppMovePanel) : base(ppControl)
		{
			mpCheckBox = ppCheckBox;
			mpCheckBox.Tag = this;						
			// The panel is not tagged, so GetUpdater finds this updater only through the checkbox.
			mpMovePanel = ppMovePanel;						
		}

		//
		// Interface override
		//
		public override void SetEnabled()
		{
			bool lNewEnabled;
			lNewEnabled = mpControl.mpUseDebugBoudingBoxCheckBox.Checked && (mpControl.mpDebugBoundingBoxParameters!=null ? true : false);
			if (mpCheckBox.Enabled != lNewEnabled)
				mpCheckBox.Enabled = lNewEnabled;
		}		

		public override void SetState()
		{
			if (mCurrentlyEditing)
				mCurrentlyEditing = false;
			else
			{
				bool lChecked;
				// Like the size updater, this treats a missing parameter object as not moving.
				lChecked = mpControl.mpDebugBoundingBoxParameters != null && mpControl.mpDebugBoundingBoxParameters.IsMovingBoundingBox();
				if (mpCheckBox.Checked != lChecked)
					mpCheckBox.Checked = lChecked;

				// Blue marks moving mode; Transparent clears the marker.
				if (lChecked)
				{
					Color lColor = Color.Blue;
					mpMovePanel.BackColor = lColor;
				}
				else
				{
					Color lColor;
					lColor = Color.Transparent;
					mpMovePanel.BackColor = lColor;
				}
			}
		}

	}
	
	#endregion

	#region ApplyDebugBoundingBoxButton

	internal class ApplyDebugBoundingBoxButtonUpdate : ControlUpdateBase 
	{	
		private Button mpButton;
		
		//
		// Konstructoren
		//
		public ApplyDebugBoundingBoxButtonUpdate(SurfaceReconstructionHandyScanGuiControl ppControl, Button ppButton) : base(ppControl)
		{
			mpButton = ppButton;
			mpButton.Tag = this;						
		}

		//
		// Interface override
		//
		public override void SetEnabled()
		{
			// Stays false when there is no parameter object.
			bool lNewEnabled = false;

			if (mpControl.mpDebugBoundingBoxParameters != null)
			{
				// Example: use box unchecked and moving true gives false here, whatever has
				// changed; use box unchecked, not moving and parameters changed gives true.
				lNewEnabled = (mpControl.mpUseDebugBoudingBoxCheckBox.Checked || !mpControl.mpDebugBoundingBoxParameters.IsMovingBoundingBox()); 
				lNewEnabled = mpControl.mpDebugBoundingBoxParameters.IsParametersChanged() && lNewEnabled;
			}

			if (mpButton.Enabled != lNewEnabled)
				mpButton.Enabled = lNewEnabled;
		}		
	}
	#endregion
	
	#region CancelDebugBoundingBoxButton

	/// <summary>
	/// Uses the same rule as the apply button, so the two buttons are always enabled or disabled
	/// together.
	/// </summary>
	internal class CancelDebugBoundingBoxButtonUpdate : ControlUpdateBase 
	{	
		private Button mpButton;
		
		//
		// Konstructoren
		//
		public CancelDebugBoundingBoxButtonUpdate(SurfaceReconstructionHandyScanGuiControl ppControl, Button ppButton) : base(ppControl)
		{
			mpButton = ppButton;
			mpButton.Tag = this;						
		}

		//
		// Interface override
		//
		public override void SetEnabled()
		{
			bool lNewEnabled = false;

			if (mpControl.mpDebugBoundingBoxParameters != null)
			{
				lNewEnabled = (mpControl.mpUseDebugBoudingBoxCheckBox.Checked || !mpControl.mpDebugBoundingBoxParameters.IsMovingBoundingBox()); 
				lNewEnabled = mpControl.mpDebugBoundingBoxParameters.IsParametersChanged() && lNewEnabled;
			}

			if (mpButton.Enabled != lNewEnabled)
				mpButton.Enabled = lNewEnabled;
		}		
	}
	#endregion
	
	#region DebugBoundingBoxGroupBox

	/// <summary>
	/// Root of the debug box panel. Its children are updated in the order they are added here.
	/// </summary>
	internal class DebugBoundingBoxGroupBoxUpdate : ControlUpdateBase 
	{
		private GroupBox mpGroupBox;		

		//
		// Konstructoren
		//
		public DebugBoundingBoxGroupBoxUpdate(SurfaceReconstructionHandyScanGuiControl ppControl, GroupBox ppGroupBox) : base(ppControl)
		{
			mpGroupBox = ppGroupBox;
			mpGroupBox.Tag = this;						
			// The controls come from the main control's fields, and each child constructor tags
			// its own controls.
			AddChild(new DebugBoundingBoxVolumeSizeUpdate(ppControl,ppControl.mpDebugBoundingBoxSizeTextBox));
			AddChild(new DebugBoundingBoxPositionXYZTextBoxUpdate(ppControl,ppControl.mpDebugBoundingBoxPositionXTextBox,ppControl.mpDebugBoundingBoxPositionYTextBox,ppControl.mpDebugBoundingBoxPositionZTextBox));
			AddChild(new DebugBoundingBoxAngleXYZTextBoxUpdate(ppControl,ppControl.mpDebugBoundingBoxAngleXTextBox,ppControl.mpDebugBoundingBoxAngleYTextBox,ppControl.mpDebugBoundingBoxAngleZTextBox));
			AddChild(new MoveDebugBoundingBoxButtonUpdate(ppControl,ppControl.mpMoveDebugBoundingBoxButton, ppControl.mpMovePanel));
			AddChild(new ApplyDebugBoundingBoxButtonUpdate(ppControl,ppControl.mpApplyDebugBoundingBoxButton));
			AddChild(new CancelDebugBoundingBoxButtonUpdate(ppControl,ppControl.mpCancelDebugBoundingBoxButton));
		}
	}	
	#endregion
	
	#endregion  Parameters
} //End namespace
