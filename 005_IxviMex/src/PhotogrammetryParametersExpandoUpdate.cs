/*
 * Keeps the photogrammetry user parameters panel in step with the photogrammetry manager. If the
 * manager reports the parameters control as docked, the control is added to the expando at a fixed
 * position; otherwise the expando's controls are cleared. The expando shows only when
 * photogrammetry is supported, photogrammetry has started, and the tracker's user parameters form
 * is docked. The expanded height tracks the control's height both on refresh and on each
 * SizeChanged event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
// using UILibrary; (no such library here, nothing of it is used)
using System.Drawing.Imaging;
using XPExplorerBar;
using PhotoDisplay;
using ConfigurationGui;
using TrackingGui;
using System.Windows;
using TrackerGui;
using UtilitiesGui;
using PhotogrammetryGui;

namespace IxviMex
{
	/// <summary>
	/// Summary description for PhotogrammetryParametersExpandoUpdate.
	/// </summary>
	class PhotogrammetryParametersExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private UserParametersPhotogrammetryControl mpControl;


		public PhotogrammetryParametersExpandoUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando , Expando ppExpando ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			// Fetched once; the SizeChanged subscription makes every later resize of the control
			// recompute the expanded height.
			mpControl = GetPhotogrammetryManagerGui().GetUserParametersControl();
			mpControl.SizeChanged+=new EventHandler(mpControl_SizeChanged);
		}
	
		public override void SetState( )
		{
			// In the non-docked branch, Clear removes every child of the expando, so the control
			// is detached until it is docked again.
			if( GetPhotogrammetryManagerGui().GetUserParametersControlState() == StatusFormState.Docked )
			{
				mpControl.Location = new Point(16,32);
				mpExpando.Controls.Add(mpControl);
			}
			else
				mpExpando.Controls.Clear();
		}
		
		public override void SetVisible( )
		{
			bool lVisible = GetConfigurationGuiForm().IsPhotogrammetrySupported();
			lVisible &= GetPhotogrammetryManagerGui().IsPhotogrammetryStarted();
			lVisible &= GetTrackerManagerGui().GetUserParametersTrackingState() == StatusFormState.Docked;

			Expando pExpando = mpExpando; if( pExpando.Visible!=lVisible ) pExpando.Visible = lVisible;
		}

		public override void SetLocation( )
		{
			if( GetPhotogrammetryManagerGui().GetUserParametersControlState() == StatusFormState.Docked )
			{
				// Example: a 150 px control gives an expanded height of 186, which is the 32 px
				// top offset plus 4 px of margin. This runs only while the control is docked.
				mpExpando.ExpandedHeight = mpControl.Height + 36;			
			}
		}

		public void mpControl_SizeChanged( object sender, EventArgs e )
		{
			SetLocation();
		}
	}

}
