/*
 * Shows a probe detection status as a zoomed background bitmap, with optional probe name and
 * diameter labels below it, in a docked or floating window. UpdateData may be called from any
 * thread: it stores the latest values in the shared mControlInfo under mpImageMutex and calls
 * UpdateControl. UpdateControl reposts itself to the UI thread, copies that snapshot under the
 * same mutex, maps the status to a bitmap resource name and refreshes the labels and background.
 * SetControlState switches the row layout and aspect ratio, and label fonts are recomputed
 * whenever a label's size or text changes.
 */
using System;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using UtilitiesGui;
using System.Drawing;
using If = ProcessGui.InstalledFeatures;

namespace TrackerGui
{
	public partial class ProbeDetectionStatusControl : VxGenericToolControl
	{
        public ProbeDetectionStatusControl(TrackerManagerGui ppTrackerManagerGui)
        {
            mpStringManager = ppTrackerManagerGui.GetStringManager();
            mpImageManager = ppTrackerManagerGui.GetImageManager();
            mpImageMutex = new Mutex();

            mState = StatusFormState.Docked;
            mControlInfo = new ControlInfo();

            // If InitializeComponent or the first UpdateControl throws, the finally block disposes
            // the base control before the exception propagates; it calls base.Dispose directly, so
            // this class's Dispose override and DestructorHandler do not run.
            bool lInitOk = false;
            try
            {
                LocalizationManager.Instance().AttachRegistryLanguage();
                InitializeComponent();

                //Set the default form aspect ratio.
                mAspectRatio = (float)Width / Height;
                // Draws from a fresh ControlInfo holding default field values, before any
                // UpdateData call has supplied real data.
                UpdateControl();
                lInitOk = true;
            }
            finally
            {
                if (!lInitOk)
                {
                    base.Dispose(true);
                }
            }
        }
		
        public override Icon GetControlIcon()
        {
            // Returns the shared software icon, or null when none is available.
            Icon lSoftwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
            if (lSoftwareIcon == null)
            {
                return null;
            }
            return lSoftwareIcon;
        }

        public override string GetControlTitle()
        {
            // The localized title suffix is appended directly to the software name, with no
            // separator added here.
            return GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("ProbeDetectionStatusTitle");
        }

        /// <summary>
        /// Make the control on top of other windows.
        /// </summary>
        public override bool IsTopMost()
        {
            return true;
        }

