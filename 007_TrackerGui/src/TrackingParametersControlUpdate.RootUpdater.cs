/*
 * Builds the root updater of the tracking parameters control by attaching one child updater per
 * group of widgets. These cover the volatile sequence options, the trigger and its polarity, the
 * acquisition rate, filtering, sampling, the trigger-not-supported notice and the Apply/Cancel
 * buttons. Every child receives the same control, the same tracker GUI and the same expando height
 * object. Each child reads the parameters through mpControl.
 */
using System;
using System.Windows.Forms;

using Vx;
using TrackingGui;
using UtilitiesGui;
using ProcessGui;



namespace TrackerGui
{
    //-----------------------------------------------------------------------
    internal class TrackingParametersControlUpdate : TrackingParametersControlUpdateBase
    {
        public TrackingParametersControlUpdate(UserParametersTrackingControl ppControl, TrackerManagerGui ppTrackerGui)
            : base(ppControl, ppTrackerGui)
        {
            // The height is the int 0 boxed as System.ValueType, so it is one heap object that
            // this root and all children refer to.
            System.ValueType lExpandoHeight = 0;

            mpExpandoHeight = lExpandoHeight;

            // The first child gets the local and the rest get the field, but both hold the same
            // boxed object.
            AddChild(new TrackingParametersVolatileCheckBoxUpdate(ppControl, ppTrackerGui, ppControl.mpVolatileCheckBox, lExpandoHeight));
            AddChild(new TrackingParametersVolatilePoseCountUpdate(ppControl, ppTrackerGui, ppControl.mpVolatilePoseCountLabel, ppControl.mpVolatilePoseCountTextBox, mpExpandoHeight));
            AddChild(new TrackingParametersVolatileStopAfterLimitCheckBoxUpdate(ppControl, ppTrackerGui, ppControl.mpVolatileStopAfterLimitCheckBox, mpExpandoHeight));
            AddChild(new TrackingParametersTriggerUpdate(ppControl, ppTrackerGui, ppControl.mpTrackingParametersTriggerLabel, ppControl.mpTrackingParametersTriggerComboBox, mpExpandoHeight));
            AddChild(new TrackingParametersTriggerPolarityUpdate(ppControl, ppTrackerGui, ppControl.mpTriggerPolarityLabel, ppControl.mpTriggerPolarityComboBox, mpExpandoHeight));
            AddChild(new TrackingParametersAcquisitionRateUpdate(ppControl, ppTrackerGui, ppControl.mpTrackingParametersAcquisitionRateLabel, ppControl.mpTrackingParametersAcquisitionRateTextBox, ppControl.mpTrackingParametersAcquisitionRateUnitLabel, mpExpandoHeight));
            AddChild(new TrackingParametersFilteringUpdate(ppControl, ppTrackerGui, ppControl.mpTrackingParametersFilterSizeVxTrackBarControl, mpExpandoHeight));
            AddChild(new TrackingParametersSamplingRateUpdate(ppControl, ppTrackerGui, ppControl.mpTrackingParametersSamplingFactorVxTrackBarControl, mpExpandoHeight));
            AddChild(new TrackingParametersTriggerNotSupportedUpdate(ppControl, ppTrackerGui, ppControl.mpTriggerNotSupportedLabel, ppControl.mpTriggerNotSupportedPictureBox,  mpExpandoHeight));
            AddChild(new TrackingParametersApplyCancelButtonsUpdate(ppControl, ppTrackerGui, ppControl.mpTrackingParametersApplyButton, ppControl.mpTrackingParametersCancelButton, mpExpandoHeight));
        }

        //-----------------------------------------------------------------------
        private System.ValueType mpExpandoHeight;
        //-----------------------------------------------------------------------
    }
    //-----------------------------------------------------------------------
}
