using System;
using System.Windows.Forms;
using UtilitiesGui;

namespace TrackerGui
{
    public partial class TrackerManagerGui
    {
        // LICENCES
        /// <summary>
        /// The tracker may be used when the tracker manager holds a probing or a tracking licence.
        /// </summary>
        private bool ValidateTrackerLicense()
        {
            return IsProbingSupported() || IsTrackingSupported();
        }

        private bool ValidateTrackingLicense()
        {
            return IsTrackingSupported();
        }

        // TIPS
        /// <summary>
        /// Adds a tip to the probing manager's list, optionally making it the active tip. The
        /// template follows the new tip list when pUpdateTemplate is set.
        /// </summary>
        public unsafe void AddTip(string ppName, float pDiameter, bool pBended, bool pActivateTip, bool pUpdateTemplate)
        {
            // Check
            if (mpTrackerManager == null)
                return;

            // Add tip
            int lIndex = ProbingManager_Bridge.ProbingManager_AddTip(mpTrackerManager->pProbingManager, ppName, pDiameter, pBended);

            // Activate tip
            if (pActivateTip)
                ProbingManager_Bridge.ProbingManager_SetTip(mpTrackerManager->pProbingManager, GetActiveProbeIndex(), lIndex);

            // Tip list modified
            if (pUpdateTemplate && (UpdateTemplateWithConfigurationRequested != null)) UpdateTemplateWithConfigurationRequested(null);

            // Update controls
            if (TipDatabaseChangedEvent != null) TipDatabaseChangedEvent();
            if (pActivateTip && (ActiveTipChangedEvent != null)) ActiveTipChangedEvent();
            UpdateProbeDetectionStatus();
            Update();
        }

        public unsafe void RemoveTip(int pIndex, bool pUpdateTemplate)
        {
            // Check
            if ((mpTrackerManager == null) || (pIndex < 0) || (pIndex >= GetTipCount()))
                return;

            // Remove tip
            bool lWasActive = (pIndex == ProbingManager_Bridge.ProbingManager_GetActiveTipIndex(mpTrackerManager->pProbingManager));
            ProbingManager_Bridge.ProbingManager_RemoveTip(mpTrackerManager->pProbingManager, pIndex);

            // Tip list modified
            if (pUpdateTemplate && (UpdateTemplateWithConfigurationRequested != null)) UpdateTemplateWithConfigurationRequested(null);

            // Update controls
            if (TipDatabaseChangedEvent != null) TipDatabaseChangedEvent();
            if (lWasActive && (ActiveTipChangedEvent != null)) ActiveTipChangedEvent();
            UpdateProbeDetectionStatus();
            Update();
        }

        public unsafe void RemoveActiveTip()
        {
            if (mpTrackerManager != null)
                RemoveTip(ProbingManager_Bridge.ProbingManager_GetActiveTipIndex(mpTrackerManager->pProbingManager));
        }

        /// <summary>
        /// Adds a copy of a tip under a new name; the copy is not calibrated.
        /// </summary>
        public unsafe void CopyTip(int pIndex, string ppNewName)
        {
            ProbeTip* lpTip = GetTip(pIndex);
            if (lpTip != null)
                AddTip(ppNewName, ProbeTipLibrary.mDiameter(lpTip), ProbeTipLibrary.IsBended(lpTip), false, true);
        }

        public unsafe void RenameTip(int pIndex, string ppNewName)
        {
            ProbeTip* lpTip = GetTip(pIndex);
            if (lpTip == null)
                return;

            // Rename tip
            ProbingManager_Bridge.ProbeTip_SetName(lpTip, ppNewName);

            // Tip list modified
            if (UpdateTemplateWithConfigurationRequested != null) UpdateTemplateWithConfigurationRequested(null);
            if (TipDatabaseChangedEvent != null) TipDatabaseChangedEvent();
            UpdateProbeDetectionStatus();
            Update();
        }

        /// <summary>
        /// Makes the named tip active, adding it first when no tip has that name.
        /// </summary>
        public void ActivateTip(string ppName, float pDiameter, bool pBended)
        {
            int lIndex = GetTipIndexFromName(ppName);
            if (lIndex < 0)
                AddTip(ppName, pDiameter, pBended, true, true);
            else
                SetActiveTipIndex(lIndex);
        }

