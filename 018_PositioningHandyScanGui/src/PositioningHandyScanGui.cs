/*
 * Adapts the positioning GUI base class to a handy-scan process. It creates one
 * PositioningHandyScanGuiControl, subscribes to five of its events, and forwards the base class's
 * status, interface, parameter and result calls down to that control. Events travel the other way:
 * the handlers re-raise them through the base class's raise_ methods. Create, edit and reset
 * requests call the matching override and then refresh the interface. The Aicon query overrides
 * report nothing available (false or zero), and GetAiconControl returns null.
 */
using System;
using System.Windows.Forms;
using UtilitiesGui;

namespace PositioningHandyScanGui
{
  public partial class PositioningHandyScanGui : ProcessGui.PositioningGuiBase
  {
    #region Members
    /// <summary>
    /// The one child control that every forwarding method below dereferences. The constructor
    /// either assigns it or throws, so a constructed instance starts with a non-null value.
    /// </summary>
    private PositioningHandyScanGuiControl mpControl;
    private AiconControl mpAiconControl;
    /// <summary>
    /// Native process pointer handed out as void* by GetProcess. The constructor sets it to null.
    /// </summary>
    private unsafe PositioningHandyScan* mpProcess;
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// lSucceeded is set only after the control is created and its event is wired. If either step
    /// throws, the finally block disposes the base before the exception propagates, so a half-built
    /// object does not keep base resources.
    /// </summary>
    public unsafe  PositioningHandyScanGui()
    {//Constructor (Version 1)
      mpControl=null;
      mpAiconControl=null;
      mpProcess=null;
      bool lSucceeded = false;
      try
      {
        mpControl= new PositioningHandyScanGuiControl();
        // ParametersChanged uses the shared ProcessGui delegate type, while the four Aicon events
        // use delegate types nested in PositioningHandyScanGuiControl.
        mpControl.ParametersChanged += new ProcessGui.ParametersChangedDelegate(this.mpControl_ParametersChanged);
        mpControl.AiconParametersChanged += new PositioningHandyScanGuiControl.AiconParametersChangedDelegate(this.mpControl_AiconParametersChanged);
        mpControl.CreateAiconModelRequested += new PositioningHandyScanGuiControl.CreateAiconModelRequestedDelegate(this.mpControl_CreateAiconModelRequested);
        mpControl.EditAiconModelRequested += new PositioningHandyScanGuiControl.EditAiconModelRequestedDelegate(this.mpControl_EditAiconModelRequested);
        mpControl.ResetAiconModelRequested += new PositioningHandyScanGuiControl.ResetAiconModelRequestedDelegate(this.mpControl_ResetAiconModelRequested);
        lSucceeded = true; 
      }
      finally 
      {
        if (!lSucceeded)
          base.Dispose(true);
      }
    }//PositioningHandyScanGui() 
    #endregion

    #region Accessors and Mutators
    public override System.Windows.Forms.Control GetControl()
    {//GetControl()
      return mpControl;
    }//GetControl() 
    
    /// <summary>
    /// Returns the raw stored address with no check, so callers must cast it back to the right type
    /// and handle null.
    /// </summary>
    public override unsafe void* GetProcess()
    {//GetProcess()
      return mpProcess;
    }//GetProcess() 
    #endregion

    #region Methods
    /// <summary>
    /// The fixed strings "Running" and "Stopped" are the only status texts these two notifications
    /// pass to the control.
    /// </summary>
    public override void ProcessLoopStartedNotification()
    {//ProcessLoopStartedNotification()
      mpControl.UpdateStatus("Running");
    }//ProcessLoopStartedNotification() 
    
    public override void ProcessLoopEndedNotification()
    {//ProcessLoopEndedNotification()
      mpControl.UpdateStatus("Stopped");
    }//ProcessLoopStoppedNotification() 
    
    public override void UpdateInterface()
    {//UpdateInterface()
      mpControl.UpdateInterface();
    }//UpdateInterface() 

    public override void UpdateParameters()
    {//UpdateParameters()
      mpControl.UpdateParameters();
    }//UpdateParameters() 

    public override void ResetResults()
    {//ResetResults()
      mpControl.ResetResults();
    }//ResetResults() 
    
    public override void UpdateResults()
    {//UpdateResults()
      // Results reach the control only when both base flags are true. raise_ProcessDone fires on
      // every call regardless: with mUpdateResultsActive true and mResultsValid false, the control
      // is not updated but ProcessDone is still raised once.
      if (this.mUpdateResultsActive==true && mResultsValid==true)
        mpControl.UpdateResults(); 
        
      base.raise_ProcessDone();
    }//UpdateResults() 

    public override void EnablePopUps()
    {//EnablePopUps()
    // Only the flag changes; the child control is not told about it.
    mShowPopups=true;
    }//EnablePopUps() 
    
    public override void DisablePopUps()
    {//DisablePopUps()
    mShowPopups=false;
    }//DisablePopUps() 
    
    public override System.Windows.Forms.Control GetAiconControl()
    {//GetAiconControl()
      // Returns null whatever mpAiconControl holds, so callers must handle a missing Aicon
      // control.
      return null;
    }//GetAiconControl() 
    
    /// <summary>
    /// Together with the three queries below, this reports no readiness, no measurement, no model
    /// and zero images.
    /// </summary>
    public override bool IsAiconReadyToCreateModel()
    {//Aicon EventRecivers
      return false;
    }//Aicon EventRecivers
    
