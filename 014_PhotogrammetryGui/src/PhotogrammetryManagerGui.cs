/*
 * Connects a native photogrammetry manager, reached through a raw pointer and Photogrammetry.cpp
 * calls, to a set of WinForms views: a 3D viewer, a photo display, a photo browser, a features
 * table, and the details and user-parameter panels. Thirteen ManagedCallback objects are built in
 * the constructor, registered with the native manager on attach and cleared on detach. Their
 * handlers refresh whichever views already exist and raise this class's events. Views are built
 * lazily by getters, and the four side panels change placement only while photogrammetry mode is
 * on.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Resources;
using System.Reflection;
using ProcessGui;
using UtilitiesGui;

namespace PhotogrammetryGui
{
   public unsafe partial class PhotogrammetryManagerGui : IDisposable
   {
      /// <summary>
      /// With disposing false nothing is released; all managed cleanup goes through
      /// DisposeManagedResources.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            DisposeManagedResources();
         }
      }

      /// <summary>
      /// Calls the protected overload with true, then tells the garbage collector that this
      /// instance needs no finalization.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Starts with no native manager, no parent and no views; each view is created the first time
      /// its getter is called. The thirteen callback wrappers are made and wired to their handlers
      /// here, but the native side learns of them only in AttachPhotogrammetryManager.
      /// </summary>
      public PhotogrammetryManagerGui()
      {
         mpPhotogrammetryManager = null;

         mInPhotogrammetryMode = false;
         mAssociationStartedAfterStopAcquisition = false;

         mpParentForm = null;

         mpMainPhotogrammetryControl = null;
         mpConfigureSystemControl = null;
         mpViewer3dPhotogrammetry = null;
         mpPhotoDisplayPhotogrammetry = null;
         mpPhotoBrowser = null;
         mpPhotoBrowserForm = null;
         mpFeaturesTable = null;
         mpFeaturesTableForm = null;
         mpDetailsPhotogrammetryControl = null;
         mpDetailsPhotogrammetryForm = null;
         mpUserParametersControl = null;
         mpUserParametersControlForm = null;

         // Every panel starts Hidden, so a later Docked or Floating request counts as a change in
         // the setters.
         mPhotoBrowserState = StatusFormState.Hidden;
         mFeaturesTableState = StatusFormState.Hidden;
         mDetailsPhotogrammetyState = StatusFormState.Hidden;
         mUserParametersControlState = StatusFormState.Hidden;

         mpWaitingForm = null;
         mpProgressUpdateForm = null;

         mShowPopUps = true;

         // Loads the language chosen in the registry before any localized string is read below.
         UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();

         // One parameter object is shared by this class, the configure-system control and the
         // user-parameters control. Its template request is passed on as this class's own event.
         mpUserParametersPhotogrammetry = new UserParametersPhotogrammetry();
         mpUserParametersPhotogrammetry.UpdateTemplateWithConfigurationRequested += new UserParametersPhotogrammetry.UpdateTemplateWithConfigurationRequestedDelegate(mpUserParametersPhotogrammetry_UpdateTemplateWithConfigurationRequested);

         // Embedded resource tables of this assembly. Every message box text and title below is
         // looked up through mpStringManager.
         mpStringManager = new ResourceManager("PhotogrammetryGui.StringTable",Assembly.GetExecutingAssembly());
         mpImageManager = new ResourceManager("PhotogrammetryGui.ImageTable", Assembly.GetExecutingAssembly());
         mpModelManager = new ResourceManager("PhotogrammetryGui.ModelTable", Assembly.GetExecutingAssembly());

         // Each wrapper turns a native notification into a ManagedNotification event that carries
         // a uint. The handler methods below receive that value as pData.
         mpPhotogrammetryManager_AcquisitionStartedCallback = new ManagedCallback();
         mpPhotogrammetryManager_AcquisitionStoppedCallback = new ManagedCallback();
         mpPhotogrammetryManager_PhotoAcquisitionMessageCallback = new ManagedCallback();
         mpPhotogrammetryManager_AssociationStartedCallback = new ManagedCallback();
         mpPhotogrammetryManager_AssociationCompletedCallback = new ManagedCallback();
         mpPhotogrammetryManager_FinalizationCompletedCallback = new ManagedCallback();
         mpPhotogrammetryManager_ImageAddedCallback = new ManagedCallback();
         mpPhotogrammetryManager_AssociationDoneCallback = new ManagedCallback();
         mpPhotogrammetryManager_SelectedPoseChangedCallback = new ManagedCallback();
         mpPhotogrammetryManager_SelectedEntityChangedCallback = new ManagedCallback();
         mpPhotogrammetryManager_ResetRequestedCallback = new ManagedCallback();
         mpPhotogrammetryManager_ResetCompletedCallback = new ManagedCallback();
         mpPhotogrammetryManager_EntitiesStateChangedCallback = new ManagedCallback();

         mpPhotogrammetryManager_AcquisitionStartedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_AcquisitionStartedCallback_Notification);
         mpPhotogrammetryManager_AcquisitionStoppedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_AcquisitionStoppedCallback_Notification);
         mpPhotogrammetryManager_PhotoAcquisitionMessageCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_PhotoAcquisitionMessageCallback_Notification);
         mpPhotogrammetryManager_AssociationStartedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_AssociationStartedCallback_Notification);
         mpPhotogrammetryManager_AssociationCompletedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_AssociationCompletedCallback_Notification);
         mpPhotogrammetryManager_FinalizationCompletedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_FinalizationCompletedCallback_Notification);
         mpPhotogrammetryManager_ImageAddedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_ImageAddedCallback_Notification);
         mpPhotogrammetryManager_AssociationDoneCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_AssociationDoneCallback_Notification);
         mpPhotogrammetryManager_SelectedPoseChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_SelectedPoseChangedCallback_Notification);
         mpPhotogrammetryManager_SelectedEntityChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_SelectedEntityChangedCallback_Notification);
         mpPhotogrammetryManager_ResetRequestedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_ResetRequestedCallback_Notification);
         mpPhotogrammetryManager_ResetCompletedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_ResetCompletedCallback_Notification);
         mpPhotogrammetryManager_EntitiesStateChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(mpPhotogrammetryManager_EntitiesStateChangedCallback_Notification);
      }

      /// <summary>
      /// Order matters here. The native manager is detached first, so all thirteen native
      /// registrations are set to null before the wrappers they point at are disposed. Views and
      /// tool forms are then disposed and their fields set to null, so a later getter call builds
      /// fresh ones.
      /// </summary>
      private void DisposeManagedResources()
      {
         DetachPhotogrammetryManager();

         // Removing through a new delegate instance works because delegate equality compares the
         // target and the method.
         mpUserParametersPhotogrammetry.UpdateTemplateWithConfigurationRequested -= new UserParametersPhotogrammetry.UpdateTemplateWithConfigurationRequestedDelegate(mpUserParametersPhotogrammetry_UpdateTemplateWithConfigurationRequested);

         if (mpPhotogrammetryManager_AcquisitionStartedCallback != null)
				mpPhotogrammetryManager_AcquisitionStartedCallback.Dispose();
         if (mpPhotogrammetryManager_AcquisitionStoppedCallback != null)
            mpPhotogrammetryManager_AcquisitionStoppedCallback.Dispose();
         if (mpPhotogrammetryManager_PhotoAcquisitionMessageCallback != null)
            mpPhotogrammetryManager_PhotoAcquisitionMessageCallback.Dispose();
         if (mpPhotogrammetryManager_AssociationStartedCallback != null)
            mpPhotogrammetryManager_AssociationStartedCallback.Dispose();
         if (mpPhotogrammetryManager_AssociationCompletedCallback != null)
            mpPhotogrammetryManager_AssociationCompletedCallback.Dispose();
         if (mpPhotogrammetryManager_FinalizationCompletedCallback != null)
            mpPhotogrammetryManager_FinalizationCompletedCallback.Dispose();
         if (mpPhotogrammetryManager_ImageAddedCallback != null)
				mpPhotogrammetryManager_ImageAddedCallback.Dispose();
         if (mpPhotogrammetryManager_AssociationDoneCallback != null)
				mpPhotogrammetryManager_AssociationDoneCallback.Dispose();
         if (mpPhotogrammetryManager_SelectedPoseChangedCallback != null)
            mpPhotogrammetryManager_SelectedPoseChangedCallback.Dispose();
         if (mpPhotogrammetryManager_SelectedEntityChangedCallback != null)
				mpPhotogrammetryManager_SelectedEntityChangedCallback.Dispose();
         if (mpPhotogrammetryManager_ResetRequestedCallback != null)
				mpPhotogrammetryManager_ResetRequestedCallback.Dispose();
         if (mpPhotogrammetryManager_ResetCompletedCallback != null)
				mpPhotogrammetryManager_ResetCompletedCallback.Dispose();
         if (mpPhotogrammetryManager_EntitiesStateChangedCallback != null)
            mpPhotogrammetryManager_EntitiesStateChangedCallback.Dispose();

         if (mpMainPhotogrammetryControl != null)
         {
            mpMainPhotogrammetryControl.Dispose();
            mpMainPhotogrammetryControl = null;
         }
         if (mpConfigureSystemControl != null)
         {
            mpConfigureSystemControl.Dispose();
            mpConfigureSystemControl = null;
         }
         if (mpViewer3dPhotogrammetry != null)
         {
            mpViewer3dPhotogrammetry.Dispose();
            mpViewer3dPhotogrammetry = null;
         }
         if (mpPhotoDisplayPhotogrammetry != null)
         {
            mpPhotoDisplayPhotogrammetry.Dispose();
            mpPhotoDisplayPhotogrammetry = null;
         }
         if (mpPhotoBrowser != null)
         {
            mpPhotoBrowser.Dispose();
            mpPhotoBrowser = null;
         }
         if (mpPhotoBrowserForm != null)
         {
            mpPhotoBrowserForm.VxGenericToolFormClosed -= new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpPhotoBrowserFormFormClosed_Notification);

            if (mpPhotoBrowserForm != null)
               mpPhotoBrowserForm.Dispose();
            mpPhotoBrowserForm = null;
         }
         if (mpFeaturesTable != null)
         {
            mpFeaturesTable.Dispose();
            mpFeaturesTable = null;
         }
         if (mpFeaturesTableForm != null)
         {
            mpFeaturesTableForm.Dispose();
            mpFeaturesTableForm = null;
         }
         if (mpDetailsPhotogrammetryForm != null)
         {
            mpDetailsPhotogrammetryForm.Dispose();
            mpDetailsPhotogrammetryForm = null;
         }
         if (mpDetailsPhotogrammetryControl != null)
         {
            mpDetailsPhotogrammetryControl.Dispose();
            mpDetailsPhotogrammetryControl = null;
         }
         if (mpUserParametersControlForm != null)
         {
            mpUserParametersControlForm.Dispose();
            mpUserParametersControlForm = null;
         }
         if (mpUserParametersControl != null)
         {
            mpUserParametersControl.Dispose();
            mpUserParametersControl = null;
         }
      }

      /// <summary>
      /// Replaces any current manager. DetachPhotogrammetryManager runs first, so a previous
      /// manager loses its callbacks and the views are cleared even when the new pointer is null.
      /// With a non-null pointer, all thirteen callbacks are registered, the shared parameters are
      /// bound and reset, and each view that already exists is refreshed. Views created later fill
      /// themselves in their getters.
      /// </summary>
      public void AttachPhotogrammetryManager(void* ppPhotogrammetryManager)
      {
         DetachPhotogrammetryManager();

         // The cast comes before the null test, so a null argument leaves the field null and the
         // rest of the attach is skipped.
         mpPhotogrammetryManager = (PhotogrammetryManager*)ppPhotogrammetryManager;

         if (ppPhotogrammetryManager != null)
         {
            // The wrappers are fields kept for the life of this object. They are disposed only
            // after DetachPhotogrammetryManager has unregistered them.
            Photogrammetry.cpp.PhotogrammetryManager_AttachAcquisitionStartedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_AcquisitionStartedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachAcquisitionStoppedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_AcquisitionStoppedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachPhotoAcquisitionMessageCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_PhotoAcquisitionMessageCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachAssociationStartedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_AssociationStartedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachAssociationCompletedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_AssociationCompletedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachFinalizationCompletedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_FinalizationCompletedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachImageAddedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_ImageAddedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachAssociationDoneCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_AssociationDoneCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachSelectedPoseChangedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_SelectedPoseChangedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachSelectedEntityChangedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_SelectedEntityChangedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachResetRequestedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_ResetRequestedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachResetCompletedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_ResetCompletedCallback.GetUnmanagedCallback());
            Photogrammetry.cpp.PhotogrammetryManager_AttachEntitiesStateChangedCallback(mpPhotogrammetryManager, mpPhotogrammetryManager_EntitiesStateChangedCallback.GetUnmanagedCallback());

            // ResetParameters is called only after the parameters object is bound to the new
            // pointer.
            mpUserParametersPhotogrammetry.AttachPhotogrammetryManager(mpPhotogrammetryManager);
            mpUserParametersPhotogrammetry.ResetParameters();

            if (mpViewer3dPhotogrammetry != null)
            {
               mpViewer3dPhotogrammetry.UpdateViewer3dCommands();
               // The viewpoint command is updated with (true, false, false), the same arguments
               // the ResetCompleted handler uses.
               mpViewer3dPhotogrammetry.UpdateViewpointCommand(true, false, false);
            }
            if (mpFeaturesTable != null)
               mpFeaturesTable.Populate();
            // A manager can exist without a session, so the selected pose is read only when
            // GetPhotogrammetrySession returns non-null.
            if (mpPhotoDisplayPhotogrammetry != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null)
               mpPhotoDisplayPhotogrammetry.DisplayImage(Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)));
            if (mpPhotoBrowser != null)
               mpPhotoBrowser.PopulateBrowserWithPhotogrammetry();
            if (mpDetailsPhotogrammetryControl != null)
               mpDetailsPhotogrammetryControl.Update();
            if (mpUserParametersControl != null)
               mpUserParametersControl.Update();
         }

         // This sits outside the null test, so attaching null still refreshes the configure-system
         // control.
         if (mpConfigureSystemControl != null)
            mpConfigureSystemControl.UpdatePhotoAcquisitionProcess();
      }

      /// <summary>
      /// Can be called with no manager attached. The native part is then skipped, but the
      /// parameters object is still unbound and any existing 3D commands, table rows, photo and
      /// browser entries are cleared. The ResetRequested handler clears the same views.
      /// </summary>
      public void DetachPhotogrammetryManager()
      {
         if (mpPhotogrammetryManager != null)
         {
				// Passing null for each callback removes the registration on the native side,
				// matching the thirteen attach calls.
				Photogrammetry.cpp.PhotogrammetryManager_AttachAcquisitionStartedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachAcquisitionStoppedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachPhotoAcquisitionMessageCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachAssociationStartedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachAssociationCompletedCallback(mpPhotogrammetryManager, null);
            Photogrammetry.cpp.PhotogrammetryManager_AttachFinalizationCompletedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachImageAddedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachAssociationDoneCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachSelectedPoseChangedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachSelectedEntityChangedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachResetRequestedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachResetCompletedCallback(mpPhotogrammetryManager, null);
				Photogrammetry.cpp.PhotogrammetryManager_AttachEntitiesStateChangedCallback(mpPhotogrammetryManager, null);

            mpPhotogrammetryManager = null;
         }
         mpUserParametersPhotogrammetry.AttachPhotogrammetryManager(null);

         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.ClearViewer3dCommands();
         if (mpFeaturesTable != null)
            mpFeaturesTable.Clear();
         if (mpPhotoDisplayPhotogrammetry != null)
            mpPhotoDisplayPhotogrammetry.DisplayImage(null);
         if (mpPhotoBrowser != null)
            mpPhotoBrowser.ClearAllFromBrowser();
      }

      /// <summary>
      /// Reads the configuration key through the manager pointer itself and converts it to a
      /// managed string with new string(...). Unlike GetSensorId it needs no session. Returns ""
      /// when nothing is attached.
      /// </summary>
      public string GetSensorKey()
      {
         if (mpPhotogrammetryManager != null)
            return new string(Photogrammetry.cpp.Photogrammetry_GetConfigurationKey(mpPhotogrammetryManager));

         return "";
      }

      /// <summary>
      /// Needs both a manager and a session; otherwise it returns "".
      /// </summary>
      public string GetSensorId()
      {
         if (mpPhotogrammetryManager != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null)
            return new string(Photogrammetry.cpp.Photogrammetry_GetSensorId(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)));

         return "";
      }

      /// <summary>
      /// A bare native window is kept only as the owner. mpParentForm is cleared, so code that
      /// needs a Form gets null: parent activation after dialogs, the owner of the waiting and
      /// progress forms, and BeginInvoke for pop-ups.
      /// </summary>
      public void AttachParentForm(IWin32Window ppParent)
      {
         mpParentForm = null;
         mpParentNativeWindow = ppParent;
      }

      /// <summary>
      /// The Form is stored in both fields, so it serves as the owner for message boxes and as the
      /// Form used for activation and thread marshaling.
      /// </summary>
      public void AttachParentForm(Form ppParent)
      {
         mpParentForm = ppParent;
         mpParentNativeWindow = ppParent;
      }

      public void DetachParentForm()
      {
         mpParentForm = null;
         mpParentNativeWindow = null;
      }

      /// <summary>
      /// Null when the parent was attached as a plain IWin32Window.
      /// </summary>
      public Form GetParentForm()
      {
         return mpParentForm;
      }

      /// <summary>
      /// Prefers the Form when one is attached; otherwise it returns the native window, which may
      /// also be null.
      /// </summary>
      public IWin32Window GetParentNativeWindow()
      {
         if (mpParentForm != null)
            return mpParentForm;
         return mpParentNativeWindow;
      }

      /// <summary>
      /// mShowPopUps gates the sensor-not-initialized box, the photo acquisition message pop-ups
      /// and the internal-error form, and it is handed to ProgressUpdateForm. Finalization results,
      /// delete confirmations and the parameter-change question are shown regardless.
      /// </summary>
      public void EnablePopUps()
      {
         mShowPopUps = true;
      }

      public void DisablePopUps()
      {
         mShowPopUps = false;
      }

      /// <summary>
      /// Timing statistics are switched on only when a session exists; otherwise the call does
      /// nothing.
      /// </summary>
      public void EnableDiagnosticMode()
      {
         if (mpPhotogrammetryManager != null)
         {
            if ((IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero)
               Photogrammetry.cpp.Photogrammetry_EnableTimingStatistics(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
         }
      }

      /// <summary>
      /// The configuration's temporary folder is copied first, then statistics are switched off.
      /// The copy goes into a Photogrammetry subfolder of ppPath, so for ppPath "Out" the target is
      /// "Out\Photogrammetry". Nothing happens without a manager and a session.
      /// </summary>
      public void DisableDiagnosticMode(string ppPath)
      {
         if (mpPhotogrammetryManager != null)
         {
				if ((IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero)
				{
               UtilitiesGui.Utilities.CopyFolder(new string(Photogrammetry.cpp.Configuration_GetTemporaryPath(Photogrammetry.cpp.Photogrammetry_GetConfiguration(Photogrammetry.cpp.
                                                 PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)))),ppPath + "\\Photogrammetry");
				   Photogrammetry.cpp.Photogrammetry_DisableTimingStatistics(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
				}
         }
      }

      /// <summary>
      /// Does nothing while photogrammetry mode is on (StopPhotogrammetry leaves it). The panel
      /// state setters also do nothing until this flag is set.
      /// </summary>
      public void StartPhotogrammetry()
      {
         if (!mInPhotogrammetryMode)
         {
            ValidateLicense();

            // Set before the state setters below, because each setter does nothing while this flag
            // is false.
            mInPhotogrammetryMode = true;

            // The details and parameters panels have no stored state: they are docked in the main
            // window's left side before the start is announced, so its update shows them.
            SetDetailsPhotogrammetryControlState(StatusFormState.Docked);
            SetUserParametersControlState(StatusFormState.Docked);

            // Raised after the two panels are docked and before the browser and features table
            // states are restored.
            if (PhotogrammetryStarted != null)
               PhotogrammetryStarted();

            // Saved states come back from the registry as ints cast to StatusFormState. If the
            // current state is still Hidden, a saved Hidden value changes nothing, while a saved
            // Floating value builds and shows the tool form.
            SetPhotoBrowserState((StatusFormState)(UtilitiesGui.RegistryManager.Instance.PhotogrammetryMainControl_PhotoBrowser_StatusFormState.GetInt()));
            SetFeaturesTableState((StatusFormState)(UtilitiesGui.RegistryManager.Instance.PhotogrammetryMainControl_FeaturesTable_StatusFormState.GetInt()));

            // The colors are set up before the 3D commands are rebuilt.
            if (mpViewer3dPhotogrammetry != null)
            {
               mpViewer3dPhotogrammetry.InitializeColor3d();
               mpViewer3dPhotogrammetry.UpdateViewer3dCommands();
            }
            if (mpDetailsPhotogrammetryControl != null)
               mpDetailsPhotogrammetryControl.Update();
            if (mpUserParametersControl != null)
               mpUserParametersControl.Update();
            // Warns when Calibration_GetAreInteriorEstimated returns true for the session. This
            // box is shown even when pop-ups are disabled.
            if (mpPhotogrammetryManager != null)
            {
				   if ((IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero &&
					   Photogrammetry.cpp.Calibration_GetAreInteriorEstimated(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)))
                  System.Windows.Forms.MessageBox.Show(((mpParentForm != null) ? (IWin32Window)mpParentForm : mpParentNativeWindow), mpStringManager.GetString("PhotogrammetryManagerCameraEstimatedParameters"),
                     UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleWarning"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
         }
      }

      public bool IsPhotogrammetryStarted()
      {
         return mInPhotogrammetryMode;
      }

      /// <summary>
      /// Pauses 100 ms on the calling thread before any check. Nothing happens without a manager,
      /// when ValidateLicense returns false, or when acquisition is already running. If the sensor
      /// is still not initialized after a connect attempt, the method returns before any event is
      /// raised. Otherwise move-object mode is enabled, the start-requested event is raised and the
      /// native start is issued.
      /// </summary>
      public void StartPhotoAcquisition()
      {
         Thread.Sleep(100);

         if (mpPhotogrammetryManager != null && ValidateLicense())
         {
            if (!Photogrammetry.cpp.PhotogrammetryManager_IsAcquisitionStarted(mpPhotogrammetryManager))
            {
               // Pending parameter edits are settled with the user before the camera is touched.
               CheckUserParametersPhotogrammetry();

               // Connects once and then tests again; a second failure is reported, not retried.
               if (!Photogrammetry.cpp.PhotogrammetryManager_IsSensorInitialized(mpPhotogrammetryManager))
                  Photogrammetry.cpp.PhotogrammetryManager_ConnectCamera(mpPhotogrammetryManager);
               if (!Photogrammetry.cpp.PhotogrammetryManager_IsSensorInitialized(mpPhotogrammetryManager))
               {
                  if (mShowPopUps)
                  {
                     // Shown only when pop-ups are enabled; the method returns either way.
                     MessageBox.Show(GetParentNativeWindow(), mpStringManager.GetString("MessageSensorNotInitialized"),
                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("ConfigurationGuiFormMessageTitleWarning"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  }

                  return;
               }

               if (mpViewer3dPhotogrammetry != null)
                  mpViewer3dPhotogrammetry.EnableMoveObjectMode();

               // Raised before PhotogrammetryManager_StartAcquisition is called, so listeners hear
               // the request first.
               if (PhotogrammetryAcquisitionStartRequested != null)
                  PhotogrammetryAcquisitionStartRequested();

               // Completion is not awaited here. PhotogrammetryAcquisitionStartCompleted arrives
               // later through the AcquisitionStarted callback.
               Photogrammetry.cpp.PhotogrammetryManager_StartAcquisition(mpPhotogrammetryManager);
            }
         }
      }

      /// <summary>
      /// Does nothing unless a manager is attached and acquisition is running. The stop-requested
      /// event is raised before the native stop. The completion event comes from the
      /// AcquisitionStopped handler or the AssociationCompleted handler, depending on whether
      /// association began.
      /// </summary>
      public void StopPhotoAcquisition()
      {
         if (mpPhotogrammetryManager != null && Photogrammetry.cpp.PhotogrammetryManager_IsAcquisitionStarted(mpPhotogrammetryManager))
         {
            if (PhotogrammetryAcquisitionStopRequested != null)
               PhotogrammetryAcquisitionStopRequested();

            Photogrammetry.cpp.PhotogrammetryManager_StopAcquisition(mpPhotogrammetryManager);
         }
      }

      /// <summary>
      /// False when no manager is attached.
      /// </summary>
      public bool IsPhotogrammetryAcquisitionStarted()
      {
         if (mpPhotogrammetryManager != null)
            return Photogrammetry.cpp.PhotogrammetryManager_IsAcquisitionStarted(mpPhotogrammetryManager);
         return false;
      }

      /// <summary>
      /// Reports empty when there is no manager or no session, so callers treat a missing session
      /// like an empty one.
      /// </summary>
      public bool IsPhotogrammetryEmpty()
      {
         if (mpPhotogrammetryManager != null)
         {
            if ((IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero)
               return Photogrammetry.cpp.Photogrammetry_GetIsEmpty(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
         }

         return true;
      }

      /// <summary>
      /// Runs only with a manager whose session is not in association. Pending parameter edits are
      /// settled first. If the session lacks the minimum for finalization, the last measure status
      /// is shown and the method returns. Otherwise a stoppable waiting form is shown,
      /// FinalizeModelWrapper runs through StartAndWaitForCompletion, and the user may then store
      /// the calibration in the configuration.
      /// </summary>
      public void FinalizeModel()
      {
         if (mpPhotogrammetryManager != null && !Photogrammetry.cpp.Photogrammetry_IsAssociationStarted(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)))
         {
            CheckUserParametersPhotogrammetry();
            if (!Photogrammetry.cpp.Photogrammetry_HasMinimumRequirementsForFinalization(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)))
            {
               ShowFinalizationResultMessage();
               return;
            }
            // Must be assigned before the wrapper runs, because FinalizeModelWrapper reads
            // GetStopRequested from this form.
            mpWaitingForm = new ProcessGui.WaitingForm(true);
            mpWaitingForm.ShowFormStoppableDialog(UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("PhotogrammetryManagerGuiFinalizeModel"), mpParentForm, true);

            UtilitiesGui.Utilities.StartAndWaitForCompletion(FinalizeModelWrapper);

            // Saving needs a valid session, estimated interior parameters and a successful
            // finalization. Because && short-circuits, the question box appears only when all
            // three hold, and answering No leaves the configuration unchanged.
            bool acceptModel = IsSessionValid();
            acceptModel = Photogrammetry.cpp.Calibration_GetAreInteriorEstimated(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)) && acceptModel;
				if (Photogrammetry.cpp.Photogrammetry_FinalizationSucceeded(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)) && acceptModel &&
                System.Windows.Forms.MessageBox.Show(GetParentNativeWindow(), mpStringManager.GetString("PhotogrammetryManagerCameraSaveParameters"),
                                                   UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleQuestion"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
					// Storing the calibration also marks the session as not offline, then asks
					// listeners to update their template from the new configuration.
					Photogrammetry.cpp.Photogrammetry_AddCalibrationToConfiguration(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
					Photogrammetry.cpp.Photogrammetry_SetIsOffline(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager), false);

               if (UpdateTemplateWithConfigurationRequested != null)
                  UpdateTemplateWithConfigurationRequested();
            }
            // Runs whether or not the calibration was saved.
            mpWaitingForm.CloseForm();
            if (mpWaitingForm != null)
               mpWaitingForm.Dispose();
            mpWaitingForm = null;

            // Returns focus to the parent after the waiting form. With only a native window
            // attached, no activation happens.
            if (mpParentForm != null)
               mpParentForm.Activate();
         }
      }

      /// <summary>
      /// Created once with this manager as owner and docked to fill its host; later calls return
      /// the same instance.
      /// </summary>
      public PhotogrammetryControl GetPhotogrammetryControl()
      {
         if (mpMainPhotogrammetryControl == null)
         {
            mpMainPhotogrammetryControl = new PhotogrammetryControl(this);
            mpMainPhotogrammetryControl.Dock = DockStyle.Fill;
         }
         return mpMainPhotogrammetryControl;
      }

      /// <summary>
      /// Receives the same UserParametersPhotogrammetry object as the parameters control, so both
      /// work on one parameter set.
      /// </summary>
      public ConfigureSystemControl GetConfigureSystemControl()
      {
         if (mpConfigureSystemControl == null)
            mpConfigureSystemControl = new ConfigureSystemControl(this,mpUserParametersPhotogrammetry);
         return mpConfigureSystemControl;
      }

      /// <summary>
      /// These viewer helpers act only once the 3D viewer has been created; before that they do
      /// nothing.
      /// </summary>
      public void EnableMoveObjectMode()
      {
         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.EnableMoveObjectMode();
      }

      public void DisableMoveObjectMode()
      {
         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.DisableMoveObjectMode();
      }

      /// <summary>
      /// Reports true when no viewer exists yet.
      /// </summary>
      public bool IsFeaturesMoveObjectModeEnabled()
      {
         if (mpViewer3dPhotogrammetry != null)
            return mpViewer3dPhotogrammetry.IsFeaturesMoveObjectModeEnabled();
         return true;
      }

      public void SetFeaturesSelectionMode(Viewer3d.SelectionMode pSelectionMode)
      {
         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.SetSelectionMode(pSelectionMode);
      }

      /// <summary>
      /// Without a viewer the mode reads as NoSelection.
      /// </summary>
      public Viewer3d.SelectionMode GetFeaturesSelectionMode()
      {
         if (mpViewer3dPhotogrammetry != null)
            return mpViewer3dPhotogrammetry.GetFeaturesSelectionMode();

         return  Viewer3d.SelectionMode.NoSelection;
      }

      /// <summary>
      /// Acts on the session's selection only; no view is refreshed here.
      /// </summary>
      public void ClearSelection()
      {
         if (mpPhotogrammetryManager != null)
         {
            if ((IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero)
               Photogrammetry.cpp.Photogrammetry_DeselectAll(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
         }
      }

      /// <summary>
      /// Same guards as ClearSelection: nothing happens without a session.
      /// </summary>
      public void ReverseSelection()
      {
         if (mpPhotogrammetryManager != null)
         {
            if ((IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero)
               Photogrammetry.cpp.Photogrammetry_ReverseSelection(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
         }
      }

      /// <summary>
      /// Each float pointer is reinterpreted as a tvmet.Vector3f, so callers must supply storage of
      /// that size for from, to and up, plus a double for the vertical field of view. The outputs
      /// are left untouched when no viewer exists.
      /// </summary>
      public void GetCurrentViewpoint(float* ppFrom, float* ppTo, float* ppUp, double* prFovY)
      {
         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.GetViewpointManager().GetViewpoint((tvmet.Vector3f*)ppFrom, (tvmet.Vector3f*)ppTo, (tvmet.Vector3f*)ppUp, prFovY);
      }

      /// <summary>
      /// Returns the stored state even outside photogrammetry mode, where the setter ignores
      /// changes.
      /// </summary>
      public StatusFormState GetDetailsPhotogrammetryControlState()
      {
         return mDetailsPhotogrammetyState;
      }

      /// <summary>
      /// This does nothing outside photogrammetry mode or when the state is unchanged. Floating
      /// creates the tool form once and reuses it afterwards. Any other state detaches the control
      /// but keeps the form for later.
      /// </summary>
      public void SetDetailsPhotogrammetryControlState(StatusFormState pState)
      {
         if (mInPhotogrammetryMode && mDetailsPhotogrammetyState != pState)
         {
            mDetailsPhotogrammetyState = pState;
            if (mDetailsPhotogrammetyState == StatusFormState.Floating)
            {
               // The tool form is built on the first float, with StateWindow mode and its saved
               // registry position. Its close handler is subscribed only here, once.
               if (mpDetailsPhotogrammetryForm == null)
               {
                  mpDetailsPhotogrammetryForm = new VxGenericToolForm(VxGenericToolForm.Mode.StateWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_PhotogrammetryDetailsControl);
                  mpDetailsPhotogrammetryForm.VxGenericToolFormClosed += new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpDetailsPhotogrammetryFormFormClosed_Notification);
               }
               mpDetailsPhotogrammetryForm.AddControl(GetDetailsPhotogrammetryControl());
               mpDetailsPhotogrammetryForm.Show();
            }
            else
            {
               if (mpDetailsPhotogrammetryForm != null)
               {
                  mpDetailsPhotogrammetryForm.RemoveControl();
                  if (mpDetailsPhotogrammetryForm.Visible)
                     mpDetailsPhotogrammetryForm.HideForm();
               }
            }
         }
      }

      /// <summary>
      /// Created on first request with no Dock style and no refresh, unlike the viewer, browser and
      /// table getters.
      /// </summary>
      public DetailsPhotogrammetryControl GetDetailsPhotogrammetryControl()
      {
         if (mpDetailsPhotogrammetryControl == null)
         {
            mpDetailsPhotogrammetryControl = new DetailsPhotogrammetryControl(this);
         }
         return mpDetailsPhotogrammetryControl;
      }

      public StatusFormState GetUserParametersControlState()
      {
         return mUserParametersControlState;
      }

      /// <summary>
      /// Follows the same rules as the details panel: changes are ignored outside photogrammetry
      /// mode or when the state is unchanged. Floating builds the tool form once and reuses it, and
      /// other states take the control out and hide the form. Like the details setter, and unlike
      /// the browser and features table setters, it does not report the new state to the main
      /// control.
      /// </summary>
      public void SetUserParametersControlState(StatusFormState pState)
      {
         if (mInPhotogrammetryMode && mUserParametersControlState != pState)
         {
            mUserParametersControlState = pState;
            if (mUserParametersControlState == StatusFormState.Floating)
            {
               if (mpUserParametersControlForm == null)
               {
                  mpUserParametersControlForm = new VxGenericToolForm(VxGenericToolForm.Mode.StateWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_PhotogrammetryUserParamtersControl);
                  mpUserParametersControlForm.VxGenericToolFormClosed += new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpUserParametersControlFormFormClosed_Notification);
               }
               mpUserParametersControlForm.AddControl(GetUserParametersControl());
               mpUserParametersControlForm.Show();
            }
            else
            {
               if (mpUserParametersControlForm != null)
               {
                  mpUserParametersControlForm.RemoveControl();
                  if (mpUserParametersControlForm.Visible)
                     mpUserParametersControlForm.HideForm();
               }
            }
         }
      }

      /// <summary>
      /// Created on first request with the shared parameters object.
      /// </summary>
      public UserParametersPhotogrammetryControl GetUserParametersControl()
      {
         if (mpUserParametersControl == null)
         {
            mpUserParametersControl = new UserParametersPhotogrammetryControl(this, mpUserParametersPhotogrammetry);
         }
         return mpUserParametersControl;
      }

      /// <summary>
      /// True only when a manager is attached and it returns a non-null session.
      /// </summary>
      internal bool IsSessionValid()
      {
         if (mpPhotogrammetryManager != null)
            return (IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero;
         return false;
      }

      /// <summary>
      /// The raw native pointer for sibling classes; null while detached.
      /// </summary>
      internal PhotogrammetryManager* GetPhotogrammetryManager()
      {
         return mpPhotogrammetryManager;
      }

      /// <summary>
      /// Precondition: a manager with a session must be attached. Callers can test IsSessionValid
      /// first.
      /// </summary>
      internal Photogrammetry.cpp.database* GetDatabase()
      {
         return Photogrammetry.cpp.Photogrammetry_GetDatabase(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
      }

      /// <summary>
      /// Same precondition as GetDatabase: an attached manager with a session.
      /// </summary>
      internal Photogrammetry.cpp.configuration* GetConfiguration()
      {
         return Photogrammetry.cpp.Photogrammetry_GetConfiguration(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
      }

      /// <summary>
      /// The string, image and model tables are created in the constructor and live as long as this
      /// object.
      /// </summary>
      internal ResourceManager GetStringManager()
      {
         return mpStringManager;
      }

      internal ResourceManager GetImageManager()
      {
         return mpImageManager;
      }

      internal ResourceManager GetModelManager()
      {
         return mpModelManager;
      }

      /// <summary>
      /// Created on first request and docked to fill its host; later requests return the same
      /// viewer.
      /// </summary>
      internal Viewer3dPhotogrammetry GetViewer3dPhotogrammetry()
      {
         if (mpViewer3dPhotogrammetry == null)
         {
            mpViewer3dPhotogrammetry = new Viewer3dPhotogrammetry(this);
            mpViewer3dPhotogrammetry.Dock = DockStyle.Fill;
         }
         return mpViewer3dPhotogrammetry;
      }

      /// <summary>
      /// On creation the display shows the session's selected pose, so a display created after
      /// attach still shows the current pose.
      /// </summary>
      internal PhotoDisplayPhotogrammetry GetPhotoDisplayPhotogreammetry()
      {
         if (mpPhotoDisplayPhotogrammetry == null)
         {
            mpPhotoDisplayPhotogrammetry = new PhotoDisplayPhotogrammetry(this);
            mpPhotoDisplayPhotogrammetry.Dock = DockStyle.Fill;
            if (mpPhotogrammetryManager != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null)
               mpPhotoDisplayPhotogrammetry.DisplayImage(Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)));
         }
         return mpPhotoDisplayPhotogrammetry;
      }

      /// <summary>
      /// Populated when created, so a browser built after attach shows the current photos.
      /// </summary>
      internal PhotoBrowserControl GetPhotoBrowser()
      {
         if (mpPhotoBrowser == null)
         {
            mpPhotoBrowser = new PhotoBrowserControl(this);
            mpPhotoBrowser.Dock = DockStyle.Fill;
            mpPhotoBrowser.PopulateBrowserWithPhotogrammetry();
         }
         return mpPhotoBrowser;
      }

      /// <summary>
      /// Populated when created, so the table reflects the session even when built after attach.
      /// </summary>
      internal FeaturesTable GetFeaturesTable()
      {
         if (mpFeaturesTable == null)
         {
            mpFeaturesTable = new FeaturesTable(this);
            mpFeaturesTable.Dock = DockStyle.Fill;
            mpFeaturesTable.Populate();
         }
         return mpFeaturesTable;
      }

      internal StatusFormState GetPhotoBrowserState()
      {
         return mPhotoBrowserState;
      }

      /// <summary>
      /// Follows the same pattern as the details panel, but the tool form uses NormalWindow mode
      /// and gets a localized title. After every change the new state is passed to the main control
      /// when it exists.
      /// </summary>
      internal void SetPhotoBrowserState(StatusFormState pState)
      {
         if (mInPhotogrammetryMode && mPhotoBrowserState != pState)
         {
            mPhotoBrowserState = pState;
            if (mPhotoBrowserState == StatusFormState.Floating)
            {
               if (mpPhotoBrowserForm == null)
               {
                  // The browser and features table forms use NormalWindow mode; the details and
                  // parameters forms use StateWindow.
                  mpPhotoBrowserForm = new VxGenericToolForm(VxGenericToolForm.Mode.NormalWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_PhotogrammetryPhotoBrowser);
                  mpPhotoBrowserForm.VxGenericToolFormClosed += new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpPhotoBrowserFormFormClosed_Notification);
						mpPhotoBrowserForm.Text = mpStringManager.GetString("PhotogrammetryGuiPhotoBrowserFormTitle");
               }
               mpPhotoBrowserForm.AddControl(GetPhotoBrowser());
               mpPhotoBrowserForm.Show();
            }
            else
            {
               if (mpPhotoBrowserForm != null)
               {
                  mpPhotoBrowserForm.RemoveControl();
                  if (mpPhotoBrowserForm.Visible)
                     mpPhotoBrowserForm.HideForm();
               }
            }

            // Forwarded after the form handling, so the main control gets the final state,
            // including Hidden after the form is closed.
            if (mpMainPhotogrammetryControl != null)
               mpMainPhotogrammetryControl.SetPhotoBrowserState(mPhotoBrowserState);
         }
      }

      internal StatusFormState GetFeaturesTableState()
      {
         return mFeaturesTableState;
      }

      /// <summary>
      /// Mirrors SetPhotoBrowserState for the features table, with its own saved position and
      /// title, and likewise forwards the new state to the main control.
      /// </summary>
      internal void SetFeaturesTableState(StatusFormState pState)
      {
         if (mInPhotogrammetryMode && mFeaturesTableState != pState)
         {
            mFeaturesTableState = pState;
            if (mFeaturesTableState == StatusFormState.Floating)
            {
               if (mpFeaturesTableForm == null)
               {
                  mpFeaturesTableForm = new VxGenericToolForm(VxGenericToolForm.Mode.NormalWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_PhotogrammetryFeaturesTable);
                  mpFeaturesTableForm.VxGenericToolFormClosed += new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpFeaturesTableFormFormClosed_Notification);
						mpFeaturesTableForm.Text = mpStringManager.GetString("PhotogrammetryGuiFeaturesTableFormTitle");
               }
               mpFeaturesTableForm.AddControl(GetFeaturesTable());
               mpFeaturesTableForm.Show();
            }
            else
            {
               if (mpFeaturesTableForm != null)
               {
                  mpFeaturesTableForm.RemoveControl();
                  if (mpFeaturesTableForm.Visible)
                     mpFeaturesTableForm.HideForm();
               }
            }
            if (mpMainPhotogrammetryControl != null)
               mpMainPhotogrammetryControl.SetFeaturesTableState(mFeaturesTableState);
         }
      }

      /// <summary>
      /// The owner of the confirmation box is the floating browser form when the browser floats,
      /// so the box appears over it. The pose is removed from the session and the browser only
      /// after the user answers Yes.
      /// </summary>
      internal void DeletePose(Photogrammetry.cpp.id_t* prPoseId)
      {
         if (mpPhotogrammetryManager != null)
         {
				if ((IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero)
				{
               IWin32Window parentForm;
					// When the browser floats, its tool form owns the box even if a parent form
					// exists.
					if (mPhotoBrowserState == StatusFormState.Floating)
                  parentForm = mpPhotoBrowserForm;
					else
                  parentForm = (mpParentForm != null) ? (IWin32Window)mpParentForm : mpParentNativeWindow;
               if (MessageBox.Show(parentForm, mpStringManager.GetString("PhotogrammetryManagerGuiDeleteMultiplePose"), 
                  GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
               {
                  // The pose is removed from the session first, then from the browser if one
                  // exists.
                  Photogrammetry.cpp.Photogrammetry_RemovePose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager), prPoseId);
                  if (mpPhotoBrowser != null)
                     mpPhotoBrowser.RemovePose(prPoseId);
               }
					return;
				}
         }
      }

      /// <summary>
      /// Same flow as the pointer overload, but with the single-pose confirmation text. The int id
      /// is cast to uint for the session call.
      /// </summary>
      internal void DeletePose(int pPoseId)
      {
         if (mpPhotogrammetryManager != null)
         {
				if ((IntPtr)Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != IntPtr.Zero)
				{
               IWin32Window parentForm;
					if (mPhotoBrowserState == StatusFormState.Floating)
                  parentForm = mpPhotoBrowserForm;
					else
                  parentForm = (mpParentForm != null) ? (IWin32Window)mpParentForm : mpParentNativeWindow;
               if (MessageBox.Show(parentForm, mpStringManager.GetString("PhotogrammetryManagerGuiDeletePose"), 
                  GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
               {
                  Photogrammetry.cpp.Photogrammetry_RemovePose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager), (uint)pPoseId);
                  if (mpPhotoBrowser != null)
                     mpPhotoBrowser.RemovePose(pPoseId);
               }
					return;
				}
         }
      }

      /// <summary>
      /// Static, so the colors are built by InitializeColor3d on first use. Unmeasured, Removed and
      /// any unlisted status map to the white unmeasured color and ignore pPaleColor. Bad, Poor and
      /// Good return their pale variant when pPaleColor is true. For example, Measure_Poor with
      /// pPaleColor true gives the (255,255,210) color.
      /// </summary>
      internal static Viewer3d.Color3d GetColorFromState(Photogrammetry.cpp.status_t pStatus, bool pPaleColor)
      {
         InitializeColor3d();

         switch (pStatus)
         {
            case Photogrammetry.cpp.status_t.Measure_Unmeasured:
				case Photogrammetry.cpp.status_t.Measure_Removed:
					return spUnmeasuredColor;
            case Photogrammetry.cpp.status_t.Measure_Bad:
               if (pPaleColor)
                  return spBadPaleColor;
               return spBadColor;
            case Photogrammetry.cpp.status_t.Measure_Poor:
               if (pPaleColor)
                  return spPoorPaleColor;
               return spPoorColor;
            case Photogrammetry.cpp.status_t.Measure_Good:
               if (pPaleColor)
                  return spGoodPaleColor;
               return spGoodColor;
            default:
               return spUnmeasuredColor;
         }
      }

      /// <summary>
      /// Also triggers the lazy color setup, and returns the one shared instance.
      /// </summary>
      internal static Viewer3d.Color3d GetSelectedColor()
      {
         InitializeColor3d();
         return spSelectedFeatureColor;
      }

      /// <summary>
      /// Only Bad, Poor and Good have icons, looked up by name in the image table. Every other
      /// status returns null, so callers must handle a missing bitmap.
      /// </summary>
      internal Bitmap GetImageFromState(Photogrammetry.cpp.status_t pStatus)
      {
         string lImageName = null;

         switch (pStatus)
         {
            case Photogrammetry.cpp.status_t.Measure_Bad:
               lImageName = "mpStatusBad";
               break;
            case Photogrammetry.cpp.status_t.Measure_Poor:
               lImageName = "mpStatusPoor";
               break;
            case Photogrammetry.cpp.status_t.Measure_Good:
               lImageName = "mpStatusGood";
               break;
         }

         if (lImageName == null)
            return null;

         return UtilitiesGui.Utilities.GetBitmapFromStringTable(lImageName, mpImageManager);
      }

      /// <summary>
      /// Lets other classes raise this event. In C# only the declaring class can invoke an event
      /// directly.
      /// </summary>
      internal void Send_UpdateTemplateWithConfigurationRequested()
      {
         if (UpdateTemplateWithConfigurationRequested != null)
            UpdateTemplateWithConfigurationRequested();
      }

      /// <summary>
      /// UpdateRequested is raised only from here.
      /// </summary>
      internal void Send_UpdateRequested()
      {
         if (UpdateRequested != null)
            UpdateRequested();
      }

      /// <summary>
      /// Builds the eight static colors once, guarded by sColorInitialized, which is set only after
      /// all of them exist. The method is static and cannot reach the instance mpStringManager, so
      /// it opens its own ResourceManager on the same string table.
      /// </summary>
      private static void InitializeColor3d()
      {
         if (!sColorInitialized)
         {
            ResourceManager lLocalStringManager = new ResourceManager("PhotogrammetryGui.StringTable", Assembly.GetExecutingAssembly());

            {
               Color lColor = Color.FromArgb(255, 230, 51);
               // The selected, good, poor and bad colors get a localized label, a default color,
               // the viewer's registry sub-path and a value name. The pale and unmeasured colors
               // get only a fixed color.
               spSelectedFeatureColor = new Viewer3d.Color3d(lLocalStringManager.GetString("Viewer3DSelectedFeatureColor3d"), lColor, Viewer3dPhotogrammetry.spSubRegistryPath, "ColorOfSelectedPositioningFeatures");
            }

            {
               Color lColor = Color.FromArgb(0, 255, 0);
               spGoodColor = new Viewer3d.Color3d(lLocalStringManager.GetString("EntityStatusGoodColor3d"), lColor, Viewer3dPhotogrammetry.spSubRegistryPath, "ColorOfFeatureStatusGood");
            }

            {
               Color lColor = Color.FromArgb(255, 255, 0);
               spPoorColor = new Viewer3d.Color3d(lLocalStringManager.GetString("EntityStatusPoorColor3d"), lColor, Viewer3dPhotogrammetry.spSubRegistryPath, "ColorOfFeatureStatusPoor");
            }

            {
               Color lColor = Color.FromArgb(255, 0, 0);
               spBadColor = new Viewer3d.Color3d(lLocalStringManager.GetString("EntityStatusBadColor3d"), lColor, Viewer3dPhotogrammetry.spSubRegistryPath, "ColorOfFeatureStatusBad");
            }

            {
               // Each pale variant keeps 255 in its status channel and lifts the other two
               // channels to 210; for example, good (0,255,0) becomes (210,255,210).
               Color lColor = Color.FromArgb(210, 255, 210);
               spGoodPaleColor = new Viewer3d.Color3d(lColor);
            }

            {
               Color lColor = Color.FromArgb(255, 255, 210);
               spPoorPaleColor = new Viewer3d.Color3d(lColor);
            }

            {
               Color lColor = Color.FromArgb(255, 210, 210);
               spBadPaleColor = new Viewer3d.Color3d(lColor);
            }

            {
               Color lColor = Color.White;
               spUnmeasuredColor = new Viewer3d.Color3d(lColor);
            }

            sColorInitialized = true;
         }
      }

      /// <summary>
      /// Asks only when the parameters have changed. Yes, the default button, applies the edits; No
      /// resets them.
      /// </summary>
      private void CheckUserParametersPhotogrammetry()
      {
         if (mpUserParametersPhotogrammetry.IsParametersChanged())
         {
            if (MessageBox.Show(((mpParentForm != null) ? (IWin32Window)mpParentForm : mpParentNativeWindow), mpStringManager.GetString("PhotogrammetryManagerGuiPhotogrammetryParametersChanged"),
               GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
               mpUserParametersPhotogrammetry.ApplyParameters();
            else
               mpUserParametersPhotogrammetry.ResetParameters();
         }
      }

      /// <summary>
      /// Turns the session's last measure status into at most one message box. Finalization_Good
      /// with all three elemental checks Good shows nothing. Good with any check off, Bad and Poor
      /// give a warning, while Unmeasured, Removed, Failed and OutOfMemory give an error. An
      /// unlisted status leaves both flags false, so nothing is shown.
      /// </summary>
      private void ShowFinalizationResultMessage()
      {
         string message;
         Photogrammetry.cpp.measure_status* lStatus = Photogrammetry.cpp.Photogrammetry_GetLastMeasureStatus(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager));
         bool critical = false, warning = false;

         message = "";

			switch (lStatus->status)
         {
            case Photogrammetry.cpp.finalization_status_t.Finalization_Good:
					{
						// Elemental statuses are indexed by a measurement_t value cast to int.
						// Example: an overall Good with NonNullResidual Poor and the other two
						// Good gives a warning with the not-optimal text, the image RMS text and
						// the problem-persist hint.
						if (lStatus->elemental_status[(int)Photogrammetry.cpp.measurement_t.Measurement_NonNullResidual] == Photogrammetry.cpp.status_t.Measure_Good &&
             	         lStatus->elemental_status[(int)Photogrammetry.cpp.measurement_t.Measurement_NonDegenerateResidual] == Photogrammetry.cpp.status_t.Measure_Good &&
             	         lStatus->elemental_status[(int)Photogrammetry.cpp.measurement_t.Measurement_XyzLengthMaximum] == Photogrammetry.cpp.status_t.Measure_Good)
								return;
						warning = true;
						message = mpStringManager.GetString("PhotogrammetryManagerGuiModelNotOptimal") + " ";
						if (lStatus->elemental_status[(int)Photogrammetry.cpp.measurement_t.Measurement_NonNullResidual] != Photogrammetry.cpp.status_t.Measure_Good)
      				   message += mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationBadImageRms") + " ";
						if (lStatus->elemental_status[(int)Photogrammetry.cpp.measurement_t.Measurement_NonDegenerateResidual] != Photogrammetry.cpp.status_t.Measure_Good)
             	      message += mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationBadXyzCov") + " ";
						if (lStatus->elemental_status[(int)Photogrammetry.cpp.measurement_t.Measurement_XyzLengthMaximum] != Photogrammetry.cpp.status_t.Measure_Good)
             	      message += mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationBadLengthMax") + " ";
						// A blank line separates the problem-persist hint from the listed reasons.
						message += "\n\n" + mpStringManager.GetString("PhotogrammetryManagerGuiProblemPersist");
						break;
               }
				// Bad uses the scaling-outlier text and adds the problem-persist hint.
				case Photogrammetry.cpp.finalization_status_t.Finalization_Bad:
               warning = true;
               message = mpStringManager.GetString("PhotogrammetryManagerGuiModelNotOptimal") + " ";
               message += mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationScalingOutlier") + " ";
               message += "\n\n" + mpStringManager.GetString("PhotogrammetryManagerGuiProblemPersist");
               break;
            // Unlike Bad, the Poor message has no problem-persist hint.
            case Photogrammetry.cpp.finalization_status_t.Finalization_Poor:
               warning = true;
               message = mpStringManager.GetString("PhotogrammetryManagerGuiModelNotOptimal") + " ";
               message += mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationScalingUnmeasured") + " ";
               break;
            // These four cases share the failed text as errors. Unmeasured adds the persist hint;
            // Removed and OutOfMemory add their own reason text.
            case Photogrammetry.cpp.finalization_status_t.Finalization_Unmeasured:
               critical = true;
               message = mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationFailed");
               message += "\n\n" + mpStringManager.GetString("PhotogrammetryManagerGuiProblemPersist");
               break;
            case Photogrammetry.cpp.finalization_status_t.Finalization_Removed:
               critical = true;
               message = mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationFailed") + " ";
               message += mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationNoScaleBar");
               break;
            case Photogrammetry.cpp.finalization_status_t.Finalization_Failed:
               critical = true;
               message = mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationFailed");
               break;
            case Photogrammetry.cpp.finalization_status_t.Finalization_OutOfMemory:
               critical = true;
               message = mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationFailed") + " ";
               message += mpStringManager.GetString("PhotogrammetryManagerGuiFinalizationOutOfMemory");
               break;
         }

         // Reloads the registry language before the box is shown, as the AssociationStarted
         // handler does.
         UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
         // warning is tested first, but no case sets both flags.
         if (warning)
            MessageBox.Show(((mpParentForm != null) ? (IWin32Window)mpParentForm : mpParentNativeWindow), message, 
                            GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleWarning"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
         else if (critical)
            MessageBox.Show(((mpParentForm != null) ? (IWin32Window)mpParentForm : mpParentNativeWindow), message,
                            GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleError"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      /// <summary>
      /// Runs under StartAndWaitForCompletion from FinalizeModel. true is passed as the second
      /// argument, and the stop value comes from the waiting form that FinalizeModel creates
      /// beforehand.
      /// </summary>
      void FinalizeModelWrapper()
      {
         if (mpPhotogrammetryManager != null)
            Photogrammetry.cpp.Photogrammetry_FinalizeModel(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager),true,mpWaitingForm.GetStopRequested());
      }

      /// <summary>
      /// This acts only when the panel was floating. That way, closing the form caused by hiding the
      /// panel does not set the state again.
      /// </summary>
      void mpPhotoBrowserFormFormClosed_Notification()
      {
         if (mPhotoBrowserState == StatusFormState.Floating)
            SetPhotoBrowserState(StatusFormState.Hidden);
      }

      /// <summary>
      /// Closing the floating table form hides the table through its setter, which also passes
      /// Hidden to the main control.
      /// </summary>
      void mpFeaturesTableFormFormClosed_Notification()
      {
         if (mFeaturesTableState == StatusFormState.Floating)
            SetFeaturesTableState(StatusFormState.Hidden);
      }

      /// <summary>
      /// A closed floating details form sets the panel to Hidden, not Docked. This setter does not
      /// notify the main control.
      /// </summary>
      void mpDetailsPhotogrammetryFormFormClosed_Notification()
      {
         if (mDetailsPhotogrammetyState == StatusFormState.Floating)
            SetDetailsPhotogrammetryControlState(StatusFormState.Hidden);
      }

      /// <summary>
      /// Same guard for the parameters panel: only a floating panel turns Hidden when its form
      /// closes.
      /// </summary>
      void mpUserParametersControlFormFormClosed_Notification()
      {
         if (mUserParametersControlState == StatusFormState.Floating)
            SetUserParametersControlState(StatusFormState.Hidden);
      }

      /// <summary>
      /// Passes the parameters object's request on as this class's event; this is one of three
      /// places that raise it.
      /// </summary>
      void mpUserParametersPhotogrammetry_UpdateTemplateWithConfigurationRequested()
      {
         if (UpdateTemplateWithConfigurationRequested != null)
            UpdateTemplateWithConfigurationRequested();
      }

		
      /// <summary>
      /// Handles the native AcquisitionStarted notification; pData is unused. It raises the
      /// start-completed event, then refreshes the viewer's viewpoint command.
      /// </summary>
      void mpPhotogrammetryManager_AcquisitionStartedCallback_Notification(uint pData)
      {
         if (PhotogrammetryAcquisitionStartCompleted != null)
            PhotogrammetryAcquisitionStartCompleted();

         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.UpdateViewpointCommand();
      }

      /// <summary>
      /// The stop-completed event is held back while mAssociationStartedAfterStopAcquisition is
      /// set. AssociationCompleted then clears the flag and raises the event.
      /// </summary>
      void mpPhotogrammetryManager_AcquisitionStoppedCallback_Notification(uint pData)
      {
         if (!mAssociationStartedAfterStopAcquisition)
         {
            if (PhotogrammetryAcquisitionStopCompleted != null)
               PhotogrammetryAcquisitionStopCompleted();
         }
      }

      /// <summary>
      /// pData carries a PhotoAcquisitionMessage code. Acquisition failure and reconnection each
      /// build a message box that is shown below. Any other code does nothing.
      /// </summary>
      void mpPhotogrammetryManager_PhotoAcquisitionMessageCallback_Notification(uint pData)
      {
         MesssageBox lMessageBox = null;

         switch (pData)
         {
            // Unsupported commands show the internal-error form right away on the current thread,
            // without BeginInvoke.
            case (uint)Photogrammetry.cpp.PhotoAcquisitionMessage.Sensor_OperationCommandNotSupported:
               if (mShowPopUps)
               {
                  IWin32Window lForm = mpParentForm != null ? (IWin32Window)mpParentForm : mpParentNativeWindow;
                  ExceptionForm.Show(mpStringManager.GetString("PhotogrammetryManagerInternalError"), "", lForm);
               }
               break;
            case (uint)Photogrammetry.cpp.PhotoAcquisitionMessage.Sensor_PhotoAcquisitionFailed:
               lMessageBox = new MesssageBox(((mpParentForm != null) ? (IWin32Window)mpParentForm : mpParentNativeWindow),
                                             mpStringManager.GetString("PhotogrammetryManagerGuiSensorDisconnected"),
                                             GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleWarning"), MessageBoxIcon.Warning);
               break;
            case (uint)Photogrammetry.cpp.PhotoAcquisitionMessage.Sensor_ConnectionReestablished:
               lMessageBox = new MesssageBox(((mpParentForm != null) ? (IWin32Window)mpParentForm : mpParentNativeWindow),
                                             mpStringManager.GetString("PhotogrammetryManagerGuiSensorReconnected"),
                                             GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("MessageTitleMessage"), MessageBoxIcon.Asterisk);
               break;
         }

         // When the callback runs off the parent form's thread, the box is posted to that thread
         // with BeginInvoke and the handler returns without waiting. With only a native window
         // attached there is no Form to marshal through, so the box is shown on the current
         // thread.
         if (lMessageBox != null && mShowPopUps)
         {
            if (mpParentForm != null && mpParentForm.InvokeRequired)
               mpParentForm.BeginInvoke(new MethodInvoker(lMessageBox.Show));
            else
               lMessageBox.Show();
         }
      }

      /// <summary>
      /// Sets the flag that moves the stop-completed event to AssociationCompleted. It then opens
      /// one progress form and hands its indicator to the session; if a progress form is already
      /// open, no second one is made.
      /// </summary>
      void mpPhotogrammetryManager_AssociationStartedCallback_Notification(uint pData)
      {
         mAssociationStartedAfterStopAcquisition = true;

         UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
         if (mpProgressUpdateForm == null)
         {
            // The progress form gets mShowPopUps and uses mpParentForm as owner, which is null
            // when only a native window is attached.
            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowFormDialog(UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("TrackerManagerDetectingFeature"), mpParentForm, true);
            // The session reports progress through this form's indicator, cast to the native
            // ProgressIndicator pointer.
            Photogrammetry.cpp.Photogrammetry_SetProgressIndicator(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager), (ProgressIndicator*)mpProgressUpdateForm.GetProgressIndicator());
         }

         return;
      }

      /// <summary>
      /// Refreshes the viewpoint and the browser, then closes and disposes the progress form and
      /// reactivates the parent. Finally, if the flag is set, it clears the flag and raises the
      /// stop-completed event that AcquisitionStopped held back.
      /// </summary>
      void mpPhotogrammetryManager_AssociationCompletedCallback_Notification(uint pData)
      {
         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.UpdateViewpointCommand();
         if (mpPhotoBrowser != null)
            mpPhotoBrowser.PopulateBrowserWithPhotogrammetry();
         if (mpProgressUpdateForm != null)
         {
            // The field is set to null afterwards, so the next AssociationStarted creates a fresh
            // progress form.
            mpProgressUpdateForm.CloseForm();
            if (mpProgressUpdateForm != null)
               mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            if (mpParentForm != null)
               mpParentForm.Activate();
         }

         if (mAssociationStartedAfterStopAcquisition)
         {
            mAssociationStartedAfterStopAcquisition = false;
            if (PhotogrammetryAcquisitionStopCompleted != null)
               PhotogrammetryAcquisitionStopCompleted();
         }
      }

      /// <summary>
      /// Shows the finalization result first, then refreshes the views. The viewer is refreshed
      /// with true here and with false in the other handlers.
      /// </summary>
      void mpPhotogrammetryManager_FinalizationCompletedCallback_Notification(uint pData)
      {
         ShowFinalizationResultMessage();

         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.RefreshViewer3d(true);
         if (mpPhotoDisplayPhotogrammetry != null)
            mpPhotoDisplayPhotogrammetry.Invalidate(true);
         if (mpPhotoBrowser != null)
            mpPhotoBrowser.Invalidate(true);
         if (mpFeaturesTable != null)
            mpFeaturesTable.Populate();
         if (mpDetailsPhotogrammetryControl != null)
            mpDetailsPhotogrammetryControl.Update();
      }

      /// <summary>
      /// Rebuilds the browser, then shows the selected pose when a session exists.
      /// </summary>
      void mpPhotogrammetryManager_ImageAddedCallback_Notification(uint pData)
      {
         if (mpPhotoBrowser != null)
            mpPhotoBrowser.PopulateBrowserWithPhotogrammetry();

         if (mpPhotoDisplayPhotogrammetry != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null)
            mpPhotoDisplayPhotogrammetry.DisplayImage(Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)));
      }

      /// <summary>
      /// A lighter refresh than after finalization: the viewer is refreshed with false, the table
      /// repopulated and the details updated. The browser and photo display are left as they are.
      /// </summary>
      void mpPhotogrammetryManager_AssociationDoneCallback_Notification(uint pData)
      {
         if (mpViewer3dPhotogrammetry != null)
         {
            mpViewer3dPhotogrammetry.RefreshViewer3d(false);
         }
         if (mpFeaturesTable != null)
         {
            mpFeaturesTable.Populate();
         }
         if (mpDetailsPhotogrammetryControl != null)
         {
            mpDetailsPhotogrammetryControl.Update();
         }
      }

      /// <summary>
      /// Moves every existing view to the newly selected pose. The viewpoint command is updated
      /// with (false, true, false).
      /// </summary>
      void mpPhotogrammetryManager_SelectedPoseChangedCallback_Notification(uint pData)
      {
         if (mpViewer3dPhotogrammetry != null)
         {
            mpViewer3dPhotogrammetry.UpdateViewpointCommand(false, true, false);
            mpViewer3dPhotogrammetry.RefreshViewer3d(false);
         }
         if (mpPhotoBrowser != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null)
            mpPhotoBrowser.SelectImage(Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)));
         if (mpPhotoDisplayPhotogrammetry != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null)
            mpPhotoDisplayPhotogrammetry.DisplayImage(Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)));
         // The pose id is read through the returned pointer, so the table is told only when a pose
         // is actually selected.
         if (mpFeaturesTable != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null && 
             Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)) != null)
            mpFeaturesTable.SetSelectedPose(Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager))->id);
         if (mpDetailsPhotogrammetryControl != null)
            mpDetailsPhotogrammetryControl.Update();
      }

      /// <summary>
      /// Updates the viewpoint command with (false, false, true) and refreshes the viewer. It then
      /// moves the table and browser to the selected entity, repaints the photo display and updates
      /// the details panel.
      /// </summary>
      void mpPhotogrammetryManager_SelectedEntityChangedCallback_Notification(uint pData)
      {
         if (mpViewer3dPhotogrammetry != null)
         {
            mpViewer3dPhotogrammetry.UpdateViewpointCommand(false, false, true);
            mpViewer3dPhotogrammetry.RefreshViewer3d(false);
         }
         if (mpFeaturesTable != null)
            mpFeaturesTable.SetSelectedEntity();
         if (mpPhotoBrowser != null)
            mpPhotoBrowser.SelectEntity();
         if (mpPhotoDisplayPhotogrammetry != null)
            mpPhotoDisplayPhotogrammetry.Invalidate(true);
         if (mpDetailsPhotogrammetryControl != null)
            mpDetailsPhotogrammetryControl.Update();
      }

      /// <summary>
      /// Clears the same views that DetachPhotogrammetryManager clears and also updates the
      /// configure-system control. The manager stays attached.
      /// </summary>
      void mpPhotogrammetryManager_ResetRequestedCallback_Notification(uint pData)
      {
         if (mpViewer3dPhotogrammetry != null)
            mpViewer3dPhotogrammetry.ClearViewer3dCommands();
         if (mpFeaturesTable != null)
            mpFeaturesTable.Clear();
         if (mpPhotoDisplayPhotogrammetry != null)
            mpPhotoDisplayPhotogrammetry.DisplayImage(null);
         if (mpPhotoBrowser != null)
            mpPhotoBrowser.ClearAllFromBrowser();
			if (mpConfigureSystemControl != null)
				mpConfigureSystemControl.UpdatePhotoAcquisitionProcess();
      }

      /// <summary>
      /// Rebuilds what the reset cleared, much as AttachPhotogrammetryManager does for a new
      /// manager, and also updates and refreshes the configure-system control.
      /// </summary>
      void mpPhotogrammetryManager_ResetCompletedCallback_Notification(uint pData)
      {
         if (mpViewer3dPhotogrammetry != null)
         {
            mpViewer3dPhotogrammetry.UpdateViewpointCommand(true, false, false);
            mpViewer3dPhotogrammetry.UpdateViewer3dCommands();
         }
         if (mpFeaturesTable != null)
            mpFeaturesTable.Populate();
         if (mpPhotoDisplayPhotogrammetry != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null)
            mpPhotoDisplayPhotogrammetry.DisplayImage(Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)));
         if (mpPhotoBrowser != null)
            mpPhotoBrowser.PopulateBrowserWithPhotogrammetry();
         if (mpDetailsPhotogrammetryControl != null)
            mpDetailsPhotogrammetryControl.Update();
         if (mpUserParametersControl != null)
				mpUserParametersControl.Update();
			if (mpConfigureSystemControl != null)
			{
				mpConfigureSystemControl.UpdatePhotoAcquisitionProcess();
				mpConfigureSystemControl.Update();
         }
      }

      /// <summary>
      /// After Populate, the selected entity is set on the table again. The photo display then
      /// redraws the selected pose and both panels update.
      /// </summary>
      void mpPhotogrammetryManager_EntitiesStateChangedCallback_Notification(uint pData)
      {
         if (mpViewer3dPhotogrammetry != null)
			{
				mpViewer3dPhotogrammetry.RefreshViewer3d(false);
			}
         if (mpFeaturesTable != null)
         {
            mpFeaturesTable.Populate();
			   mpFeaturesTable.SetSelectedEntity();
         }
         if (mpPhotoDisplayPhotogrammetry != null && Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager) != null)
            mpPhotoDisplayPhotogrammetry.DisplayImage(Photogrammetry.cpp.Photogrammetry_GetSelectedPose(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManager)));
         if (mpDetailsPhotogrammetryControl != null)
            mpDetailsPhotogrammetryControl.Update();
			if (mpUserParametersControl != null)
				mpUserParametersControl.Update();
		}

      /// <summary>
      /// An entity counts as selected only when it is non-null, its status is neither
      /// Measure_Unmeasured nor Measure_Removed, and is_selected is set. Each overload applies this
      /// test to one entity type.
      /// </summary>
      public static bool IsSelected(Photogrammetry.cpp.Point.cpp.PositioningFeature* ppEntity)
      {
         if (ppEntity != null && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Unmeasured && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Removed)
            return ppEntity->is_selected;

         return false;
      }

      public static bool IsSelected(Photogrammetry.cpp.Entity.cpp.Edge* ppEntity)
      {
         if (ppEntity != null && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Unmeasured && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Removed)
            return ppEntity->is_selected;

         return false;
      }

      public static bool IsSelected(Photogrammetry.cpp.Entity.cpp.LineArc* ppEntity)
      {
         if (ppEntity != null && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Unmeasured && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Removed)
            return ppEntity->is_selected;

         return false;
      }

      public static bool IsSelected(Photogrammetry.cpp.Entity.cpp.ScaleBar* ppEntity)
      {
         if (ppEntity != null && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Unmeasured && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Removed)
            return ppEntity->is_selected;

         return false;
      }

      public static bool IsSelected(Photogrammetry.cpp.Entity.cpp.Keypoint* ppEntity)
      {
         if (ppEntity != null && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Unmeasured && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Removed)
            return ppEntity->is_selected;

         return false;
      }

      /// <summary>
      /// Applies the same test as IsSelected to edges, positioning features and line arcs.
      /// </summary>
      public static bool IsSelectedEntity(Photogrammetry.cpp.Entity.cpp.Edge* ppEntity)
      {
         if (ppEntity != null && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Unmeasured && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Removed)
            return ppEntity->is_selected;

         return false;
      }

      public static bool IsSelectedEntity(Photogrammetry.cpp.Point.cpp.PositioningFeature* ppEntity)
      {
         if (ppEntity != null && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Unmeasured && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Removed)
            return ppEntity->is_selected;

         return false;
      }

      public static bool IsSelectedEntity(Photogrammetry.cpp.Entity.cpp.LineArc* ppEntity)
      {
         if (ppEntity != null && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Unmeasured && ppEntity->status != Photogrammetry.cpp.status_t.Measure_Removed)
            return ppEntity->is_selected;

         return false;
      }

      /// <summary>
      /// PhotogrammetryStopped is raised by StopPhotogrammetry.
      /// </summary>
      public event PhotogrammetryStartedDelegate PhotogrammetryStarted;
      /// <summary>
      /// Every delegate here takes no arguments except PhotogrammetryStoppedDelegate, which takes
      /// one bool.
      /// </summary>
      public delegate void PhotogrammetryStartedDelegate();

      public event PhotogrammetryStoppedDelegate PhotogrammetryStopped;
      public delegate void PhotogrammetryStoppedDelegate(bool pModelAccepted);

      /// <summary>
      /// Raised by StartPhotoAcquisition just before the native start call.
      /// </summary>
      public event PhotogrammetryAcquisitionStartRequestedDelegate PhotogrammetryAcquisitionStartRequested;
      public delegate void PhotogrammetryAcquisitionStartRequestedDelegate();

      /// <summary>
      /// Raised from the native AcquisitionStarted callback.
      /// </summary>
      public event PhotogrammetryAcquisitionStartCompletedDelegate PhotogrammetryAcquisitionStartCompleted;
      public delegate void PhotogrammetryAcquisitionStartCompletedDelegate();

      /// <summary>
      /// Raised by StopPhotoAcquisition before the native stop call.
      /// </summary>
      public event PhotogrammetryAcquisitionStopRequestedDelegate PhotogrammetryAcquisitionStopRequested;
      public delegate void PhotogrammetryAcquisitionStopRequestedDelegate();

      /// <summary>
      /// Raised from AcquisitionStopped, or from AssociationCompleted when an association started
      /// in between.
      /// </summary>
      public event PhotogrammetryAcquisitionStopCompletedDelegate PhotogrammetryAcquisitionStopCompleted;
      public delegate void PhotogrammetryAcquisitionStopCompletedDelegate();

      /// <summary>
      /// Raised by FinalizeModel after a calibration is saved, by
      /// Send_UpdateTemplateWithConfigurationRequested, and when the parameters object asks for it.
      /// </summary>
      public event UpdateTemplateWithConfigurationRequestedDelegate UpdateTemplateWithConfigurationRequested;
      public delegate void UpdateTemplateWithConfigurationRequestedDelegate();

      public event UpdateRequestedDelegate UpdateRequested;
      public delegate void UpdateRequestedDelegate();

      /// <summary>
      /// Native manager pointer. Detach only drops it; nothing in this file releases the native
      /// object.
      /// </summary>
      private PhotogrammetryManager* mpPhotogrammetryManager;
      private UserParametersPhotogrammetry mpUserParametersPhotogrammetry;
      /// <summary>
      /// Gate for every panel state setter, set by StartPhotogrammetry.
      /// </summary>
      private bool mInPhotogrammetryMode;
      /// <summary>
      /// Set by AssociationStarted and cleared by AssociationCompleted; while it is set,
      /// AcquisitionStopped does not raise the stop-completed event.
      /// </summary>
      private bool mAssociationStartedAfterStopAcquisition;
      
		//localization managers for strings, images and models
		private ResourceManager mpStringManager;
		private ResourceManager mpImageManager; 
		private ResourceManager mpModelManager;

      /// <summary>
      /// Dialog owners come from these two fields. mpParentForm is null when the parent was given
      /// as a bare IWin32Window.
      /// </summary>
      private Form mpParentForm;
      private IWin32Window mpParentNativeWindow;

      /// <summary>
      /// View fields stay null until a getter creates them. Handlers and attach code skip null
      /// ones, and DisposeManagedResources disposes them and sets them to null.
      /// </summary>
      private PhotogrammetryControl mpMainPhotogrammetryControl;
      private ConfigureSystemControl mpConfigureSystemControl;

      private Viewer3dPhotogrammetry mpViewer3dPhotogrammetry;
      private PhotoDisplayPhotogrammetry mpPhotoDisplayPhotogrammetry;
      private PhotoBrowserControl mpPhotoBrowser;
      /// <summary>
      /// Each tool form is created the first time its panel floats and is reused for later floats.
      /// </summary>
      private VxGenericToolForm mpPhotoBrowserForm;
      private FeaturesTable mpFeaturesTable;
      private VxGenericToolForm mpFeaturesTableForm;
      private DetailsPhotogrammetryControl mpDetailsPhotogrammetryControl;
      private VxGenericToolForm mpDetailsPhotogrammetryForm;
      private UserParametersPhotogrammetryControl mpUserParametersControl;
      private VxGenericToolForm mpUserParametersControlForm;

      /// <summary>
      /// Panel placements, all Hidden at construction and changed only through their setters.
      /// </summary>
      private StatusFormState mPhotoBrowserState;
      private StatusFormState mFeaturesTableState;
      private StatusFormState mDetailsPhotogrammetyState;
      private StatusFormState mUserParametersControlState;

      /// <summary>
      /// Exists only during FinalizeModel, where FinalizeModelWrapper reads its stop value.
      /// </summary>
      WaitingForm mpWaitingForm;
      /// <summary>
      /// Exists from AssociationStarted until AssociationCompleted; a non-null value stops a second
      /// form from opening.
      /// </summary>
      ProgressUpdateForm mpProgressUpdateForm;

      /// <summary>
      /// Each is created in the constructor, registered with the native manager on attach, cleared
      /// on detach and disposed in DisposeManagedResources.
      /// </summary>
      private ManagedCallback mpPhotogrammetryManager_AcquisitionStartedCallback;
      private ManagedCallback mpPhotogrammetryManager_AcquisitionStoppedCallback;
      private ManagedCallback mpPhotogrammetryManager_PhotoAcquisitionMessageCallback;
      private ManagedCallback mpPhotogrammetryManager_AssociationStartedCallback;
      private ManagedCallback mpPhotogrammetryManager_AssociationCompletedCallback;
      private ManagedCallback mpPhotogrammetryManager_FinalizationCompletedCallback;
      private ManagedCallback mpPhotogrammetryManager_ImageAddedCallback;
      private ManagedCallback mpPhotogrammetryManager_AssociationDoneCallback;
      private ManagedCallback mpPhotogrammetryManager_SelectedPoseChangedCallback;
		private ManagedCallback mpPhotogrammetryManager_SelectedEntityChangedCallback;
		private ManagedCallback mpPhotogrammetryManager_ResetRequestedCallback;
		private ManagedCallback mpPhotogrammetryManager_ResetCompletedCallback;
		private ManagedCallback mpPhotogrammetryManager_EntitiesStateChangedCallback;

      /// <summary>
      /// True by default and changed only by EnablePopUps and DisablePopUps.
      /// </summary>
      private bool mShowPopUps;

      /// <summary>
      /// Shared by all instances; InitializeColor3d fills them once, and nothing in this file
      /// resets them.
      /// </summary>
      private static bool sColorInitialized = false;
      private static Viewer3d.Color3d spSelectedFeatureColor = null;
      private static Viewer3d.Color3d spGoodColor = null;
      private static Viewer3d.Color3d spGoodPaleColor = null;
      private static Viewer3d.Color3d spPoorColor = null;
      private static Viewer3d.Color3d spPoorPaleColor = null;
      private static Viewer3d.Color3d spBadColor = null;
      private static Viewer3d.Color3d spBadPaleColor = null;
      private static Viewer3d.Color3d spUnmeasuredColor = null;
   }
}
