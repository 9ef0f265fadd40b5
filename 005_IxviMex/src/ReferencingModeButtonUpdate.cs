/*
 * Drives the referencing-mode toolbar button and its three drop-down menu items. SetState swaps
 * the button's image, text and main-button flag to match the current referencing mode. Three child
 * updaters tick the matching menu item from the same GetReferencingMode value. SetEnabled disables
 * the button in either sensor mode. SetVisible needs probing or tracking support and a
 * reference-related display mode.
 */
using System;

using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
	class ReferencingModeButtonUpdate : ControlUpdateBase
	{
		private VxScanToolBar mpToolBar;
		private VxScanToolBarButton mpButton;
		private ValueType mpPanelWidth;
		private ValueType mpPanelHeight;

		public ReferencingModeButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight) :
			base(ppVxScanForm)
		{
			this.mpToolBar = ppToolBar;
			this.mpButton = ppButton;
			this.mpPanelWidth = ppPanelWidth;
			this.mpPanelHeight = ppPanelHeight;
			// Unlike the other buttons, this one starts enabled; SetEnabled recomputes the flag on
			// each refresh.
			this.mpButton.Enabled = true;
			this.mpButton.Visible = false;

			this.mpButton.AttachButtonImage("mpProbingReferencingModeDynamic32", this.GetImageManager());

			// Each child owns one menu item and sets its check mark from GetReferencingMode, so
			// the ticked item agrees with the button face set in SetState.
			this.AddChild(new ReferencingModeDynamicMenuUpdate(ppVxScanForm, this.mpToolBar.mpReferencingModeDynamicToolStripMenuItem));
			this.AddChild(new ReferencingModeStaticMenuUpdate(ppVxScanForm, this.mpToolBar.mpReferencingModeStaticToolStripMenuItem));
			this.AddChild(new ReferencingModeSensorMenuUpdate(ppVxScanForm, this.mpToolBar.mpReferencingModeSensorToolStripMenuItem));
		}

		public override void SetState()
		{
			if (this.mpButton.VxScanButtonShowText != this.GetShowToolBarTextLabel())
				this.mpButton.VxScanButtonShowText = this.GetShowToolBarTextLabel();

			// Sensor and SensorDynamic share one face. A mode outside the listed cases leaves the
			// image and text from the previous call unchanged.
			switch (this.GetReferencingMode())
			{
				case ReferencingMode.Mode.Sensor:
				case ReferencingMode.Mode.SensorDynamic:
					this.mpButton.AttachButtonImage("mpReferencingMachine32", this.GetImageManager());
					this.mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.ReferencingModeSensor);
					// The main-button flag is true for the sensor and Static faces and false for
					// Dynamic.
					this.mpButton.VxScanButtonEnabledMainButton = true;
					break;
				case ReferencingMode.Mode.Static:
					this.mpButton.AttachButtonImage("mpProbingReferencingModeStatic32", this.GetImageManager());
					this.mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.ReferencingModeStatic);
					this.mpButton.VxScanButtonEnabledMainButton = true;
					break;
				case ReferencingMode.Mode.Dynamic:
					this.mpButton.AttachButtonImage("mpProbingReferencingModeDynamic32", this.GetImageManager());
					this.mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.ReferencingModeDynamic);
					this.mpButton.VxScanButtonEnabledMainButton = false;
					break;
			}
		}

		public override void SetEnabled()
		{
			// The base condition holds when the GUI state is Stopped.
			bool lbEnable = this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

			lbEnable = this.GetConfigurationGuiForm().IsScanValid() & lbEnable;
			// Either sensor mode disables the button. For example, Stopped with a valid scan in
			// Static gives true; the same in SensorDynamic gives false, although the face still
			// shows the sensor image.
			lbEnable = lbEnable & (this.GetReferencingMode() != ReferencingMode.Mode.Sensor);
			lbEnable = lbEnable & (this.GetReferencingMode() != ReferencingMode.Mode.SensorDynamic);

			if (this.mpButton.Enabled != lbEnable)
				this.mpButton.Enabled = lbEnable;
		}

		public override void SetVisible()
		{
			// The button is visible when probing or tracking is supported and the display mode is
			// Full, EditReference or EditReferenceWithParameters.
			bool lbVisible = this.GetConfigurationGuiForm().IsProbingSupported();
			lbVisible = this.GetConfigurationGuiForm().IsTrackingSupported() | lbVisible;
			lbVisible = lbVisible & (this.GetDisplayMode() == DisplayMode.Full ||
				this.GetDisplayMode() == DisplayMode.EditReference ||
				this.GetDisplayMode() == DisplayMode.EditReferenceWithParameters);

			if (this.mpButton.Visible != lbVisible)
				this.mpButton.Visible = lbVisible;
		}
	}
}
