/*
 * Keeps the photogrammetry details panel in step with the photogrammetry manager. When the manager
 * reports the details control as docked, the control is placed inside the expando; otherwise the
 * expando is emptied. Visibility combines three conditions, taken from the configuration form, the
 * photogrammetry manager and the tracker manager. The expando's expanded height follows the
 * control's height and is recomputed on layout refreshes and whenever the control resizes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
// using UILibrary; (no such library here, nothing of it is used)
using System.Drawing.Imaging;
using XPExplorerBar;
using UtilitiesGui;
using PhotogrammetryGui;
using TrackerGui;


namespace IxviMex
{
	/// <summary>
	/// Summary description for PhotogrammetryDetailsExpandoUpdate.
	/// </summary>
	class PhotogrammetryDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private DetailsPhotogrammetryControl mpControl;


		public PhotogrammetryDetailsExpandoUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando , Expando ppExpando ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			// The control is fetched once and kept; from now on, each resize calls SetLocation.
			mpControl = GetPhotogrammetryManagerGui().GetDetailsPhotogrammetryControl();
			mpControl.SizeChanged+=new EventHandler(mpControl_SizeChanged);
		}
	
		public override void SetState( )
		{
			// When the control is not docked, the else branch clears every control from the
			// expando, not only this one.
			if( GetPhotogrammetryManagerGui().GetDetailsPhotogrammetryControlState() == StatusFormState.Docked )
			{
				// Places the control 16 px in and 32 px down; SetLocation's extra 36 px covers
				// this 32 px offset.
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
			// The panel shows only if the tracker manager's user parameters tracking form is also
			// docked.
			lVisible &= GetTrackerManagerGui().GetUserParametersTrackingState() == StatusFormState.Docked;


			Expando pExpando = mpExpando; if( pExpando.Visible!=lVisible ) pExpando.Visible = lVisible;
		}

		public override void SetLocation( )
		{
			if( GetPhotogrammetryManagerGui().GetDetailsPhotogrammetryControlState() == StatusFormState.Docked )
			{
				// Example: a 200 px control gives an expanded height of 236, which is 32 px above
				// it and 4 px below. When the control is not docked, the height is left as it was.
				mpExpando.ExpandedHeight = mpControl.Height + 36;			
			}
		}

		public void mpControl_SizeChanged( object sender, EventArgs e )
		{
			SetLocation();
		}
	}

}
