using System;
using System.Drawing;
using System.Resources;

using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using UtilitiesGui;
using ProcessGui;

namespace ConfigurationGui
{
	public partial class ConfigurationGuiForm : System.Windows.Forms.Form
	{
		#region Functions
		#region Selection General
		/// <summary>
		/// Update the object resolution in 3d viewer ( only for laser scanner )
		/// </summary>
		/// <param name="pResolutionLevel">the resolution level</param>
		public void UpdateResolutionPatches(int pResolutionLevel)
		{
			// The GUI is disabled while the worker runs and re-enabled only after the progress
			// form is closed and the application is reactivated.
			DisableGuiState();

			// Update the resolution level
			mResolutionLevel = pResolutionLevel;

			// Initialize the progress update form  
			mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
			// Level 0 shows the lowering message; any other level shows the increasing message.
			if(mResolutionLevel == 0)
				mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormLoweringResolution"), GetParentForm(), true);
			else
				mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormIncreasingResolution"), GetParentForm(), true);
	
			// Launch the thread to update the mesh resolution
			Utilities.StartAndWaitForCompletion(new ThreadStart(UpdateResolutionPatchesWrapper));

			// Close the progress update form
			mpProgressUpdateForm.CloseForm();
			if(mpProgressUpdateForm != null) mpProgressUpdateForm.Dispose();
			mpProgressUpdateForm = null;

			ActivateApplication();
			
			EnableGuiState();
		}
		
