using System;
using System.IO;

namespace PositioningHandyScanGui
{
  public partial class AiconPhotoControl
  {
    /// <summary>
    /// Shows the photos of the Aicon images folder in the browser (the ones no longer there are
    /// taken out); without a folder the browser is emptied.
    /// </summary>
    public unsafe void UpdatePhotos()
    {//UpdatePhotos()
      mpAiconIntegration->GetImagesPath(out mpAiconImagesPath);

      if (Directory.Exists(mpAiconImagesPath))
        mpAiconPhotoBrowserControl.PopulateBrowser(mpAiconImagesPath, true);
      else
        mpAiconPhotoBrowserControl.ClearAllFromBrowser();
    }//UpdatePhotos()

    /// <summary>
    /// The photo view takes no modifier keys (like the model view's).
    /// </summary>
    public void SpecialKeyDown(ProcessGui.SpecialKey pSpecialKey)
    {//SpecialKeyDown()
    }//SpecialKeyDown()

    public void SpecialKeyUp(ProcessGui.SpecialKey pSpecialKey)
    {//SpecialKeyUp()
    }//SpecialKeyUp()
  }//public class AiconPhotoControl
}//namespace PositioningHandyScanGui
