using PhotoDisplay;

namespace TrackerGui
{
	/// <summary>
	/// Root updater of the tracker images window: the view mode box, the two camera displays and
	/// the properties pane.
	/// </summary>
	internal class TrackerViewImagesFormUpdate : TrackerViewImagesUpdateBase
	{
		public TrackerViewImagesFormUpdate(TrackerViewImagesForm ppForm) : base(ppForm.mpTrackerManagerGui, ppForm)
		{
			AddChild(new ViewComboBoxUpdate(mpTrackerManagerGui, ppForm, ppForm.mpViewComboBox));
			AddChild(new CameraPhotoDisplayControlUpdate(mpTrackerManagerGui, ppForm, ppForm.mpCamera0PhotoDisplay, ppForm.mpCamera1PhotoDisplay));
			AddChild(new PropertiesExpandoUpdate(mpTrackerManagerGui, ppForm, ppForm.mpPropertiesExpando));
		}
	}

	internal partial class ViewComboBoxUpdate
	{
		public ViewComboBoxUpdate(TrackerManagerGui ppTrackerGui, TrackerViewImagesForm ppForm, System.Windows.Forms.ComboBox ppComboBox)
			: base(ppTrackerGui, ppForm)
		{
			mpComboBox = ppComboBox;
			// The box's change handler finds this updater through the Tag.
			mpComboBox.Tag = this;
		}
	}

	internal partial class CameraPhotoDisplayControlUpdate
	{
		public CameraPhotoDisplayControlUpdate(TrackerManagerGui ppTrackerGui, TrackerViewImagesForm ppForm, PhotoDisplayControl ppCamera0PhotoDisplay, PhotoDisplayControl ppCamera1PhotoDisplay)
			: base(ppTrackerGui, ppForm)
		{
			mpCamera0PhotoDisplay = ppCamera0PhotoDisplay;
			mpCamera1PhotoDisplay = ppCamera1PhotoDisplay;
		}
	}
}