    public override bool IsAiconMeasurementAvailable()
    {//Aicon EventRecivers
      return false;
    }//Aicon EventRecivers
    
    public override uint GetAiconImagesCount()
    {//Aicon EventRecivers
      return 0;
    }//Aicon EventRecivers
    
    public override bool IsAiconModelReady()
    {//Aicon EventRecivers
      return false;
    }//Aicon EventRecivers
    
    public override bool CreateAiconModel(String ppProjectName)
    {//Aicon EventRecivers
      // Always reports failure to the caller.
      return false;
    }//Aicon EventRecivers
    
    public override void EditAiconModel(String ppProjectName)
    {//Aicon EventRecivers
    }//Aicon EventRecivers
    
    public override void ApplyAiconParameters(bool pXMLSaved)
    {//ApplyAiconParameters()
    }//ApplyAiconParameters() 
    
    public override void CancelAiconParameters(bool pXMLSaved)
    {//CancelAiconParameters()
    }//CancelAiconParameters() 
    
    public override void AiconFormShown()
    {//AiconFormShown()
    }//AiconFormShown() 
    
    public override void AiconFormHidden()
    {//AiconFormHidden()
    }//AiconFormHidden() 
    
    public override void ResetAicon()
    {//ResetAicon()
    }//ResetAicon() 
    
    public override void SetAiconMouseMode(int pMouseMode)
    {//SetAiconMouseMode()
    }//SetAiconMouseMode() 
    
    public override void AiconSpecialKeyDown(ProcessGui.SpecialKey pSpecialKey)
    {//AiconSpecialKeyDown()
    }//AiconSpecialKeyDown() 
    
    public override void AiconSpecialKeyUp(ProcessGui.SpecialKey pSpecialKey)
    {//AiconSpecialKeyUp()
    }//AiconSpecialKeyUp() 
    #endregion

    #region Event Handlers
    
    private void mpControl_ParametersChanged()
    {//ProcessGui.ParametersChangedDelegate()
      raise_ParametersChanged();
    }//ProcessGui.ParametersChangedDelegate()
    
    private void mpControl_CreateAiconModelRequested()
    {//ProcessGui.CreateAiconModelRequestedDelegate()
      // Passes the fixed project name "Test Model". The bool result is ignored, so the interface
      // refreshes whether or not creation succeeded.
      CreateAiconModel("Test Model");
      UpdateInterface();
    }//ProcessGui.CreateAiconModelRequestedDelegate()
    
    private void mpControl_EditAiconModelRequested()
    {//ProcessGui.EditAiconModelRequestedDelegate()
      // Uses the same fixed name and refreshes afterwards, just as the create path does.
      EditAiconModel("Test Model");
      UpdateInterface();
    }//ProcessGui.EditAiconModelRequestedDelegate()
    
    private void mpControl_ResetAiconModelRequested()
    {//ProcessGui.ResetAiconModelRequestedDelegate()
      // The interface refreshes after the reset so the control shows the new state.
      ResetAicon();
      UpdateInterface();
    }//ProcessGui.ResetAiconModelRequestedDelegate()
    
    private void mpControl_AiconParametersChanged()
    {//ProcessGui.AiconParametersChangedDelegate()
      // The child control's Aicon parameter event and mpAiconControl's parameter event both end in
      // the same base event.
      raise_AiconParametersChanged();
    }//ProcessGui.AiconParametersChangedDelegate()
    
    private void mpAiconControl_ParametersChanged()
    {//ProcessGui.AiconControl.ParametersChangedDelegate()
      raise_AiconParametersChanged();
    }//ProcessGui.AiconControl.ParametersChangedDelegate()
    
    /// <summary>
    /// Each of these four Aicon handlers maps one request one-to-one onto its base raise_ method
    /// and adds no logic of its own.
    /// </summary>
    private void mpAiconControl_SaveAiconParametersRequested()
    {//ProcessGui.AiconControl.SaveAiconParametersRequestedDelegate()
      raise_SaveAiconParametersRequested();
    }//ProcessGui.AiconControl.SaveAiconParametersRequestedDelegate()
    
    private void mpAiconControl_ResetAiconParametersRequested()
    {//ProcessGui.AiconControl.ResetAiconParametersRequestedDelegate()
      raise_ResetAiconParametersRequested();
    }//ProcessGui.AiconControl.ResetAiconParametersRequestedDelegate()
    
    private void mpAiconControl_ApplyAiconParametersRequested()
    {//ProcessGui.AiconControl.ApplyAiconParametersRequestedDelegate()
      raise_ApplyAiconParametersRequested();
    }//ProcessGui.AiconControl.ApplyAiconParametersRequestedDelegate()
    
    private void mpAiconControl_CancelAiconParametersRequested()
    {//ProcessGui.AiconControl.CancelAiconParametersRequestedDelegate()
      raise_CancelAiconParametersRequested();
    }//ProcessGui.AiconControl.CancelAiconParametersRequestedDelegate()
    
    protected override void Dispose(bool disposing)
    {//Dispose()
      if (disposing)
      {
        try
        {//Clean-up
          // Runs inside the try so that base.Dispose still happens if releasing resources throws.
          // When disposing is false, only the base runs and this call is skipped.
          ReleaseResources();
        }
        finally    
        {
          base.Dispose(disposing);
        }
      }
      else
        base.Dispose(disposing);
    }//Dispose() 
    #endregion

  }//public class PositioningHandyScanGui
}//namespace PositioningHandyScanGui
