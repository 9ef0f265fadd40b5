/*
 * Mirrors the tracker's image view mode into two kinds of control. The mode is read each time
 * through an unmanaged pointer to the track manager held by the images form. A combo box selects
 * the entry for one of three modes, and both camera photo displays show gray levels only in plain
 * black-and-white mode.
 */
using System.Resources;
using System.Windows.Forms;
using PhotoDisplay;

namespace TrackerGui
{
	internal class TrackerViewImagesUpdateBase : ControlUpdateBase
	{

		public TrackerViewImagesUpdateBase(TrackerManagerGui ppTrackerGui
			, TrackerViewImagesForm ppViewImageForm) : base(ppTrackerGui)
		{
			mpCTrackManagerForm = ppViewImageForm;
		}

		//members
		internal TrackerViewImagesForm mpCTrackManagerForm;
	}

	internal partial class ViewComboBoxUpdate : TrackerViewImagesUpdateBase
	{
		/// <summary>
		/// A pending edit flag makes this call clear it and skip one refresh, which leaves the
		/// user's pick in place. Otherwise the updating flag brackets the write, and a mode outside
		/// the three cases keeps the current selection.
		/// </summary>
		public override unsafe void SetState()
		{
			if (mCurrentlyEditing == true) {

				//reset editing flag
				mCurrentlyEditing = false;

			} else {

				//set updating flag
				mCurrentlyUpdating = true;

				CTrackManager.ViewImageMode.Mode lImageMode = mpCTrackManagerForm.mpCTrackManager->GetViewImageMode();

				switch (lImageMode)
				{
					case CTrackManager.ViewImageMode.Mode.BW_MODE:
						mpComboBox.SelectedIndex = 0;
						break;

					case CTrackManager.ViewImageMode.Mode.BW_MODE_HIGHLIGHTED:
						mpComboBox.SelectedIndex = 1;
						break;

					case CTrackManager.ViewImageMode.Mode.RAINBOW_MODE:
						mpComboBox.SelectedIndex = 2;
						break;

				}

				//reset updating flag
				mCurrentlyUpdating = false;

			}
		}

		//members
		private System.Windows.Forms.ComboBox mpComboBox;
	}

	internal partial class CameraPhotoDisplayControlUpdate : TrackerViewImagesUpdateBase
	{
		public override unsafe void SetState()
		{
			mpCamera0PhotoDisplay.ShowGrayLevel = (mpCTrackManagerForm.mpCTrackManager->GetViewImageMode() == CTrackManager.ViewImageMode.Mode.BW_MODE);
			mpCamera1PhotoDisplay.ShowGrayLevel = (mpCTrackManagerForm.mpCTrackManager->GetViewImageMode() == CTrackManager.ViewImageMode.Mode.BW_MODE);
		}

		//members
		private PhotoDisplayControl mpCamera0PhotoDisplay;
		private PhotoDisplayControl mpCamera1PhotoDisplay;

	}
}