        /// <summary>
        /// Index of the first tip with this name, -1 when there is none.
        /// </summary>
        public unsafe int GetTipIndexFromName(string ppName)
        {
            for (int lIndex = 0; lIndex < GetTipCount(); lIndex++)
            {
                ProbeTip* lpTip = GetTip(lIndex);
                if ((lpTip != null) && (new string(ProbeTipLibrary.mName(lpTip)) == ppName))
                    return lIndex;
            }
            return -1;
        }

        /// <summary>
        /// Tip names are compared as typed, so "T1" and "t1" are two tips.
        /// </summary>
        public bool IsProbeTipAlreadyExist(string ppName)
        {
            return GetTipIndexFromName(ppName) >= 0;
        }

        /// <summary>
        /// The tip's data, or null when there is no tip at this index.
        /// </summary>
        public unsafe TipInfo GetTipInfo(int pIndex)
        {
            ProbeTip* lpTip = GetTip(pIndex);
            if (lpTip == null)
                return null;

            TipInfo lpInfo = new TipInfo();
            lpInfo.mpTipName = new string(ProbeTipLibrary.mName(lpTip));
            lpInfo.mTipDiameter = ProbeTipLibrary.mDiameter(lpTip);
            lpInfo.mIsTipBended = ProbeTipLibrary.IsBended(lpTip);
            lpInfo.mIsTipCalibrated = ProbingManager_Bridge.ProbeTip_IsCalibrated(lpTip, mpTrackerManager->pProbingManager->mpActiveProbe);
            lpInfo.mIsActiveTip = (pIndex == ProbingManager_Bridge.ProbingManager_GetActiveTipIndex(mpTrackerManager->pProbingManager));
            lpInfo.mTipIndex = pIndex;
            lpInfo.mpCalibrationDate = ProbingManager_Bridge.ProbeTip_GetCalibrationDate(lpTip);
            lpInfo.mMad = ProbingManager_Bridge.ProbeTip_GetMad(lpTip);
            return lpInfo;
        }

        public unsafe TipInfo GetActiveTipInfo()
        {
            if (mpTrackerManager == null)
                return null;
            return GetTipInfo(ProbingManager_Bridge.ProbingManager_GetActiveTipIndex(mpTrackerManager->pProbingManager));
        }

        private unsafe ProbeTip* GetTip(int pIndex)
        {
            if (mpTrackerManager == null)
                return null;
            return ProbingManagerLibrary.GetProbeTipPointerAtIndex(mpTrackerManager->pProbingManager, pIndex);
        }

        private unsafe int GetActiveProbeIndex()
        {
            if (mpTrackerManager->pProbingManager->mpActiveProbe == null)
                return 0;
            return Probe_Bridge.Probe_GetIndex(mpTrackerManager->pProbingManager->mpActiveProbe);
        }

        // TRACKER
        public unsafe DateTime GetLastCalibrationDate()
        {
            if (mpTrackerManager == null)
                return DateTime.MinValue;
            return CTrackManager_Bridge.CTrackManager_GetLastCalibrationDate(mpTrackerManager->pCTrackManager);
        }

        /// <summary>
        /// Runs on a worker thread: the c-track writes its diagnostic archive to the path, and the
        /// action recording started with the diagnostic mode ends.
        /// </summary>
        private unsafe void DisableDiagnosticModeWrapper()
        {
            if (mpTrackerManager != null)
            {
                CTrackManager_Bridge.CTrackManager_DisableDiagnosticMode(mpTrackerManager->pCTrackManager, mpDiagnosticModePath);
            }
            mRecordingModeEnabled = false;
        }

        // RIGID BODY CREATION
        /// <summary>
        /// Runs on a worker thread: the probing manager builds the rigid body from the selected
        /// features. Probing is stopped afterwards, on the calling thread, when it worked.
        /// </summary>
        private unsafe void CreateRigidBodyWrapper()
        {
            if (mpTrackerManager != null)
            {
                bool lWorked = ProbingManager_Bridge.ProbingManager_CreateRigidBody(mpTrackerManager->pProbingManager, mpProgressUpdateForm.GetProgressIndicator());
                if (mRigidBodyCreationMode == RigidBodyCreationMode.DetectModel)
                    mLastDetectModelWorked = lWorked;
                mNeedToStopProbing = lWorked;
            }
        }

        /// <summary>
        /// Stops the rigid body detection. pAccepted tells the listeners whether the detected body
        /// was accepted.
        /// </summary>
        public unsafe void StopRigidBodyCreation(bool pAccepted)
        {
            if ((mpTrackerManager != null) && IsRigidBodyCreationStarted())
            {
                ProbingManager_Bridge.ProbingManager_StopProbing(mpTrackerManager->pProbingManager);

                // Notify event
                if (pAccepted && (RigidBodyAcceptedEvent != null)) RigidBodyAcceptedEvent();

                // Update
                Update();
            }
        }

