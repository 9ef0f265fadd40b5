/*
 * Builds a user control that hosts a photo display control and a photo browser control, and holds
 * a native integration pointer that a caller hands in. The constructor resets its fields and then
 * calls InitializeComponent, which creates both child controls, applies layout and text from the
 * control's embedded resources, and adds them to Controls. Both AttachAiconIntegration overloads
 * end by storing the same pointer field. Dispose always reaches the base class's Dispose,
 * whichever path it takes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;
using UtilitiesGui;
using PhotoDisplay;

namespace PositioningHandyScanGui
{
  public partial class AiconPhotoControl : System.Windows.Forms.UserControl
  {
    #region Members
    private System.Resources.ResourceManager mpResourceManager;
    /// <summary>
    /// Native pointer that this control never allocates. It stays null until AttachAiconIntegration
    /// stores one, so any code that reads it must allow for null.
    /// </summary>
    private unsafe AiconIntegration* mpAiconIntegration;
    private bool mShowPopUps;
    private bool mInUpdate;
    private string mpAiconImagesPath;
    private PhotoDisplay.PhotoDisplayControl mpPhotoDisplayControl;
    private PhotoDisplay.ZentenoPhotoBrowserControl mpAiconPhotoBrowserControl;
    private System.ComponentModel.Container components;
    #endregion

    #region Events

    public event PhotoDeletedDelegate PhotoDeleted;
    public delegate void PhotoDeletedDelegate();

    #endregion

    #region Initialization and Deallocation

    public unsafe AiconPhotoControl()
    {//Constructor (Version 1)
      mpResourceManager=null;
      mpAiconIntegration=null;
      // Pop-ups start enabled for a new control.
      mShowPopUps=true;
      mInUpdate=false;
      mpAiconImagesPath=null;
      InitializeComponent();
    }//AiconPhotoControl() 

    /// <summary>
    /// Stores the pointer without checking it, so passing null clears an earlier attachment.
    /// </summary>
    public unsafe void AttachAiconIntegration(AiconIntegration* ppAiconIntegration)
    {//AttachAiconIntegration()
      mpAiconIntegration=ppAiconIntegration;
    }//AttachAiconIntegration() 
     
    /// <summary>
    /// Overload for callers that hold only an untyped address. It reinterprets the address as
    /// AiconIntegration* with no type check and forwards it, so both overloads set the same field.
    /// </summary>
    public unsafe void AttachAiconIntegration(void* ppAiconIntegration)
    {//AttachAiconIntegration()
      AttachAiconIntegration((AiconIntegration*)ppAiconIntegration);
    }//AttachAiconIntegration() 
     
    public void EnablePopUps()
    {//EnablePopUps()
    }//EnablePopUps() 
    
    public void DisablePopUps()
    {//DisablePopUps()
    }//DisablePopUps() 
    
    public void UpdateStatus(string ppStatus)
    {//UpdateStatus()
    }//UpdateStatus()

    public void UpdateInterface()
    {//UpdateInterface()
    }//UpdateInterface()

    public void UpdateParameters()
    {//UpdateParameterControls()
    }//UpdateParameterControls()

    public void ResetResults()
    {//ResetResults()
    }//ResetResults() 

    public void UpdateResults()
    {//UpdateResultControls()
    }//UpdateResultControls()

    private void UpdateControl()
    {//UpdateControl()
    }//UpdateControl()

    private void UpdatePhotoBrowserContent()
    {//UpdatePhotoBrowserContent()
    }//UpdatePhotoBrowserContent()
    

    #endregion
    
    #region PhotoDisplayControl Event Handler
    private void mpPhotoDisplayControl_DisplayPaintCompleted(object sender, System.Windows.Forms.PaintEventArgs e, bool pUsingSubSampling)
    {//mpPhotoDisplayControl_DisplayPaintCompleted()
    }//mpPhotoDisplayControl_DisplayPaintCompleted()
        
    private void mpPhotoDisplayControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {//mpPhotoDisplayControl_MouseMove()
    }//mpPhotoDisplayControl_MouseMove()
    
    #endregion

    #region AiconPhotoBrowserControl Event Handler
    private void PhotosBrowserControl_ImageSelectionChanged(String ppFileName)
    {//PhotosBrowserControl_ImageSelectionChanged()
    }//PhotosBrowserControls_ImageSelectionChanged() 
    
    private void PhotosBrowserControl_DeleteSelectedImage(String ppFileName, int ppIndex)
    {//mpAiconPhotoBrowserControl_DeleteSelectedImage()
    }//mpAiconPhotoBrowserControl_DeleteSelectedImage() 
        
    private void PhotosBrowserControl_DeleteSelectedImages(StringCollection ppFileName, int[] ppIndices)
    {//mpAiconPhotoBrowserControl_DeleteSelectedImages()
    }//mpPhotosBrowserControl_DeleteSelectedImages() 
        
    #endregion

    #region Accessory Methods
    /// <summary>
    /// Each child gets its layout and text from the resource set under its own name, and the
    /// control itself uses the "$this" key. SuspendLayout and ResumeLayout(false) batch all these
    /// property changes, so layout is not recomputed after each one and is not forced when layout
    /// resumes.
    /// </summary>
    private void InitializeComponent()
    {//InitializeComponent()
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AiconPhotoControl));
      this.mpPhotoDisplayControl = new PhotoDisplay.PhotoDisplayControl();
      this.mpAiconPhotoBrowserControl = new PhotoDisplay.ZentenoPhotoBrowserControl();
      this.SuspendLayout();
      // 
      // mpPhotoDisplayControl
      // 
      ((Control)(this.mpPhotoDisplayControl)).AccessibleDescription = null;
      ((Control)(this.mpPhotoDisplayControl)).AccessibleName = null;
      resources.ApplyResources(this.mpPhotoDisplayControl, "mpPhotoDisplayControl");
      ((Control)(this.mpPhotoDisplayControl)).BackgroundImage = null;
      this.mpPhotoDisplayControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      ((Control)(this.mpPhotoDisplayControl)).Font = null;
      ((Control)(this.mpPhotoDisplayControl)).Name = "mpPhotoDisplayControl";
      this.mpPhotoDisplayControl.ShowGrayLevel = true;
      this.mpPhotoDisplayControl.ShowImageName = true;
      this.mpPhotoDisplayControl.ShowSubSamplingMenu = false;
      this.mpPhotoDisplayControl.ShowZoomValue = true;
      this.mpPhotoDisplayControl.SubSampling = false;
      ((Control)(this.mpPhotoDisplayControl)).TabStop = false;
      // 
      // mpAiconPhotoBrowserControl
      // 
      ((Control)(this.mpAiconPhotoBrowserControl)).AccessibleDescription = null;
      ((Control)(this.mpAiconPhotoBrowserControl)).AccessibleName = null;
      resources.ApplyResources(this.mpAiconPhotoBrowserControl, "mpAiconPhotoBrowserControl");
      ((Control)(this.mpAiconPhotoBrowserControl)).BackgroundImage = null;
      ((Control)(this.mpAiconPhotoBrowserControl)).Font = null;
      ((Control)(this.mpAiconPhotoBrowserControl)).Name = "mpAiconPhotoBrowserControl";
      // 
      // AiconPhotoControl
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.BackgroundImage = null;
      this.Controls.Add(this.mpPhotoDisplayControl);
      this.Controls.Add(this.mpAiconPhotoBrowserControl);
      this.Font = null;
      this.Name = "AiconPhotoControl";
      this.ResumeLayout(false);

    }//InitializeComponent() 

    /// <summary>
    /// Both branches call base.Dispose. When disposing is true, the finally block makes sure the
    /// base still runs even if clean-up inside the try throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {//Dispose()
      if (disposing)
      {
        try
        {//Clean-up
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

  }//public class AiconPhotoControl
}//namespace PositioningHandyScanGui
