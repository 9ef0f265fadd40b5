/*
 * Binds each row of the tracking parameters panel to the parameter set behind it. Each updater
 * shows and fills its own widgets in its constructor. It then answers SetEnabled, SetState or
 * SetVisible by reading the parameters and the tracker's reported support. Combo box indices stand
 * for enum values in a fixed order. The editing flag set by the control's handlers makes the next
 * SetState skip one refresh, so a value just picked is not written back over.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using XPExplorerBar;
using System.Reflection;
using System.Resources;

namespace TrackerGui
{
	/// <summary>
	/// Shared base holding the parameters control, whose mpParameters every updater reads. It also
	/// holds a resource manager over the TrackerGui.StringTable resources of the running assembly,
	/// used to fetch labels and list entries by key.
	/// </summary>
	internal class TrackingParametersControlUpdateBase : ControlUpdateBase
	{
		public TrackingParametersControlUpdateBase(UserParametersTrackingControl ppControl
			, TrackerManagerGui ppTrackerGui) : base(ppTrackerGui)
		{
			//store members
			mpControl = ppControl;

            mpResourceManager = new ResourceManager("TrackerGui.StringTable", Assembly.GetExecutingAssembly());
		}

		protected UserParametersTrackingControl mpControl;
		protected ResourceManager mpResourceManager;
	}

	//UpdateTriggerComboBox
	internal class TrackingParametersTriggerUpdate : TrackingParametersControlUpdateBase
	{
		/// <summary>
		/// Shows the trigger label and combo and stores this updater in the combo's Tag. It then
		/// fills a drop-down-only list with master at index 0 and slave at index 1. The control's
		/// handler casts the index straight to TriggerType.Type, so this order has to follow that
		/// enum.
		/// </summary>
		public TrackingParametersTriggerUpdate(UserParametersTrackingControl ppControl
			, TrackerManagerGui ppTrackerGui, Label ppLabelLeft, ComboBox ppComboBox
			, System.ValueType ppExpandoHeight) : base(ppControl, ppTrackerGui)
		{
			//store members
			mpExpandoHeight = ppExpandoHeight;
			mpLabelLeft = ppLabelLeft;
			mpComboBox = ppComboBox;

			//store updater in control
			mpComboBox.Tag = this;

			// make visible
			mpLabelLeft.Visible = true;
			mpComboBox.Visible = true;
			mpComboBox.Enabled = true;

			//set item type drop down list and populate it
			mpComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			mpComboBox.Items.Clear();
			mpComboBox.Items.Add(mpResourceManager.GetString("TrackingParametersTriggerMaster"));
			mpComboBox.Items.Add(mpResourceManager.GetString("TrackingParametersTriggerSlave"));
		}

		/// <summary>
		/// The combo is enabled only when the tracker reports trigger-in support, and the property
		/// is written only when it differs.
		/// </summary>
		public override void SetEnabled()
		{
			bool lCanBeEnabled = this.mpTrackerManagerGui.IsTrigInSupported();

			// set enabled
			if (mpComboBox.Enabled != lCanBeEnabled)
			{
				mpComboBox.Enabled = lCanBeEnabled;
			}
		}

		/// <summary>
		/// Maps the stored trigger type to its index; a type other than master or slave leaves the
		/// selection unchanged.
		/// </summary>
		public override void SetState()
		{
			if (mCurrentlyEditing == true)
			{

				//reset editing flag
				mCurrentlyEditing = false;

			}
			else
			{
				TriggerType.Type lTrigger = this.mpControl.mpParameters.GetTriggerType();
				switch (lTrigger)
				{
					case TriggerType.Type.MASTER:
						mpComboBox.SelectedIndex = 0;
						break;

					case TriggerType.Type.SLAVE:
						mpComboBox.SelectedIndex = 1;
						break;

				}

			}

		}

		//members
		private System.ValueType mpExpandoHeight;
		private Label mpLabelLeft;
		private ComboBox mpComboBox;
	}

    //UpdateTriggerPolarityComboBox
    internal class TrackingParametersTriggerPolarityUpdate : TrackingParametersControlUpdateBase
    {
        /// <summary>
        /// Same setup as the trigger row, with high at index 0 and low at index 1, matching the
        /// cast to TriggerPolarityType.Type in the control's handler.
        /// </summary>
        public TrackingParametersTriggerPolarityUpdate(UserParametersTrackingControl ppControl
    , TrackerManagerGui ppTrackerGui, Label ppLabelLeft, ComboBox ppComboBox
    , System.ValueType ppExpandoHeight)
            : base(ppControl, ppTrackerGui)
        {
            //store members
            mpExpandoHeight = ppExpandoHeight;
            mpLabelLeft = ppLabelLeft;
            mpComboBox = ppComboBox;

            //store updater in control
            mpComboBox.Tag = this;

            // make visible
            mpLabelLeft.Visible = true;
            mpComboBox.Visible = true;
            mpComboBox.Enabled = true;

            //set item type drop down list and populate it
            mpComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            mpComboBox.Items.Clear();
            mpComboBox.Items.Add(mpResourceManager.GetString("TrackingParametersPolarityHigh"));
            mpComboBox.Items.Add(mpResourceManager.GetString("TrackingParametersPolarityLow"));
        }

        /// <summary>
        /// Enabled only when the tracker reports polarity support.
        /// </summary>
        public override void SetEnabled()
        {
            bool lCanBeEnabled = this.mpTrackerManagerGui.IsPolaritySupported();

            // set enabled
            if (mpComboBox.Enabled != lCanBeEnabled)
            {
                mpComboBox.Enabled = lCanBeEnabled;
            }
        }

        public override void SetState()
        {
            if (mCurrentlyEditing == true)
            {

                //reset editing flag
                mCurrentlyEditing = false;

            }
            else
            {
                //set input for combo box
                updateInput();

            }
        }

        /// <summary>
        /// Index 0 is set first, so a polarity other than high or low shows as high rather than
        /// keeping an older selection.
        /// </summary>
        private void updateInput()
        {
            mpComboBox.SelectedIndex = 0;
            //update combo box
            TriggerPolarityType.Type lTriggerPolarity = this.mpControl.mpParameters.GetTriggerPolarityType();
            switch (lTriggerPolarity)
            {
                case TriggerPolarityType.Type.HIGH:
                    mpComboBox.SelectedIndex = 0;
                    break;

                case TriggerPolarityType.Type.LOW:
                    mpComboBox.SelectedIndex = 1;
                    break;
            }
        }

        //members
        private System.ValueType mpExpandoHeight;
        private Label mpLabelLeft;
        private ComboBox mpComboBox;
    }

    //UpdateTriggerNotSupportedLabel
    internal class TrackingParametersTriggerNotSupportedUpdate : TrackingParametersControlUpdateBase
    {
        /// <summary>
        /// Draws the system warning icon, scaled into a bitmap the size of the picture box, then
        /// grows the label to fit its wrapped text.
        /// </summary>
        public TrackingParametersTriggerNotSupportedUpdate(UserParametersTrackingControl ppControl
            , TrackerManagerGui ppTrackerGui, Label ppLabel, PictureBox ppPictureBox
            , System.ValueType ppExpandoHeight)
            : base(ppControl, ppTrackerGui)
        {
            //store members
            mpExpandoHeight = ppExpandoHeight;
            mpLabel = ppLabel;
            mpPictureBox = ppPictureBox;

            mpLabel.Visible = true;
            mpPictureBox.Visible = true;

            Bitmap lBitmap = new Bitmap(mpPictureBox.Width, mpPictureBox.Height);

            Graphics lGraph = Graphics.FromImage(lBitmap);

            Rectangle lRect = new Rectangle(0, 0, mpPictureBox.Width, mpPictureBox.Height);

            //resource
            lGraph.DrawIcon(System.Drawing.SystemIcons.Warning, lRect);

            mpPictureBox.Image = lBitmap;

            //calculate lines
            SizeF lTextSize = UtilitiesGui.Utilities.MeasureString(mpLabel.Text, mpLabel.Font);
            double lValue = lTextSize.Width;
            // Line count is measured width over label width, rounded up. For text 250 wide in a
            // 100-wide label this gives 3 lines, and with a line height of 15 the label becomes 3
            // × 15 + 6 = 51 pixels tall.
            int lCount = (int)Math.Ceiling(lValue / (float)mpLabel.Width);
            mpLabel.Height = (int)(lTextSize.Height * (float)(lCount) + 6);
        }

        /// <summary>
        /// The warning shows only when the current trigger type supports sampling, the tracker has
        /// no sampled trigger-out, and the sampling factor is not zero. For example, master mode
        /// with sampling on master supported, no sampled trigger-out and factor -3 shows it, while
        /// factor 0 hides it, as does a trigger type outside the two cases.
        /// </summary>
        public override void SetVisible()
        {
            bool lVisible = false;
            switch (this.mpControl.mpParameters.GetTriggerType())
            {
                case TriggerType.Type.MASTER:
                    lVisible = this.mpTrackerManagerGui.IsSamplingOnMasterSupported();
                    break;

                case TriggerType.Type.SLAVE:
                    lVisible = this.mpTrackerManagerGui.IsSamplingOnSlaveSupported();
                    break;
            }

            lVisible = lVisible && !this.mpTrackerManagerGui.IsSampledTrigOutSupported()
                && this.mpControl.mpParameters.GetSamplingFactor() != 0;

            // set visible
            if (mpLabel.Visible != lVisible)
            {
                mpLabel.Visible = lVisible;
            }
            if (mpPictureBox.Visible != lVisible)
            {
                mpPictureBox.Visible = lVisible;
            }
        }

        //members
        private System.ValueType mpExpandoHeight;
        private Label mpLabel;
        private PictureBox mpPictureBox;
    }

    //UpdateAcquisitionRate
    internal class TrackingParametersAcquisitionRateUpdate :
		TrackingParametersControlUpdateBase
	{
		/// <summary>
		/// Shows the rate label, text box and unit label, taking the label text and the Hz unit
		/// from the string table, and stores this updater in the text box's Tag.
		/// </summary>
		public TrackingParametersAcquisitionRateUpdate(UserParametersTrackingControl ppControl
			, TrackerManagerGui ppTrackerGui, Label ppLabelLeft, TextBox ppTextBox
			, Label ppUnitLabel, System.ValueType ppExpandoHeight) : base(ppControl, ppTrackerGui)
		{
			//store members
			mpExpandoHeight = ppExpandoHeight;
			mpLabelLeft = ppLabelLeft;
			mpTextBox = ppTextBox;
			mpUnitLabel = ppUnitLabel;

			//store updater in control
			mpTextBox.Tag = this;

			// make visible
			mpLabelLeft.Visible = true;
			mpTextBox.Visible = true;
			mpUnitLabel.Visible = true;
			mpTextBox.Enabled = true;

			//set label
			mpLabelLeft.Text = mpResourceManager.GetString("TrackingParametersAcquisitionRate") + ":";
			mpUnitLabel.Text = mpResourceManager.GetString("TrackingParametersHz");

		}

		/// <summary>
		/// The rate applies only to the master trigger, so the label, box and unit are all disabled
		/// in slave mode.
		/// </summary>
		public override void SetEnabled()
		{
			bool lEnabled = this.mpControl.mpParameters.GetTriggerType() == TriggerType.Type.MASTER;

			// set enabled
			if (mpLabelLeft.Enabled != lEnabled)
			{
				mpLabelLeft.Enabled = lEnabled;
			}
			if (mpTextBox.Enabled != lEnabled)
			{
				mpTextBox.Enabled = lEnabled;
			}
			if (mpUnitLabel.Enabled != lEnabled)
			{
				mpUnitLabel.Enabled = lEnabled;
			}
		}

		/// <summary>
		/// In master mode the rate is written with two decimals, so 59.5 shows as 59.50. In slave
		/// mode the box shows the not-applicable string instead of a number.
		/// </summary>
		public override void SetState()
		{
			if (mCurrentlyEditing == true)
			{

				//reset editing flag
				mCurrentlyEditing = false;

			}
			else
			{
				TriggerType.Type lType = this.mpControl.mpParameters.GetTriggerType();
				switch (lType)
				{
					case TriggerType.Type.MASTER:

						//set input for text box
						double lAcqRateMillimeter =
							this.mpControl.mpParameters.GetAcquisitionRate();

						mpTextBox.Text = lAcqRateMillimeter.ToString("0.00");

						break;

					case TriggerType.Type.SLAVE:

						//set input for text box
						mpTextBox.Text = mpResourceManager.GetString("TrackingParametersNA");

						break;

				}
			}

		}

		//members
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		private Label mpLabelLeft;
		private TextBox mpTextBox;
		private Label mpUnitLabel;
	}

}
