/*
 * Hosts the tracker manager's user parameters tracking control inside an expando while that
 * control is Docked. The constructor fetches the control once and subscribes to its SizeChanged
 * event. SetState adds the control to the expando at (16, 32) when docked, and otherwise clears
 * every control from the expando. SetVisible requires a TrackingSequence display, tracking
 * support, a valid scan and the docked state. SetLocation sizes the expando to the control height
 * plus 36, and the size handler calls it again whenever the control resizes.
 */
using System;
using System.Drawing;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
using UtilitiesGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using XPExplorerBar;

namespace IxviMex
{
	internal class TrackingTrackingParametersExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private UserParametersTrackingControl mpUserParametersControl;
		
		public TrackingTrackingParametersExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;

			mpUserParametersControl = this.GetTrackerManagerGui().GetUserParametersTrackingControl();
			// Each size change of the control runs SetLocation again, so the expando height
			// follows the control.
			this.mpUserParametersControl.SizeChanged += new EventHandler(this.mpUserParametersControl_SizeChanged);
		}

		public override void SetState()
		{
			// Display UserParametersTrackingControl when user is in tracking results parameters state
			if (this.GetTrackerManagerGui().GetUserParametersTrackingState() == StatusFormState.Docked)
			{
				// The control is placed 16 pixels from the left and 32 pixels from the top of the
				// expando.
				Point lLocation = new Point(16,32);
				mpUserParametersControl.Location = lLocation;
				mpExpando.Controls.Add(mpUserParametersControl);
			}
			// Hide UserParametersTrackingControl
			else
			{
				// Clear removes every control in the expando, not only the tracking control.
				mpExpando.Controls.Clear();
			}
		}

		/// <summary>
		/// SetVisible()
		/// </summary>
		public override void SetVisible()
		{
			bool lVisible;
			bool displayDetailedResultsCalculating = (this.GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequence);
			lVisible = this.GetConfigurationGuiForm().IsTrackingSupported() & (displayDetailedResultsCalculating);
			lVisible = this.GetConfigurationGuiForm().IsScanValid() & lVisible;
			// For example, a TrackingSequence display with a valid scan and tracking supported
			// still stays hidden until the control is Docked.
			lVisible = lVisible & (this.GetTrackerManagerGui().GetUserParametersTrackingState() == StatusFormState.Docked);
			
			if (this.mpExpando.Visible != lVisible)
			{
				this.mpExpando.Visible = lVisible;
			}
		}
		public override void SetLocation()
		{
			if (this.GetTrackerManagerGui().GetUserParametersTrackingState() == StatusFormState.Docked)
			{
				// 36 is added to the control height, so a 200 pixel control gives an
				// ExpandedHeight of 236. When the control is not docked the height is left
				// unchanged.
				mpExpando.ExpandedHeight = mpUserParametersControl.Height + 36;
			}
		}
		public void mpUserParametersControl_SizeChanged(object sender, EventArgs e)
		{
			// This runs on every size change. Changes while the control is not docked have no
			// effect, because SetLocation checks the docked state first.
			SetLocation();
		}
	}
}