		/// <summary>
		/// call Process Manager to improve the surface quality but does not update the 3d viewer
		/// </summary>
		public void OptimizeSurface()
		{
			DisableGuiState();

			// Initialize the progress update form  
			mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
			// This is the only job here that uses a stoppable progress window.
			mpProgressUpdateForm.ShowFormStoppable(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormRefiningSurface"), GetParentForm(), true);

			// Launch the thread to optimize the surface
			Utilities.StartAndWaitForCompletion(new ThreadStart(OptimizeSurfaceWrapper));

			// Close the progress update form
			mpProgressUpdateForm.CloseForm();
			if(mpProgressUpdateForm != null) mpProgressUpdateForm.Dispose();
			mpProgressUpdateForm = null;

			ActivateApplication();

			EnableGuiState();
		}
		
		/// <summary>
		/// call Process Manager to improve the texture quality but does not update the 3d viewer
		/// </summary>
		public void OptimizeTexture()
		{
			DisableGuiState();

			// Initialize the progress update form  
			mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
			mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormOptimizingTexture"), GetParentForm(), true);

			// Launch the thread to optimize the texture
			Utilities.StartAndWaitForCompletion(new ThreadStart(OptimizeTextureWrapper));

			// Close the progress update form
			mpProgressUpdateForm.CloseForm();
			if(mpProgressUpdateForm != null) mpProgressUpdateForm.Dispose();
			mpProgressUpdateForm = null;

			ActivateApplication();

			EnableGuiState();
		}

		#endregion
		#region Selection Geometry
		/// <summary>
		/// call Process Manager to transform sensor data into a scan's coordinate serial
		/// </summary>
		/// <param name="ppPose">the transformation matrix</param>
		public unsafe void TransformData(void *ppPose)
		{
			// A missing or invalid scan leaves the pose untouched and the GUI state unchanged.
			if(IsScanValid())
			{
				DisableGuiState();

				// Set the pose matrix
				mpPose = (Pose3d *) ppPose;

				// Initialize the progress update form  
				mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
				mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormTransformingData"), GetParentForm(), true);

				// Launch the thread to transform the data
				Utilities.StartAndWaitForCompletion(new ThreadStart(TransformDataWrapper));

				// Close the progress update form
				mpProgressUpdateForm.CloseForm();
				if(mpProgressUpdateForm != null) mpProgressUpdateForm.Dispose();
				mpProgressUpdateForm = null;

				ActivateApplication();

				// Reset the pose matrix
				mpPose = null;

				EnableGuiState();
			}
		}

		#endregion
		#region Selection Texture
		/// <summary>
		/// call Viewer3d manager to save the texture in a format corresponding to the extention
		/// </summary>
		public FunctionResult SaveTexture()
		{
			return SaveTexture(null);
		}

		/// <summary>
		/// call Viewer3d manager to open a texture and comput the texcoord
		/// </summary>
		public FunctionResult OpenTexture()
		{
			return OpenTexture(null);
		}

		/// <summary>
		/// call Viewer3d manager to save the texture of a snapshot
		/// </summary>
		public unsafe FunctionResult SaveTextureSnapshot(float * ppFrom, float * ppTo, float * ppUp, double pFovY)
		{
			return SaveTextureSnapshot(ppFrom, ppTo, ppUp, pFovY, null);
		}

		/// <summary>
		/// call Viewer3d manager to open the texture of a snapshot
		/// </summary>
		public unsafe FunctionResult OpenTextureSnapshot(float * ppFrom, float * ppTo, float * ppUp, double * prFovY)
		{
			return OpenTextureSnapshot(null, ppFrom, ppTo, ppUp, prFovY);
		}

		#endregion
		#region Selection Facets
		/// <summary>
		/// convert SaveFileDialog.FilterIndex to Viewer3dGui.SaveFacetsMode
		/// </summary>
		public SaveFacetsMode SaveFacetsDialogFilterToEnum(int ppIndex)
		{
			// http://msdn.microsoft.com/en-us/library/system.windows.forms.savefiledialog.filterindex.aspx
			// The indexing starts at 1, and filters are not added when empty.
			// So filter array is
			// 1 - BinarySTL-(*.sttb)
			// 2 - AsciiSTL-(*.stt)
			// 3 - Points3DFile-(*.asc)
			// 4 - Wavefront-(*.obj)
			// 5 - Zpr-(*.zpr)
			// 6 - VrmlV1-(*.wrl)
			// 7 - VrmlV2-(*.wrl)
			// 8 - AsciiPly-(*.ply)
			// 9 - BinaryPly-(*.ply)
			// 10 - X3dGZip-(*.x3dz)
			// 11 - X3dAsciiEmbeded-(*.x3dv)
			// 12 - X3dAsciiSeparate-(*.x3dv)
			// 13 - MayaAscii-(*.ma)
			// 14 - Collada-(*.dae)
			// 15 - BinaryFxb-(*.fxb)
			// 16 - BinaryHxb-(*.hxb)
		
			if(ppIndex == 2) return SaveFacetsMode.AsciiSTL;
			else if(ppIndex == 3) return SaveFacetsMode.Points3DFile;
			else if(ppIndex == 4) return SaveFacetsMode.Wavefront;
			else if(ppIndex == 5) return SaveFacetsMode.Zpr;
			else if(ppIndex == 6) return SaveFacetsMode.VrmlV1;
			else if(ppIndex == 7) return SaveFacetsMode.VrmlV2;
			else if(ppIndex == 8) return SaveFacetsMode.AsciiPly;
			else if(ppIndex == 9) return SaveFacetsMode.BinaryPly;
			else if(ppIndex == 10) return SaveFacetsMode.X3dGZip;
			else if(ppIndex == 11) return SaveFacetsMode.X3dAsciiEmbeded;
			else if(ppIndex == 12) return SaveFacetsMode.X3dAsciiSeparate;
			else if(ppIndex == 13) return SaveFacetsMode.MayaAscii;
			else if(ppIndex == 14) return SaveFacetsMode.Collada;
			else if(ppIndex == 15) return SaveFacetsMode.BinaryFxb;
			else if(ppIndex == 16) return SaveFacetsMode.BinaryHxb;
			else return SaveFacetsMode.BinarySTL;
		}
		
		/// <summary>
		/// call Viewer3d manager to save the facets in the selected scan or selection
		/// </summary>
		public FunctionResult SaveFacets(string ppFileName)
		{
			// Without a mode the facets are saved as binary STL.
			return SaveFacets(ppFileName, SaveFacetsMode.BinarySTL);
		}

		/// <summary>
		/// call Viewer3d manager to save the facets
		/// </summary>
		public FunctionResult SaveFacets()
		{			
			return SaveFacets(null);
		}

		#endregion
		#region Selection Entities
		/// <summary>
		/// convert SaveFileDialog.FilterIndex to ExportEntitiesMode
		/// </summary>
		public ExportEntitiesMode SaveEntitiesDialogFilterToEnum(int ppIndex)
		{
			// http://msdn.microsoft.com/en-us/library/system.windows.forms.savefiledialog.filterindex.aspx
			// The indexing starts at 1, and filters are not added when empty.
			if(ppIndex == 2)
				return ExportEntitiesMode.Iges;
			else
				return ExportEntitiesMode.Step;
		}

		/// <summary>
		/// call Viewer3d manager to save the entities in a format corresponding to the extention
		/// </summary>
		public FunctionResult ExportEntity( [MarshalAs(UnmanagedType.U1)] bool pExportSelectedOnly,
											string ppFileName)
		{
			// Without a mode the export defaults to IGES, unlike the dialog fallback above, which
			// defaults to STEP.
			return ExportEntity(pExportSelectedOnly, ppFileName, ExportEntitiesMode.Iges);
		}

		/// <summary>
		/// call Viewer3d manager to save the entities in a format corresponding to the extention
		/// </summary>
		public FunctionResult ExportEntity([MarshalAs(UnmanagedType.U1)] bool pExportSelectedOnly)
		{
			return ExportEntity(pExportSelectedOnly, null);
		}

		#endregion
		#region Selection Tracking
		/// <summary>
		/// call Viewer3d manager to open the tracking model
		/// </summary>
		public FunctionResult OpenTrackingModel()
		{
			return OpenTrackingModel(null);
		}

		/// <summary>
		/// call Viewer3d manager to save the tracking model
		/// </summary>
		public FunctionResult SaveTrackingModel()
		{
			return SaveTrackingModel(null);
		}

		/// <summary>
		/// call Process Manager to add a tracking model by specifying its coded feature code
		/// </summary>
		/// <param name="pCode">the code of the tracking model in the rigidbodymodels folder</param>
		public unsafe void AddTrackingModelFromCodedFeature(int pCode)
		{
			if(GetScan() != null)
			{
				// Add the 3D model in the Scan
				ProcessManagerGui.AddTrackingModelFromCodedFeature(ProcessManagerGui.GetGuiScan(), pCode);
			}
		}

		/// <summary>
		/// call Viewer3d manager to export the tracking sequence
		/// </summary>
		public FunctionResult ExportTrackingSequence([MarshalAs(UnmanagedType.U1)] bool pExportOnlyModelShown)
		{
			return ExportTrackingSequence(null, pExportOnlyModelShown);
		}

		/// <summary>
		///  call Process Manager to add a new tracking sequence
		/// </summary>
		public unsafe void AddSequence()
		{
			if(IsScanValid())
			{
				// Add the tracking sequence in the Scan
				ProcessManagerGui.AddSequence(ProcessManagerGui.GetGuiScan(), false);

				// Set the active sequence
				mpSelectionManager.SetDisplayType(DisplayType.TrackingSequence);
			}
		}
		
		/// <summary>
		/// call Process Manager to copy a specific tracking sequence from a scan
		/// </summary>
		/// <param name="pSequenceIndex">the index of the sequence to copy</param>
		public unsafe void CopySequence(int pSequenceIndex)
		{
			if(IsScanValid())
			{
				// Copy the sequence
				ProcessManagerGui.CopySequence(ProcessManagerGui.GetGuiScan(), pSequenceIndex);
			}
		}
		
		/// <summary>
		/// call Process Manager to copy all tracking sequences from a scan
		/// </summary>
		public unsafe void CopySequence()
		{
			if(IsScanValid())
			{
				// Copy the sequence
				ProcessManagerGui.CopySequence(ProcessManagerGui.GetGuiScan(), -1);
			}
		}
		
		/// <summary>
		/// call Process Manager to remove all tracking models in selected tracking sequence
		/// </summary>
		public unsafe void RemoveAllModelInSelectedSequence()
		{
			if(IsScanValid())
			{
				// Get the scan
				Scan* pScan = ProcessManagerGui.GetGuiScan();

				// Remove all the models of the selected sequence
				if(ProcessManagerGui.GetTrackingSequence(pScan) != null)
				{
					ProcessManagerGui.RemoveAllModel(ProcessManagerGui.GetTrackingSequence(pScan));
				}
			}
		}
		
		/// <summary>
		/// call Process Manager to add a specific tracking model in a specific tracking sequence
		/// </summary>
		public unsafe void AddModelInSequence(int pSequenceIndex, int pModelIndex)
		{
			if(IsScanValid())
			{
				// Get the scan
				Scan* pScan = ProcessManagerGui.GetGuiScan();

				// Add the new sequence in the scan and add the models
				ProcessManagerGui.AddModel(ProcessManagerGui.GetTrackingSequence(pScan, pSequenceIndex), ProcessManagerGui.GetTrackingModel(pScan, pModelIndex));
			}
		}

		/// <summary>
		/// call Process Manager to remove a tracking model within a tracking model in a tracking sequence
		/// </summary>
		public unsafe void RemoveModelInSequence(int pSequenceIndex, int pModelIndex)
		{
			if(GetScan() != null)
			{
				// Get the tracking sequence
				TrackingSequence* pTrackingSequence = ProcessManagerGui.GetTrackingSequence((Scan *) GetScan(), pSequenceIndex);
				DialogResult lResult = DialogResult.OK;

				// The number of model of the sequence is more than 0, display a warning
				if(ProcessManagerGui.GetModelNumber(pTrackingSequence) !=0)
				{
					// Show a warning
					lResult = MessageBox.Show(this, mpResourceManager.GetString("ConfigurationGuiFormRemoveModel"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}

				// Remove the 3D model
				if(lResult == DialogResult.OK)
				{
					ProcessManagerGui.RemoveModel(pTrackingSequence, pModelIndex);
					
                    // The view falls back from a single model to the sequence because the shown
                    // model may be the one just removed.
                    if(mpSelectionManager.GetDisplayType() == DisplayType.TrackingSequenceModel)
						mpSelectionManager.SetDisplayType(DisplayType.TrackingSequence);
				}
			}
		}

		/// <summary>
		/// call Process Manager to remove a tracking model
		/// </summary>
		public unsafe void RemoveTrackingModel(int pIndex)
		{
			if(GetScan() != null)
			{
				// Get the scan
				Scan* pScan = (Scan *) GetScan();

				// Get the tracking model
				TrackingModel* pTrackingModel = ProcessManagerGui.GetTrackingModel(pScan, pIndex);

				// Show a warning
				DialogResult lResult = MessageBox.Show(this, mpResourceManager.GetString("ConfigurationGuiFormRemoveModel"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

				// Remove the 3D model
				if(lResult == DialogResult.OK)
				{
					// The model is first taken out of every sequence that refers to it and only
					// then removed from the scan, so no sequence keeps a reference to a removed
					// model.
					for(uint i = 0; i < (uint) pScan->mSequenceList.mCount; i++)
					{
						// Get the tracking sequence
						TrackingSequence* pTrackingSequence = ProcessManagerGui.GetTrackingSequence(pScan, (int) i);

						// The tracking model exists in this sequence, remove it
						if(ProcessManagerGui.FindModel(pTrackingSequence, pTrackingModel))
						{
							// Get the index
							ProcessManagerGui.RemoveModel(pTrackingSequence, ProcessManagerGui.GetModelIndex(pTrackingSequence, pTrackingModel));
						}
					}

					// Remove the tracking model from array
					ProcessManagerGui.RemovesTrackingModel(pScan, pIndex);
					// The view falls back from a single model to the model list because the shown
					// model may be the one just removed.
					if(mpSelectionManager.GetDisplayType() == DisplayType.TrackingModel)
						mpSelectionManager.SetDisplayType(DisplayType.TrackingModels);
				}
			}
		}

		/// <summary>
		/// call Process Manager to remove a tracking sequence
		/// </summary>
		public unsafe void RemoveTrackingSequence(int pIndex)
		{
			if(GetScan() != null)
			{
				// Remove the tracking sequence
				ProcessManagerGui.RemoveTrackingSequence((Scan *)GetScan(), pIndex);

				// Update the display type
				if(mpSelectionManager.GetDisplayType() == DisplayType.TrackingSequence)
					mpSelectionManager.SetDisplayType(DisplayType.TrackingSequences);
			}
		}

		#endregion
		#region Selection Positioning
		/// <summary>
		/// call Viewer3d manager to open the positioning features
		/// </summary>
		public FunctionResult OpenPositioningFeatures()
		{
			return OpenPositioningFeatures(null);
		}

		/// <summary>
		/// call Viewer3d manager to save the positioning features
		/// </summary>
		public FunctionResult SavePositioningFeatures()
		{
			return SavePositioningFeatures(null);
		}

		#endregion
		#region Selection Acquisition
		/// <summary>
		/// put the scanner in virtualization mode to (not) touch the hardware
		/// </summary>
		/// <param name="pEnabled">true if virtualization</param>
		public unsafe void SetVirtualizationMode([MarshalAs(UnmanagedType.U1)]bool pEnabled)
		{
			// The scanner has been created, it's not in this state and no process is running
			if( GetScan() != null &&
				pEnabled != IsVirtualizationEnabled() &&
				!IsRunning())
			{
				DisableGuiState();

				// Set the virtualization mode
				mEnabledVirtualization = pEnabled;
				
				// Initialize the waiting window
				WaitingForm lWaitingForm = new WaitingForm(mShowPopUps);
				lWaitingForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormPleaseWait"), GetParentForm(), true);

				// Launch the thread to change the virtualization mode
				Utilities.StartAndWaitForCompletion(new ThreadStart(SetVirtualizationModeWrapper));
					
				// Remove the window
				lWaitingForm.CloseForm();
				if(lWaitingForm != null) lWaitingForm.Dispose();

				ActivateApplication();

				// Raise a event
				raise_VirtualizationChangeCompleted();
				
				EnableGuiState();
			}
		}

		/// <summary>
		/// call Process Manager to known if the virtualization mode of a scanner is enable
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsVirtualizationEnabled()
		{
			// With no scan this reports virtualization as enabled, so callers see the hardware as
			// untouched.
			return ((GetScan() != null) ? ProcessManagerGui.IsVirtualizationEnabled(ProcessManagerGui.GetGuiScan()) : true);
		}
		
		/// <summary>
		/// return true if the analyse calibration option has been launched with a flag
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsAnalyzeCalibrationEnabled()
		{
			return mEnableAnalyzeCalibration;
		}

		#endregion
		#region Selection Super User
		/// <summary>
		/// indictae if the diagnostic mode is enabled (slower work flow)
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsDiagnosticModeEnable()
		{
			return mDiagnosticModeEnabled;
		}

		/// <summary>
		/// enable the diagnostic mode (slower work flow)
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool EnableDiagnosticMode()
		{
			// With no scan yet one is created first, so the scanner checks below have something to
			// test.
			if(GetScanCount() == 0)
				CreateScan();

			if(IsScannerCreated())
			{
				// The sensor is only initialized when a valid scan exists and the scanner is not
				// ready; if it is still not ready afterwards, diagnostic mode is refused.
				if(IsScanValid() && !IsScannerReady())
				{
					// Initialize the sensor
					ProcessManagerGui.InitializeSensor();
				}
				if(!IsScannerReady())
				{
					if(mShowPopUps)
					{
						MessageBox.Show(GetParentNativeWindow(), mpResourceManager.GetString("ConfigurationGuiFormMessageSensorNotInitialized"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					// This return comes before DisableGuiState, so there is no GUI state to
					// restore on this path.
					return false;
				}
			}

			DisableGuiState();

			// Debug mode with evaluation licence
			bool lEvaluationOK = false;
			// The diagnostic evaluation window is counted from this fixed release date, so
			// evaluation access only holds for VALID_BY_DAYS days after it, whatever the build
			// date.
			string lRelease = "2011/11/18";

			// get the release date
			// decode it
			if(lRelease.Split('/').Length == 3)
			{
				// Parse the build release
				int year, month, day;
				year = Convert.ToInt32( lRelease.Split('/')[0]);
				month = Convert.ToInt32( lRelease.Split('/')[1]);
				day = Convert.ToInt32( lRelease.Split('/')[2]);

				DateTime lBuildRelease = new DateTime(year, month, day);

				// parse the date and check if this validity date is over
				const int VALID_BY_DAYS = 60;
				
				// calculate the elapsed days
				TimeSpan lDateValidity = DateTime.Now - lBuildRelease;
				
				// Evaluation access needs both the global evaluation switch and an elapsed time
				// under 60 days; a clock set before the release date gives a negative span and so
				// also passes.
				lEvaluationOK = ( GlobalDefinitionsBase.Instance().IsDiagnosticModeLincenceEvaluationEnabled() &&
								    (lDateValidity.TotalDays<VALID_BY_DAYS));
			}

			// The registry and the preference file are not set to enable, display the diagnostic mode window
			if(!mDiagnosticModeRegistry && !lEvaluationOK)
			{
				// Display the diagnostic mode window
				DiagnosticModeForm lDiagnosticModeForm = new DiagnosticModeForm(this);
				lDiagnosticModeForm.StartPosition = FormStartPosition.Manual;
				// The diagnostic dialog is placed at a fixed offset from the parent form: 40 to
				// the right and 70 down.
				Point lPoint = GetParentForm().Location;
				Point lFormLocation = GetParentForm().Location;
				Point lDisplayMode = new Point(lFormLocation.X + 40, lPoint.Y + 70);
				lDiagnosticModeForm.Location = lDisplayMode;
				lDiagnosticModeForm.ShowDialog();

				// Not succeed
				if(!lDiagnosticModeForm.Succeed)
				{
					// The GUI is re-enabled before this early return because DisableGuiState was
					// already called above.
					EnableGuiState();
					return false;
				}

				// Configure the diagnostic level
				int level = lDiagnosticModeForm.DiagnosticLevel;
				mDiagnosticLevel = level;
				ConfigureDiagnosticMode(true, level);

				// Dispose form
				lDiagnosticModeForm.Dispose();
			}
			else
			{
				// When the registry flag or evaluation access grants diagnostic mode, no dialog is
				// shown and level 2 is used without asking.
				mDiagnosticLevel = 2;
				ConfigureDiagnosticMode(true, mDiagnosticLevel);
			}

			EnableGuiState();
			return true;
		}

		/// <summary>
		/// disable the diagnostic mode
		/// </summary>
		public void DisableDiagnosticMode()
		{
			DisableGuiState();

			// Disable the diagnostic mode
			ConfigureDiagnosticMode(false, mDiagnosticLevel);

			EnableGuiState();
		}

		/// <summary>
		/// Indicate if the super user mode is enabled
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsSuperUserModeEnabled()
		{
			return mSuperUserMode;
		}

		/// <summary>
		/// Update if the super user mode is enabled from the registry
		/// </summary>
		public void UpdateSuperUserMode()
		{
			mSuperUserMode = RegistryManager.Instance.SuperUserMode.GetBool();
		}

		/// <summary>
		/// Invoke dialog box about entering the password of the Super User mode
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool InvokeSuperUserMode()
		{
			// The super user mode is enable, return true
			if(IsSuperUserModeEnabled()) return true;

			// Display the default password
			PasswordDialog lDialog = new PasswordDialog(mpResourceManager.GetString("ConfigurationGuiFormPasswordMessage"), mpResourceManager.GetString("ConfigurationGuiFormPasswordTitle"));
			if(lDialog.ShowDialog(this) == DialogResult.OK)
			{
				string pencryption;
					// The password is available
					if(RegistryManager.Instance.UserModeAccess.IsAvailable())
					{
						// Get the old encryption
						pencryption = RegistryManager.Instance.UserModeAccess.Get();

						// Trim
						pencryption = pencryption.Trim();

						// The encryption is not null, decript it and compare with the password
						if(!string.IsNullOrEmpty(pencryption))
						{
							// The stored value is AES-decrypted, its first 10 characters are
							// dropped, and the rest is compared to the typed password without
							// regard to case.
							bool pA = Utilities.AESDecrypt(pencryption, Utilities.GetProcessGuiString()).Remove(0, 10).ToLower().Equals(lDialog.GetPassword().ToLower());
							// The encryption and the password match
							if(pA)
							{
								return true;
							}
						}
						else return true;
					}

				// Show error message
				MessageBox.Show(this, mpResourceManager.GetString("ConfigurationGuiFormWrongPasswordMessage"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormMessageTitleError"), MessageBoxButtons.OK, MessageBoxIcon.Error);

			}

			return false;
		}

		/// <summary>
		/// Configure the super user password for advanced users
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ConfigureSuperUserPassword()
		{
			UserModeForm lUserModeForm = new UserModeForm(this, true);
				
			if(lUserModeForm.ShowDialog(mpParent) == DialogResult.OK)
				return true;
			return false;
		}

		/// <summary>
		/// Reset the super user password for advanced users
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ResetSuperUserPassword()
		{
			UserModeForm lUserModeForm = new UserModeForm(this, false);
				
			if(lUserModeForm.ShowDialog(mpParent) == DialogResult.OK)
				return true;
			return false;
		}
		#endregion General
		#region Toolbar
		/// <summary>
		/// called by save / open PhotoDisplay to know if there is a scan
		/// </summary>
		public unsafe void* GetScan()
		{
			// Returns the process manager's GUI scan, or null when there is none.
			if(ProcessManagerGui.GetGuiScan() != null)
				return ProcessManagerGui.GetGuiScan();
			return null;
		}

		/// <summary>
		/// reset the gui state to all ebled / all disabled
		/// </summary>
		public void ResetGuiState()
		{
			// Priority order: a running scanner first, then photogrammetry, then the tracker's
			// sub-modes in turn; anything else ends in Stopped.
			if(IsScannerCreated() && IsRunning())
			{
				SetGuiState(GuiState.Running);
			}
			else if(IsPhotogrammetryCreated() && mpPhotogrammetryManagerGui.IsPhotogrammetryStarted())
			{
				SetGuiState(GuiState.Photogrammetry);
			}
			else if(IsTrackerCreated())
			{
				if(mpTrackerManagerGui.IsTrackerCalibrationStarted())
				{
					SetGuiState(GuiState.TrackerCalibration);
				}
				else if(mpTrackerManagerGui.IsProbeCalibrationStarted())
				{
					SetGuiState(GuiState.ProbeCalibration);
				}
				else if(mpTrackerManagerGui.IsProbingStarted())
				{
					SetGuiState(GuiState.Probing);
				}
				else if(mpTrackerManagerGui.IsTrackingStarted())
				{
					SetGuiState(GuiState.Tracking);
				}
				else if(mpTrackerManagerGui.IsRigidBodyCreationStarted())
				{
					SetGuiState(GuiState.RigidBodyCreation);
				}
				else
				{
					SetGuiState(GuiState.Stopped);
				}
			}
			else
			{
				SetGuiState(GuiState.Stopped);
			}
		}

		/// <summary>
		/// set the gui state to all ebled / all disabled
		/// </summary>
		public void SetGuiState(GuiState pGuiState)
		{
			// The state is stored before the controls are updated, so SetGuiState() can reapply it
			// later.
			mGuiState = pGuiState; 

			switch(pGuiState)
			{
				case GuiState.AllEnabled:
					{
						mpGeneralTabPage.Enabled = true;
						mpAcquisitionTabPage.Enabled = true;
						mpImageProcessingTabPage.Enabled = true;
						mpPositioningTabPage.Enabled = true;
						mpCurveReconstructionTabPage.Enabled = true; 
						mpSurfaceReconstructionTabPage.Enabled = true;
						mpSensorParametersTabPage.Enabled = true;
						mpProcessStepButton.Enabled = true;
						mpProcessStartButton.Enabled = true;
						mpProcessSuspendButton.Enabled = true;
						mpProcessResumeButton.Enabled = true;
						mpProcessStopButton.Enabled = true;
						mpProcessResetButton.Enabled = true;
						mpLogTabPage.Enabled = true;
						break;
					}
				case GuiState.AllDisabled:
					{
						mpGeneralTabPage.Enabled = false;
						// In AllDisabled only the log tab is left enabled.
						mpAcquisitionTabPage.Enabled = false;
						mpImageProcessingTabPage.Enabled = false;
						mpPositioningTabPage.Enabled = false;
						mpCurveReconstructionTabPage.Enabled = false; 
						mpSurfaceReconstructionTabPage.Enabled = false;
						mpSensorParametersTabPage.Enabled = false;
						mpProcessStepButton.Enabled = false;
						mpProcessStartButton.Enabled = false;
						mpProcessSuspendButton.Enabled = false;
						mpProcessResumeButton.Enabled = false;
						mpProcessStopButton.Enabled = false;
						mpProcessResetButton.Enabled = false;
						mpLogTabPage.Enabled = true;
						break;
					}
				// EntityCreation and Tracking leave every control as it was and only store the
				// state and raise the event.
				case GuiState.EntityCreation:
					break;
				case GuiState.Stopped:
					{
						mpGeneralTabPage.Enabled = true;
						mpAcquisitionTabPage.Enabled = true;
						mpImageProcessingTabPage.Enabled = true;
						mpPositioningTabPage.Enabled = true;
						mpCurveReconstructionTabPage.Enabled = true; 
						mpSurfaceReconstructionTabPage.Enabled = true;
						mpSensorParametersTabPage.Enabled = true;
						mpProcessStepButton.Enabled = true;
						mpProcessStartButton.Enabled = true;
						// In Stopped only suspend, resume and stop are off, since there is no
						// running process to act on.
						mpProcessSuspendButton.Enabled = false;
						mpProcessResumeButton.Enabled = false;
						mpProcessStopButton.Enabled = false;
						mpProcessResetButton.Enabled = true;
						mpLogTabPage.Enabled = true;
						break;
					}
				case GuiState.Running:
					{
						// While running, the general tab and the start, step and reset buttons are
						// locked; only suspend and stop act on the process.
						mpGeneralTabPage.Enabled = false;
						mpAcquisitionTabPage.Enabled = true;
						mpImageProcessingTabPage.Enabled = true;
						mpPositioningTabPage.Enabled = true;
						mpCurveReconstructionTabPage.Enabled = true; 
						mpSurfaceReconstructionTabPage.Enabled = true;
						mpSensorParametersTabPage.Enabled = true;
						mpProcessStepButton.Enabled = false;
						mpProcessStartButton.Enabled = false;
						mpProcessSuspendButton.Enabled = true;
						mpProcessResumeButton.Enabled = false;
						mpProcessStopButton.Enabled = true;
						mpProcessResetButton.Enabled = false;
						mpLogTabPage.Enabled = true;
						break;
					}
				case GuiState.Suspended:
					{
						mpGeneralTabPage.Enabled = false;
						mpAcquisitionTabPage.Enabled = false;
						mpImageProcessingTabPage.Enabled = false;
						mpPositioningTabPage.Enabled = false;
						mpCurveReconstructionTabPage.Enabled = false; 
						mpSurfaceReconstructionTabPage.Enabled = false;
						mpSensorParametersTabPage.Enabled = false;
						mpProcessStepButton.Enabled = false;
						mpProcessStartButton.Enabled = false;
						mpProcessSuspendButton.Enabled = false;
						// While suspended, resume is the only enabled process button.
						mpProcessResumeButton.Enabled = true;
						mpProcessStopButton.Enabled = false;
						mpProcessResetButton.Enabled = false;
						mpLogTabPage.Enabled = true;
						break;
					}
				case GuiState.Stepping:
					{
						mpGeneralTabPage.Enabled = false;
						mpAcquisitionTabPage.Enabled = false;
						mpImageProcessingTabPage.Enabled = false;
						mpPositioningTabPage.Enabled = false;
						mpCurveReconstructionTabPage.Enabled = false; 
						mpSurfaceReconstructionTabPage.Enabled = false;
						mpSensorParametersTabPage.Enabled = false;
						mpProcessStepButton.Enabled = false;
						mpProcessStartButton.Enabled = false;
						mpProcessSuspendButton.Enabled = false;
						mpProcessResumeButton.Enabled = false;
						mpProcessStopButton.Enabled = false;
						mpProcessResetButton.Enabled = false;
						mpLogTabPage.Enabled = true;
						break;
					}
				case GuiState.Preview:
					{
						mpGeneralTabPage.Enabled = false;
						// In Preview only the acquisition and log tabs stay enabled.
						mpAcquisitionTabPage.Enabled = true;
						mpImageProcessingTabPage.Enabled = false;
						mpPositioningTabPage.Enabled = false;
						mpCurveReconstructionTabPage.Enabled = false; 
						mpSurfaceReconstructionTabPage.Enabled = false;
						mpSensorParametersTabPage.Enabled = false;
						mpProcessStepButton.Enabled = false;
						mpProcessStartButton.Enabled = false;
						mpProcessSuspendButton.Enabled = false;
						mpProcessResumeButton.Enabled = false;
						mpProcessStopButton.Enabled = false;
						mpProcessResetButton.Enabled = false;
						mpLogTabPage.Enabled = true;
						break;
					}
				case GuiState.TrackerCalibration:
				case GuiState.ProbeCalibration:
				case GuiState.Probing:
				case GuiState.RigidBodyCreation:
					{
						// Calibration, probing and rigid-body creation lock every tab but the log
						// and every process button.
						mpGeneralTabPage.Enabled = false;
						mpAcquisitionTabPage.Enabled = false;
						mpImageProcessingTabPage.Enabled = false;
						mpPositioningTabPage.Enabled = false;
						mpCurveReconstructionTabPage.Enabled = false; 
						mpSurfaceReconstructionTabPage.Enabled = false;
						mpSensorParametersTabPage.Enabled = false;
						mpProcessStepButton.Enabled = false;
						mpProcessStartButton.Enabled = false;
						mpProcessSuspendButton.Enabled = false;
						mpProcessResumeButton.Enabled = false;
						mpProcessStopButton.Enabled = false;
						mpProcessResetButton.Enabled = false;
						mpLogTabPage.Enabled = true;
						break;
					}
				case GuiState.Tracking:
					{
						break;
					}
			}

			// The change event is raised for every state, including the ones that leave controls
			// untouched.
			raise_GuiStateChanged();
		}

		/// <summary>
		/// recall the last gui state
		/// </summary>
		public void SetGuiState()
		{
			SetGuiState(mGuiState);
		}

		/// <summary>
		/// return the current gui state
		/// </summary>
		public GuiState GetGuiState()
		{
			return mGuiState; 
		}

		/// <summary>
		/// convert ProcessBase.ProcessModes to ProcessMode
		/// </summary>
		public unsafe ProcessMode GetProcessMode()
		{
			switch(ProcessManagerGui.GetProcessMode())
			{
				case ProcessBase.ProcessMode.Type.Normal :
					return ProcessMode.Normal;
				case ProcessBase.ProcessMode.Type.AcquisitionOnly:
					return ProcessMode.AcquisitionOnly;
				case ProcessBase.ProcessMode.Type.PositioningOnly:
					return ProcessMode.PositioningOnly;
				case ProcessBase.ProcessMode.Type.SensorConfiguration:
					return ProcessMode.SensorConfiguration;
				case ProcessBase.ProcessMode.Type.SensorCalibration:
					return ProcessMode.SensorCalibration;
				case ProcessBase.ProcessMode.Type.CalibrationTarget:
					return ProcessMode.CalibrationTarget;
				case ProcessBase.ProcessMode.Type.DocumentationSnapShot:
					// The documentation snapshot modes map to the Photo process modes.
					return ProcessMode.Photo;
				case ProcessBase.ProcessMode.Type.DocumentationSnapShotAcquisitionOnly:
					return ProcessMode.AcquisitionPhotoOnly;
				// Any process mode without a case here is reported as Normal.
				default : 
					return ProcessMode.Normal;
			}
		}

		/// <summary>
		/// indicate if the default saving format of a scan (ascii/binary)
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetSaveBinaryFormat()
		{
			return mSaveBinaryFormat;
		}

		/// <summary>
		/// set the saving format of a scan (ascii/binary)
		/// </summary>
		public void SetSaveBinaryFormat([MarshalAs(UnmanagedType.U1)]bool pBinary)
		{
			mSaveBinaryFormat = pBinary;
		}

		/// <summary>
		/// return the scans folder path
		/// </summary>
		public string GetProjectsFolderPath()
		{
			return mpProjectsFolderPath;
		}

		
		/// <summary>
		/// return the installation folder path
		/// </summary>
		public string GetInstallationPath()
		{
			return mpInstallationPath;
		}

		/// <summary>
		/// return the executation folder path
		/// </summary>
		public string GetExecutionPath()
		{
			return mpExecutionPath;
		}

		/// <summary>
		/// indicate if the scans folder is used so the opening/saving scan forms are opened by default in the scans folder
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsProjectsFolderUsed()
		{
			return mUseProjectsFolder;
		}

		/// <summary>
		/// Attach a parent form, allow the form to call function
		/// </summary>
		/// <param name="ppParent"></param>
		public void AttachParentForm(System.Windows.Forms.IWin32Window ppParent)
		{
			// Set the parent forms
			mpParent = null;
			// The parent form reference is cleared and only the native window is kept; it is
			// passed on to the tracker and photogrammetry managers when they exist.
			mpParentNativeWindow = ppParent;
			if(mpTrackerManagerGui != null)
				mpTrackerManagerGui.AttachParentForm(ppParent);
			if(mpPhotogrammetryManagerGui != null)
				mpPhotogrammetryManagerGui.AttachParentForm(ppParent);
		}

		#endregion
		#endregion
	}
}
