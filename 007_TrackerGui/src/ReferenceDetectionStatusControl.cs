/*
 * Shows a status image for reference detection, picked from the tracker status and referencing
 * mode, with optional labels for calibration volume, target counts and project name. UpdateData
 * stores new values in a shared ControlInfo under a mutex and redraws only when something changed.
 * UpdateControl moves itself onto the UI thread, copies that record under the same mutex, loads
 * the matching bitmap and fills the labels. SetControlState switches between a floating layout
 * with a project name row and a docked layout without it, which also changes the reported aspect
 * ratio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Data;
using UtilitiesGui;
using System.Windows.Forms;

namespace TrackerGui
{
    public class ReferenceDetectionStatusControl : VxGenericToolControl
    {
        /// <summary>
        /// Last values given to UpdateData; UpdateControl works on a copy so the lock is not held
        /// while drawing.
        /// </summary>
        private class ControlInfo
        {
            public bool mWithText;
            public ReferencingMode.Mode mMode;
            public CTrackManager.ReferenceDetectionStatus.Status mStatus;
            public double mVolume;
            public string mpName;
            public int mTargetsCount;
            public int mObservedTargetsCount;
        }

        private System.Resources.ResourceManager mpStringManager;
        private System.Resources.ResourceManager mpImageManager;

        /// <summary>
        /// Guards mControlInfo between the caller of UpdateData and the UI thread running
        /// UpdateControl; a Mutex can be reacquired by the thread that owns it, which UpdateData
        /// relies on when it calls UpdateControl on the UI thread while holding it.
        /// </summary>
        private System.Threading.Mutex mpImageMutex;
        private System.Drawing.Bitmap mBitmap;

        private UtilitiesGui.StatusFormState mState;

        private readonly ControlInfo mControlInfo;

        /// <summary>
        /// Width divided by height, reported through GetAspectRatio and replaced by
        /// SetControlState.
        /// </summary>
        internal float mAspectRatio;

        public ReferenceDetectionStatusControl(TrackerManagerGui ppTrackerManagerGui)
        {
            mpStringManager = ppTrackerManagerGui.GetStringManager();
            mpImageManager = ppTrackerManagerGui.GetImageManager();

            mpImageMutex = new System.Threading.Mutex();

            mState = StatusFormState.Docked;

            mControlInfo = new ControlInfo();

            // If any step below throws, the finally block disposes the partly built control before
            // the exception leaves the constructor.
            bool lInitializeCompleted = false;
            try
            {
                LocalizationManager.Instance().AttachRegistryLanguage();

                InitializeComponent();

                // With the designer size of 306 by 209 this gives about 1.4641148, the same ratio
                // SetControlState uses for the floating layout.
                double lWidth = (float)Width;
                mAspectRatio = (float)(lWidth / (float)Height);

                // Runs once with the default ControlInfo values, before any UpdateData call.
                UpdateControl();

                lInitializeCompleted = true;
            }
            finally
            {
                if (!lInitializeCompleted)
                {
                    base.Dispose(true);
                }
            }
        }

        public override Icon GetControlIcon()
        {
            // May be null, in which case no icon is given.
            Icon lpIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
            if (lpIcon == null)
            {
                return null;
            }

            return lpIcon;
        }

        public override string GetControlTitle()
        {
            // Software name followed by the localized suffix from the string resources.
            return GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("ReferenceDetectionStatusTitle");
        }

        public override bool IsTopMost()
        {
            return true;
        }

        public override float GetAspectRatio()
        {
            return mAspectRatio;
        }

        /// <summary>
        /// Floating gives the status area 73% of the height and the project name row 27%, aspect
        /// 1.4641148 (306/209, the whole control's designer size). Any other state collapses the
        /// name row to 0 pixels and uses 2.0547945, which is 300/146, the status panel's designer
        /// size. Hidden also takes the docked layout and makes UpdateControl skip all work. Label
        /// fonts are refitted because the rows change size.
        /// </summary>
        public void SetControlState(UtilitiesGui.StatusFormState pState)
        {
            mState = pState;
            if (pState == UtilitiesGui.StatusFormState.Floating)
            {
                mpMainTableLayoutPanel.RowStyles[0] = new RowStyle(SizeType.Percent, 73);
                mpMainTableLayoutPanel.RowStyles[1] = new RowStyle(SizeType.Percent, 27);
                mAspectRatio = 1.4641148f;
            }
            else
            {
                mpMainTableLayoutPanel.RowStyles[0] = new RowStyle(SizeType.Percent, 100);
                mpMainTableLayoutPanel.RowStyles[1] = new RowStyle(SizeType.Absolute, 0);
                mAspectRatio = 2.0547945f;
            }

            UpdateVolumeLabelFont();
            UpdateDetectionLabelFont();
            UpdateProjectNameLabelFont();
        }

        public void UpdateData(ReferencingMode.Mode pMode, CTrackManager.ReferenceDetectionStatus.Status pStatus,
                               double pCalibrationVolume, string ppName,
                               int pObservedTargetsCount, int pTargetsCount, bool pWithText)
        {
            // Held for the whole compare-and-copy so UpdateControl never reads a half-written
            // record.
            mpImageMutex.WaitOne();

            bool lDataChanged = false;

            // Text is suppressed on narrow controls: a width of 100 or less, e.g. 90, forces
            // pWithText to false before the comparison.
            pWithText = pWithText && Width > 100;

            // Check data change
            lDataChanged |= mControlInfo.mMode != pMode;
            // Every field is compared, so a change in any single one, even only the text flag,
            // triggers a redraw.
            lDataChanged |= mControlInfo.mStatus != pStatus;
            lDataChanged |= mControlInfo.mWithText != pWithText;
            lDataChanged |= mControlInfo.mVolume != pCalibrationVolume;
            lDataChanged |= mControlInfo.mTargetsCount != pTargetsCount;
            lDataChanged |= mControlInfo.mObservedTargetsCount != pObservedTargetsCount;
            // The static string.Equals treats two nulls as equal and null versus any text as a
            // change.
            lDataChanged |= string.Equals(mControlInfo.mpName, ppName) == false;

            // Update local data if necessary 
            if (lDataChanged)
            {
                mControlInfo.mMode = pMode;
                mControlInfo.mStatus = pStatus;
                mControlInfo.mWithText = pWithText;
                mControlInfo.mVolume = pCalibrationVolume;
                mControlInfo.mTargetsCount = pTargetsCount;
                mControlInfo.mObservedTargetsCount = pObservedTargetsCount;
                mControlInfo.mpName = ppName;

                // On the UI thread this redraws at once under the still-held mutex; from another
                // thread it only queues the redraw, which takes the mutex itself later.
                UpdateControl();
            }

            mpImageMutex.ReleaseMutex();
        }

        public override void UpdateControl()
        {
            // While Hidden nothing is drawn and changes stay only in mControlInfo until a later
            // call.
            if (mState != StatusFormState.Hidden)
            {
                if (this.InvokeRequired)
                {
                    // BeginInvoke queues this same method on the control's UI thread and returns
                    // without waiting.
                    this.BeginInvoke(new MethodInvoker(UpdateControl));
                }
                else
                {
                    // Copy under the lock, then release it so loading the bitmap and setting
                    // labels do not block UpdateData.
                    mpImageMutex.WaitOne();

                    ControlInfo lData = new ControlInfo();
                    lData.mMode = mControlInfo.mMode;
                    lData.mStatus = mControlInfo.mStatus;
                    lData.mWithText = mControlInfo.mWithText;
                    lData.mVolume = mControlInfo.mVolume;
                    lData.mTargetsCount = mControlInfo.mTargetsCount;
                    lData.mObservedTargetsCount = mControlInfo.mObservedTargetsCount;
                    lData.mpName = mControlInfo.mpName;

                    mpImageMutex.ReleaseMutex();

                    // Tracker errors are checked first and win over the mode; Manual and Object
                    // modes use one image each whatever the status; other modes add Dynamic for
                    // Tracking and Static otherwise, so Tracking with Detected gives
                    // iReferenceDetectedDynamic.
                    string lFileName = null;

                    // Select the correct icon
                    if (lData.mStatus == CTrackManager.ReferenceDetectionStatus.Status.TrackerNotFound)
                    {
                        lFileName = "iTrackerNotFound";
                    }
                    else if (lData.mStatus == CTrackManager.ReferenceDetectionStatus.Status.TrackerNotReady)
                    {
                        lFileName = "iTrackerNotReady";
                    }
                    else if (lData.mStatus == CTrackManager.ReferenceDetectionStatus.Status.TooOverexposed)
                    {
                        lFileName = "iOverexposed";
                    }
                    else
                    {
                        ReferencingMode.Mode lMode = lData.mMode;
                        if (lMode == ReferencingMode.Mode.Manual)
                        {
                            lFileName = "iReferenceMachine";
                        }
                        else if (lMode == ReferencingMode.Mode.Object)
                        {
                            lFileName = "iReferenceObject";
                        }
                        else
                        {
                            // SpecialTracking also gets the Static suffix here.
                            string lModeToString = lMode == ReferencingMode.Mode.Tracking ? "Dynamic" :
                                                   "Static";
                            // A status matching no case leaves lFileName null, so the previous
                            // bitmap stays in place.
                            switch (lData.mStatus)
                            {
                                case CTrackManager.ReferenceDetectionStatus.Status.NotDetected:
                                    lFileName = "iReferenceNotDetected" + lModeToString;
                                    break;
                                case CTrackManager.ReferenceDetectionStatus.Status.DetectedInsideOutOfMeasurementVolume:
                                    lFileName = "iReferenceDetectedOusideMeasurement" + lModeToString;
                                    break;
                                case CTrackManager.ReferenceDetectionStatus.Status.DetectedOutsideCalibrationVolume:
                                    lFileName = "iReferenceDetectedOusideCalibration" + lModeToString;
                                    break;
                                // Low or large targets inside the calibration volume reuse the
                                // outside-calibration image.
                                case CTrackManager.ReferenceDetectionStatus.Status.DetectedInsideCalibrationVolumeLowOrLargeTargets:
                                    lFileName = "iReferenceDetectedOusideCalibration" + lModeToString;
                                    break;
                                case CTrackManager.ReferenceDetectionStatus.Status.NotDetectedTooManyTargets:
                                    lFileName = "iReferenceNotDetectedTooManyTargets" + lModeToString;
                                    break;
                                case CTrackManager.ReferenceDetectionStatus.Status.Detected:
                                    lFileName = "iReferenceDetected" + lModeToString;
                                    break;
                            }
                        }
                    }

                    // Get Bitmap from string table
                    if (lFileName != null)
                    {
                        // Image looked up by name in the image resource manager.
                        mBitmap = Utilities.GetBitmapFromStringTable(lFileName, mpImageManager);
                    }

                    // Fill text information
                    if (lData.mWithText)
                    {
                        double lVolume = lData.mVolume;
                        // Two decimals in the current culture, e.g. 1.5 becomes 1.50 followed by
                        // m³.
                        mpVolumeLabel.Text = lVolume.ToString("0.00") + "m³";
                        mpProjectNameLabel.Text = lData.mpName;

                        ReferencingMode.Mode lMode = lData.mMode;
                        // Target counts appear only in the two tracking modes; e.g. 5 observed of
                        // 8 reads 5/8.
                        if (lMode == ReferencingMode.Mode.Tracking || lMode == ReferencingMode.Mode.SpecialTracking)
                        {
                            mpDetectionLabel.Text = lData.mObservedTargetsCount + "/" + lData.mTargetsCount;
                        }
                        else
                        {
                            mpDetectionLabel.Text = "";
                        }

                        UpdateVolumeLabelFont();
                        UpdateDetectionLabelFont();
                        UpdateProjectNameLabelFont();
                    }
                    else
                    {
                        // The refit methods skip empty labels, so clearing the texts leaves the
                        // fonts as they were.
                        mpVolumeLabel.Text = "";
                        mpDetectionLabel.Text = "";
                        mpProjectNameLabel.Text = "";
                    }

                    // If the image is filed, then show the window, else hide it.
                    if (mBitmap != null)
                    {
                        mpStatusTableLayoutPanel.BackgroundImage = mBitmap;
                        Visible = true;
                    }
                    else
                    {
                        Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Managed cleanup releases the bitmap and the components container first, and the finally
        /// makes sure base.Dispose(true) runs even if one of them throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (mBitmap != null)
                    {
                        // Field cleared before Dispose so it never refers to a disposed bitmap.
                        System.Drawing.Bitmap lBitmap = mBitmap;
                        mBitmap = null;
                        lBitmap.Dispose();
                    }

                    // Before base.Dispose() because base.Dispose() can call Controls.Dispose()
                    IContainer lContainer = components;
                    if (lContainer != null)
                    {
                        lContainer.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Refits the font to the label's current size through GetOptimalFont; an empty label keeps
        /// its font.
        /// </summary>
        private void UpdateVolumeLabelFont()
        {
            if (!string.IsNullOrEmpty(mpVolumeLabel.Text))
            {
                mpVolumeLabel.Font = UtilitiesGui.Utilities.GetOptimalFont(mpVolumeLabel);
            }
        }

        private void UpdateDetectionLabelFont()
        {
            if (!string.IsNullOrEmpty(mpDetectionLabel.Text))
            {
                mpDetectionLabel.Font = UtilitiesGui.Utilities.GetOptimalFont(mpDetectionLabel);
            }
        }

        private void UpdateProjectNameLabelFont()
        {
            if (!string.IsNullOrEmpty(mpProjectNameLabel.Text))
            {
                mpProjectNameLabel.Font = UtilitiesGui.Utilities.GetOptimalFont(mpProjectNameLabel);
            }
        }

        /// <summary>
        /// Designer-wired handlers: resizing a label or changing its text refits that label's font.
        /// </summary>
        private void mpVolumeLabel_SizeChanged(object sender, EventArgs e)
        {
            UpdateVolumeLabelFont();
        }

        private void mpDetectionLabel_SizeChanged(object sender, EventArgs e)
        {
            UpdateDetectionLabelFont();
        }

        private void mpProjectNameLabel_SizeChanged(object sender, EventArgs e)
        {
            UpdateProjectNameLabelFont();
        }

        private void mpVolumeLabel_TextChanged(object sender, EventArgs e)
        {
            UpdateVolumeLabelFont();
        }

        private void mpDetectionLabel_TextChanged(object sender, EventArgs e)
        {
            UpdateDetectionLabelFont();
        }

        private void mpProjectNameLabel_TextChanged(object sender, EventArgs e)
        {
            UpdateProjectNameLabelFont();
        }

        #region VC CODE

        /// <summary>
        /// The outer table stacks the status panel over the project name label; the status panel
        /// has three columns at 25/50/25 percent with the detection label top left and the volume
        /// label top right, drawn over a zoomed background image.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mpStatusTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mpVolumeLabel = new System.Windows.Forms.Label();
            this.mpDetectionLabel = new System.Windows.Forms.Label();
            this.mpMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mpProjectNameLabel = new System.Windows.Forms.Label();
            this.mpStatusTableLayoutPanel.SuspendLayout();
            this.mpMainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpStatusTableLayoutPanel
            // 
            this.mpStatusTableLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.mpStatusTableLayoutPanel.ColumnCount = 3;
            this.mpStatusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.mpStatusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mpStatusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.mpStatusTableLayoutPanel.Controls.Add(this.mpVolumeLabel, 2, 0);
            this.mpStatusTableLayoutPanel.Controls.Add(this.mpDetectionLabel, 0, 0);
            this.mpStatusTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpStatusTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.mpStatusTableLayoutPanel.Name = "mpStatusTableLayoutPanel";
            this.mpStatusTableLayoutPanel.RowCount = 2;
            this.mpStatusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mpStatusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.mpStatusTableLayoutPanel.Size = new System.Drawing.Size(300, 146);
            this.mpStatusTableLayoutPanel.TabIndex = 3;
            // 
            // mpVolumeLabel
            // 
            this.mpVolumeLabel.AutoSize = true;
            this.mpVolumeLabel.BackColor = System.Drawing.Color.Transparent;
            this.mpVolumeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpVolumeLabel.Location = new System.Drawing.Point(228, 0);
            this.mpVolumeLabel.Name = "mpVolumeLabel";
            this.mpVolumeLabel.Size = new System.Drawing.Size(69, 29);
            this.mpVolumeLabel.TabIndex = 0;
            this.mpVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mpVolumeLabel.TextChanged += new System.EventHandler(this.mpVolumeLabel_TextChanged);
            this.mpVolumeLabel.SizeChanged += new System.EventHandler(this.mpVolumeLabel_SizeChanged);
            // 
            // mpDetectionLabel
            // 
            this.mpDetectionLabel.AutoSize = true;
            this.mpDetectionLabel.BackColor = System.Drawing.Color.Transparent;
            this.mpDetectionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpDetectionLabel.Location = new System.Drawing.Point(3, 0);
            this.mpDetectionLabel.Name = "mpDetectionLabel";
            this.mpDetectionLabel.Size = new System.Drawing.Size(69, 29);
            this.mpDetectionLabel.TabIndex = 1;
            this.mpDetectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mpDetectionLabel.TextChanged += new System.EventHandler(this.mpDetectionLabel_TextChanged);
            this.mpDetectionLabel.SizeChanged += new System.EventHandler(this.mpDetectionLabel_SizeChanged);
            // 
            // mpMainTableLayoutPanel
            // 
            this.mpMainTableLayoutPanel.ColumnCount = 1;
            this.mpMainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mpMainTableLayoutPanel.Controls.Add(this.mpStatusTableLayoutPanel, 0, 0);
            this.mpMainTableLayoutPanel.Controls.Add(this.mpProjectNameLabel, 0, 1);
            this.mpMainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpMainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mpMainTableLayoutPanel.Name = "mpMainTableLayoutPanel";
            this.mpMainTableLayoutPanel.RowCount = 2;
            this.mpMainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73F));
            this.mpMainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27F));
            this.mpMainTableLayoutPanel.Size = new System.Drawing.Size(306, 209);
            this.mpMainTableLayoutPanel.TabIndex = 4;
            // 
            // mpProjectNameLabel
            // 
            this.mpProjectNameLabel.AutoSize = true;
            this.mpProjectNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpProjectNameLabel.Location = new System.Drawing.Point(3, 152);
            this.mpProjectNameLabel.Name = "mpProjectNameLabel";
            this.mpProjectNameLabel.Size = new System.Drawing.Size(300, 57);
            this.mpProjectNameLabel.TabIndex = 4;
            this.mpProjectNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mpProjectNameLabel.TextChanged += new System.EventHandler(this.mpProjectNameLabel_TextChanged);
            this.mpProjectNameLabel.SizeChanged += new System.EventHandler(this.mpProjectNameLabel_SizeChanged);
            // 
            // ReferenceDetectionStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpMainTableLayoutPanel);
            this.Name = "ReferenceDetectionStatusControl";
            this.Size = new System.Drawing.Size(306, 209);
            this.mpStatusTableLayoutPanel.ResumeLayout(false);
            this.mpStatusTableLayoutPanel.PerformLayout();
            this.mpMainTableLayoutPanel.ResumeLayout(false);
            this.mpMainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        internal TableLayoutPanel mpMainTableLayoutPanel;
        internal TableLayoutPanel mpStatusTableLayoutPanel;
        internal Label mpVolumeLabel;
        internal Label mpDetectionLabel;
        internal Label mpProjectNameLabel;
        private IContainer components;

        #endregion
    }
}