        /// <summary>
        /// Hands a 2D selection of the 3D view (a polygon, or a rectangle given by its size,
        /// centre and axes) to the probing manager, whose features inside it become anchors of the
        /// rigid body.
        /// </summary>
        public unsafe void AddRigidBodyAnchors(System.Drawing.PointF[] ppSelectionPointArray, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY, bool pClearPreviousSelection, bool pTogglePreviousSelection)
        {
            if (mpTrackerManager != null)
            {
                ProbingManager_Bridge.ProbingManager_SelectRigidBodyAnchors(mpTrackerManager->pProbingManager, ppSelectionPointArray, pWidth, pHeight, pCenterX, pCenterY, pAxisX, pAxisY, pClearPreviousSelection, pTogglePreviousSelection, false);
                // Force update
                if (UpdateRequestedEvent != null) UpdateRequestedEvent();
            }
        }

        /// <summary>
        /// Takes the features inside a 2D selection out of the rigid body's anchors.
        /// </summary>
        public unsafe void RemoveRigidBodyAnchors(System.Drawing.PointF[] ppSelectionPointArray, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY)
        {
            if (mpTrackerManager != null)
            {
                ProbingManager_Bridge.ProbingManager_SelectRigidBodyAnchors(mpTrackerManager->pProbingManager, ppSelectionPointArray, pWidth, pHeight, pCenterX, pCenterY, pAxisX, pAxisY, false, false, true);
                // Force update
                if (UpdateRequestedEvent != null) UpdateRequestedEvent();
            }
        }

        // TRACKING
        public TrackingGui.ModelsPositionControl GetTrackingModelsPositionControl()
        {
            // alloc if not allocated
            if (mpModelsPositionControl == null)
            {
                mpModelsPositionControl = new TrackingGui.ModelsPositionControl();
                mpModelsPositionControl.Dock = DockStyle.Fill;
            }

            // Return
            return mpModelsPositionControl;
        }

        /// <summary>
        /// Called when the tracking sequence changed: the graph gets one object per model of the
        /// current sequence, named after the model node ("Model 1", ...), and is refreshed.
        /// </summary>
        public unsafe void UpdateSequenceData(string ppModelNodeName, string ppCodedFeatureNodeName, bool pForceClear, bool pUpdateGraph)
        {
            TrackingSequence* lpSequence = GetCurrentSequence();

            if (mpTrackingGraphControl != null)
            {
                if (pForceClear) mpTrackingGraphControl.RemoveAllObject();
                if (lpSequence != null)
                {
                    for (int lModelIndex = 0; lModelIndex < lpSequence->GetNumberOfModels(); lModelIndex++)
                    {
                        string lpName = ppModelNodeName + " " + (lModelIndex + 1).ToString();
                        if (!mpTrackingGraphControl.ContainObject(lpName))
                            mpTrackingGraphControl.AddNewObject(lpName, lpSequence, lModelIndex, false, true);
                    }
                }
            }
            UpdateSequenceControl(pUpdateGraph);
        }

        /// <summary>
        /// Refreshes the tracking controls from the current sequence; the graph is redrawn only when
        /// asked.
        /// </summary>
        private unsafe void UpdateSequenceControl(bool pUpdateGraph)
        {
            TrackingSequence* lpSequence = GetCurrentSequence();

            if (mpTrackingGraphControl != null)
            {
                mpTrackingGraphControl.UpdateObjectData(lpSequence);
                if (pUpdateGraph) mpTrackingGraphControl.UpdateGraphics(lpSequence);
            }

            // Notify event
            if (TrackingSequenceChanged != null) TrackingSequenceChanged();
        }

        // STATUS FORMS CLOSED
        /// <summary>
        /// Closing a status popup puts its control back in the main window.
        /// </summary>
        private void mpProbingPositionFormClosed_Notification()
        {
            SetProbePositionState(StatusFormState.Docked);
        }

        private void mpProbeDetectionStatusFormClosed_Notification()
        {
            SetProbeDetectionStatusState(StatusFormState.Docked);
        }

        private void mpReferenceStatusFormClosed_Notification()
        {
            SetReferenceDetectionStatusState(StatusFormState.Docked);
        }

        private void mpTrackingModelsPositionFormClosed_Notification()
        {
            SetTrackingModelsPositionState(StatusFormState.Docked);
        }
    }
}
