using System.Windows.Forms;
using UtilitiesGui;
using PhotoDisplay;

namespace TrackerGui
{
	public partial class TrackerViewImagesForm
	{
		/// <summary>
		/// The form shows nothing until a c-track manager is attached and ShowForm runs.
		/// </summary>
		unsafe public TrackerViewImagesForm(TrackerManagerGui ppTrackerManagerGui)
		{
			mpTrackerManagerGui = ppTrackerManagerGui;
			mpCTrackManager = null;
			mUpdateRequested = false;
			mRefreshRequested = false;
			mImages = new CImage*[2];
			try
			{
				InitializeComponent();

				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
				System.Drawing.Icon lpIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (lpIcon == null)
				{
					ShowIcon = false;
				}
				else
				{
					Icon = lpIcon;
					ShowIcon = true;
				}

				mpBrightnessTrackBarControl.VxTrackBarControl_ValueChanged += new VxTrackBarControl.VxTrackBarControl_ValueChangedDelegate(mpBrightnessTrackBarControl_VxTrackBarControl_ValueChanged);
				mpContrastTrackBarControl.VxTrackBarControl_ValueChanged += new VxTrackBarControl.VxTrackBarControl_ValueChangedDelegate(mpContrastTrackBarControl_VxTrackBarControl_ValueChanged);

				mpFormUpdate = new TrackerViewImagesFormUpdate(this);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Shows the latest image of each camera. Safe to call from any thread; calls from another
		/// thread are queued, one at a time.
		/// </summary>
		unsafe public void RefreshImages()
		{
			if (this.InvokeRequired)
			{
				if (mRefreshRequested == false)
				{
					mRefreshRequested = true;
					BeginInvoke(new MethodInvoker(RefreshImages));
				}
				return;
			}

			mRefreshRequested = false;
			if (mpCTrackManager != null)
			{
				PhotoDisplayControl[] lpDisplays = { mpCamera0PhotoDisplay, mpCamera1PhotoDisplay };
				for (int lCamera = 0; lCamera < mImages.Length; lCamera++)
				{
					mImages[lCamera] = CTrackManagerFunctions.GetImage(mpCTrackManager, lCamera);
					if (mImages[lCamera] != null)
					{
						lpDisplays[lCamera].DisplayImage(mImages[lCamera]->mpPixels, mImages[lCamera]->mWidth, mImages[lCamera]->mHeight, "Camera " + lCamera.ToString());
					}
				}
			}
		}

		/// <summary>
		/// The images belong to the c-track manager; only the designer components are released.
		/// </summary>
		private void ReleaseResources()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
