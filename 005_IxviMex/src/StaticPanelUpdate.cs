/*
 * Controls the panel holding the session, scan, probing, tracking and photogrammetry buttons. The
 * constructor pins the panel's position and creates one child updater per button. Every child
 * receives the same width and height objects. SetVisible shows the panel in four display modes,
 * and the children then handle each button's own state, enabled flag and visibility.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using ConfigurationGui;

namespace IxviMex
{
	class StaticPanelUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;

		Panel mpPanel;
		ValueType mpToolBarWidth;
		ValueType mpToolBarHeight;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public StaticPanelUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, Panel ppPanel, ValueType ppToolBarWidth, ValueType ppToolBarHeight) : base(ppVxScanForm)
		{
			this.mpToolBar = ppToolBar;

			this.mpPanel = ppPanel;
			this.mpToolBarWidth = ppToolBarWidth;
			this.mpToolBarHeight = ppToolBarHeight;
			this.mpPanel.Visible = true;
			this.mpPanel.Enabled = true;

			// The panel is fixed at x 0, y 4 inside its toolbar.
			mpPanel.Location = new Point(0, 4);
			// Assigning an Int32 to a ValueType field boxes it, so every child below receives a
			// reference to the same boxed zero.
			mpPanelWidth = (Int32) 0;
			mpPanelHeight = (Int32) 0;

			// The ten children cover the session buttons, the reset button, the separator and the
			// five process buttons.
			this.AddChild(new NewSessionButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpNewSessionButton, mpPanelWidth, mpPanelHeight));
			this.AddChild(new OpenSessionButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpOpenSessionButton, mpPanelWidth, mpPanelHeight));
			this.AddChild(new SaveSessionButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSaveSessionButton, mpPanelWidth, mpPanelHeight));
			this.AddChild(new ResetScanButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpResetProjectButton, mpPanelWidth, mpPanelHeight));
			this.AddChild(new StaticPanelSeparator1ButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpStaticPanelSeparator1, mpPanelWidth, mpPanelHeight));
			this.AddChild(new ScanningButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpScanButton, mpPanelWidth, mpPanelHeight));
			this.AddChild(new ProbingButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpProbingButton, mpPanelWidth, mpPanelHeight));
			this.AddChild(new TrackingButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpTrackingButton, mpPanelWidth, mpPanelHeight));
			this.AddChild(new AiconButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpAiconButton, mpPanelWidth, mpPanelHeight));
			this.AddChild(new PhotogrammetryButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpPhotogrammetryButton, mpPanelWidth, mpPanelHeight));
		}

		public override void SetVisible()
		{
			// The panel shows in Full, Simple, ScanWithParameters and Photogrammetry modes. In
			// Photogrammetry mode, the scanning, probing, tracking, Aicon and photogrammetry
			// updaters shown here each hide their own button.
			bool lbVisible = this.GetDisplayMode() == DisplayMode.Full ||
				this.GetDisplayMode() == DisplayMode.Simple ||
				this.GetDisplayMode() == DisplayMode.ScanWithParameters ||
                this.GetDisplayMode() == DisplayMode.Photogrammetry;

			if (this.mpPanel.Visible != lbVisible)
				this.mpPanel.Visible = lbVisible;
		}
	}
}