        public override float GetAspectRatio()
        {
            return mAspectRatio;
        }
        /// <summary>
        /// Change the layout according to the form state
        /// </summary>
        public void SetControlState(StatusFormState pState)
        {
            mState = pState;

            // Floating keeps the designer's 73/27 split between status image and info row; any
            // other state collapses the info row to 0 pixels so the image fills the control. The
            // aspect ratio returned by GetAspectRatio changes with the layout.
            if (pState == StatusFormState.Floating)
            {
                mpMainTableLayoutPanel.RowStyles[0] = new RowStyle(SizeType.Percent, 73.0f);
                mpMainTableLayoutPanel.RowStyles[1] = new RowStyle(SizeType.Percent, 27.0f);
                mAspectRatio = 1.4641148f;
            }
            else
            {
                mpMainTableLayoutPanel.RowStyles[0] = new RowStyle(SizeType.Percent, 100.0f);
                mpMainTableLayoutPanel.RowStyles[1] = new RowStyle(SizeType.Absolute, 0.0f);
                mAspectRatio = 2.0547945f;
            }
            // Label sizes change with the row layout, so both fonts are recomputed; each updater
            // skips a label whose text is empty.
            UpdateProbeDiameterLabelFont();
            UpdateProbeNameLabelFont();
        }
        /// <summary>
        /// Update the control to display the status 
        /// </summary>
        public void UpdateData(ProbingManager.ProbeDetectionStatus.Status pStatus, string ppName, float pDiameter, bool pWithText)
        {
            mpImageMutex.WaitOne();

            // Text is forced off on a narrow control: a Width of 100 gives false, while 101 keeps
            // the caller's flag.
            pWithText &= (Width > mkMinSizeForText);
            // A redraw is needed only when something shown has changed. While the stored name is
            // null or empty, a name change alone does not set update; the new name is stored on
            // the next status, diameter or text-flag change.
            bool update = mControlInfo.mStatus != pStatus || mControlInfo.mDiameter != pDiameter || mControlInfo.mWithText != pWithText;
            
            if(!string.IsNullOrEmpty(mControlInfo.mpName))
                update |= !mControlInfo.mpName.Equals(ppName);
            
            if (update)
            {   
                mControlInfo.mStatus = pStatus;
                mControlInfo.mWithText = pWithText && (Width > mkMinSizeForText);
                mControlInfo.mpName = ppName;
                mControlInfo.mDiameter = pDiameter;
                // The mutex is still held here. A .NET Mutex lets its owning thread acquire it
                // again, so the nested WaitOne in UpdateControl does not block when this runs on
                // the UI thread; from another thread, UpdateControl is only posted and waits for
                // the release below.
                UpdateControl();
            }
            mpImageMutex.ReleaseMutex();
        }
        /// <summary>
        /// Update the control to the last data.
        /// </summary>
        public override void UpdateControl()
        {
            if (mState != StatusFormState.Hidden)
            {
                // Called off the UI thread, the update is queued with BeginInvoke and this call
                // returns at once; the queued call reads whatever data is current when it runs.
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(UpdateControl));
                }
                else
                {
                    ////////////////////////////////////
                    //Stage 1 - Copy mControlInfo
                    
                    mpImageMutex.WaitOne();
                
                    // Working on a copy means the lock is released before bitmap loading and label
                    // layout, so UpdateData callers are not held up by UI work.
                    ControlInfo lDataToDisplay = new ControlInfo();
                    lDataToDisplay.mWithText = mControlInfo.mWithText;
                    lDataToDisplay.mStatus = mControlInfo.mStatus;
                    lDataToDisplay.mpName = mControlInfo.mpName;
                    lDataToDisplay.mDiameter = mControlInfo.mDiameter;

                    mpImageMutex.ReleaseMutex();
                
                    System.String lpBitmapName = null;
                    // Several statuses share one bitmap. A status not listed leaves the name null,
                    // so the previous bitmap and label texts stay on screen.
                    switch (lDataToDisplay.mStatus)
                    {
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeDetectedUnstableSystem:
                            lpBitmapName = "iProbeDetectedUnstableSystem";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeNotDefined:
                            lpBitmapName = "iProbeNotDefined";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeNotDefinedLookingForProbe:
                            lpBitmapName = "iProbeNotDefined";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeNotDefinedProbeApparentlyMoving:
                            lpBitmapName = "iProbeNotDefined";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeDetectionSystemUnstable:
                            lpBitmapName = "iProbeDetectedUnstableSystem";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeNotDefinedToManyTargetsToDefineProbe:
                            lpBitmapName = "iProbeDefinedTooManyTargets";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeDefinedProbeIsMovingToMeasuringArea:
                            lpBitmapName = "iProbeNotDetected";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeDefinedProbeOutsideMeasuringArea:
                            lpBitmapName = "iProbeNotDetected";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeDefinedProbeInsideMeasuringAreaOutSideCalibration:
                            lpBitmapName = "iProbeDetectedOutsideMeasurment";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeDefinedProbeApparentlyMovingCloseToMeasuringVolume:
                            lpBitmapName = "iProbeDetectedOutsideCalibration";
                            break;
                        case ProbingManager.ProbeDetectionStatus.Status.ProbeDefinedProbeInsideMeasuringArea:
                            lpBitmapName = "iProbeDetected";
                            break;
                    }

                    if (lpBitmapName != null)
                    {
                        // The bitmap is looked up in the image resource manager by name on every
                        // redraw and kept in mpProbeDetectionBitmap, which DestructorHandler
                        // disposes.
                        mpProbeDetectionBitmap = Utilities.GetBitmapFromStringTable(lpBitmapName, mpImageManager);
                        if (lDataToDisplay.mWithText)
                        {
                            mpProbeNameLabel.Text = lDataToDisplay.mpName;
                            // The diameter is formatted with two decimals in the current culture,
                            // so 6 becomes "6.00" or "6,00".
                            mpProbeDiameterLabel.Text = lDataToDisplay.mDiameter.ToString("0.00");

                            UpdateProbeDiameterLabelFont();
                            UpdateProbeNameLabelFont();
                        }
                        else
                        {
                            // Clearing the text makes the font updaters skip these labels until
                            // text is shown again.
                            mpProbeNameLabel.Text = "";
                            mpProbeDiameterLabel.Text = "";
                        }
                    
                    }

                    {
                        Bitmap lpDataBitmap = mpProbeDetectionBitmap;
                        // The control stays hidden until a mapped status has loaded a bitmap;
                        // after that, it stays visible on later redraws.
                        if (lpDataBitmap != null)
                        {
                            mpStatusTableLayoutPanel.BackgroundImage = lpDataBitmap;
                            Visible = true;
                        }
                        else
                        {
                            Visible = false;
                        }
                    }

                }//Invoke 
            }// if StatusFormStateClosed

        }

        /// <summary>
        /// Dispose of the data
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal the bitmap and designer components are freed first, and the
            // finally block makes sure the base control is disposed even if that throws.
            if (disposing)
            {
                try
                {
                    DestructorHandler();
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

        #region Helper functions
        /// <summary>
        /// Free objects used in the control.
        /// </summary>
        private void DestructorHandler()
        {
            {
                // The field is cleared after disposal so a second Dispose call does not dispose
                // the same bitmap again.
                Bitmap lpDataBitmap = mpProbeDetectionBitmap;
                if (lpDataBitmap != null)
                {
                    lpDataBitmap.Dispose();
                    mpProbeDetectionBitmap = null;
                }
            }
            if (components != null)
            {
                components.Dispose();
            }
        }
        /// <summary>
        /// Updates the probe diameter label font size according to the labels size.
        /// </summary>
        private void UpdateProbeDiameterLabelFont()
        {
            // GetOptimalFont picks a font for the label's current bounds; it is skipped for empty
            // text.
            if (!string.IsNullOrEmpty(mpProbeDiameterLabel.Text))
            {
                mpProbeDiameterLabel.Font = Utilities.GetOptimalFont(mpProbeDiameterLabel);
            }
        }
        /// <summary>
        /// Updates the probe name label font size according to the labels size.
        /// </summary>
        private void UpdateProbeNameLabelFont()
        {
            if (!string.IsNullOrEmpty(mpProbeNameLabel.Text))
            {
                mpProbeNameLabel.Font = Utilities.GetOptimalFont(mpProbeNameLabel);
            }
        }
        #endregion

        #region GUI events
        /// <summary>
        /// These handlers are wired in InitializeComponent, so a label's font follows each resize
        /// and each text change, including the text set in UpdateControl.
        /// </summary>
        private void mpProbeDiameterLabel_SizeChanged(object sender, EventArgs e)
        {
            UpdateProbeDiameterLabelFont();
        }

        private void mpProbeNameLabel_SizeChanged(object sender, EventArgs e)
        {
            UpdateProbeNameLabelFont();
        }

        private void mpProbeDiameterLabel_TextChanged(object sender, EventArgs e)
        {
            UpdateProbeDiameterLabelFont();
        }

        private void mpProbeNameLabel_TextChanged(object sender, EventArgs e)
        {
            UpdateProbeNameLabelFont();
        }
        #endregion
    }
}
