using System;
using System.Windows.Forms;
using UtilitiesGui;

namespace PhotogrammetryGui
{
   /// <summary>
   /// The members of the manager GUI that the part calls and its files did not hold.
   /// </summary>
   public unsafe partial class PhotogrammetryManagerGui
   {
      /// <summary>
      /// Leaves photogrammetry mode (called by the main program): a running acquisition is stopped
      /// first, then PhotogrammetryStopped tells whether the session holds a model. False when
      /// the mode was not started.
      /// </summary>
      public bool StopPhotogrammetry()
      {
         if (!mInPhotogrammetryMode)
            return false;
         StopPhotoAcquisition();
         mInPhotogrammetryMode = false;
         if (PhotogrammetryStopped != null)
            PhotogrammetryStopped(!IsPhotogrammetryEmpty());
         return true;
      }

      /// <summary>
      /// The photogrammetry sensor's type, as the main window's title names it: the sensor's
      /// configuration key ("" without a manager).
      /// </summary>
      public string GetSensorType()
      {
         return GetSensorKey();
      }

      /// <summary>
      /// Asks the engine whether the photogrammetry licence is valid; without a manager it is not.
      /// When it is not, the user is told (if pop-ups are on).
      /// </summary>
      private bool ValidateLicense()
      {
         if (mpPhotogrammetryManager != null && Photogrammetry.cpp.PhotogrammetryManager_IsLicenseValid(mpPhotogrammetryManager))
            return true;

         if (mShowPopUps)
            MessageBox.Show(GetParentNativeWindow(), mpStringManager.GetString("PhotogrammetryManagerGuiLicenseNotValid"),
               GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
         return false;
      }

      /// <summary>
      /// Makes a new reference frame from the first three selected targets, then reloads the
      /// parameters so the frame choice lists it. With fewer than three selected the user is told
      /// and the choice shown again as it was. ppOwner owns the message box (the parent when null).
      /// </summary>
      internal void AddReferenceFrame(IWin32Window ppOwner)
      {
         if (IsSessionValid())
         {
            if (Photogrammetry.cpp.Photogrammetry_AddReferenceFrame(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)) >= 0)
            {
               mpUserParametersPhotogrammetry.ResetParameters();
               return;
            }
            MessageBox.Show(ppOwner != null ? ppOwner : GetParentNativeWindow(), mpStringManager.GetString("PhotogrammetryManagerGuiReferenceFrameSelection"),
               GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
         if (mpUserParametersControl != null)
            mpUserParametersControl.Update();
      }
   }
}
