/*
 * Keeps one shared set of WinForms open and save file dialogs for the program, reached through the
 * lazily created Instance() singleton and one getter per dialog. The private constructor builds
 * the dialogs in InitializeComponent, then sets file-type filters on some of them from the
 * UtilitiesGui.StringTable resource. If any of that throws, the control is disposed and the
 * exception rethrown. SetCurrentWorkingFolder points most dialogs at one start folder, and
 * UpdateSoftwareDefinition rebuilds most titles with the software name from GlobalDefinitionsBase.
 * Callers always receive the same dialog objects, so filters, titles, directories and any caller
 * changes persist between uses.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;

namespace UtilitiesGui
{
	/// <summary>
	/// Derives from UserControl so the designer can build and localize the dialogs. Only the hidden
	/// label is added to Controls; the dialogs are held in fields.
	/// </summary>
	public class FileAccessControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the object built by Instance(). It is null until the first successful construction
		/// and is never reset in this class.
		/// </summary>
		static FileAccessControl spInstance=null;
		private System.Windows.Forms.OpenFileDialog mpTemplateOpenDialog;
		private System.Windows.Forms.OpenFileDialog mpFeaturesOpenDialog;
		private System.Windows.Forms.SaveFileDialog mpTemplateSaveDialog;
		private System.Windows.Forms.OpenFileDialog mpSessionOpenDialog;
		private System.Windows.Forms.SaveFileDialog mpFacetsSaveDialog;
		private System.Windows.Forms.SaveFileDialog mpFeaturesSaveDialog;
		private System.Windows.Forms.SaveFileDialog mpSessionSaveDialog;
		private System.Windows.Forms.OpenFileDialog mpTextureSnapshotOpenDialog;
		private System.Windows.Forms.SaveFileDialog mpTextureSnapshotSaveDialog;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the control on the first call and returns that same object on every later call.
		/// If the constructor throws, spInstance stays null and the next call tries again.
		/// </summary>
		public static FileAccessControl Instance()
		{
			if(spInstance == null)
			{
				spInstance = new FileAccessControl();
			}
			return spInstance;
		}

		/// <summary>
		/// Returns the shared dialog object itself, not a copy, so a FileName or Filter a caller
		/// sets is still there for the next caller.
		/// </summary>
		public OpenFileDialog GetTemplateOpenDialog()
		{
			return this.mpTemplateOpenDialog;
		}

		public SaveFileDialog GetTemplateSaveDialog()
		{
			return this.mpTemplateSaveDialog;
		}

		public OpenFileDialog GetFeaturesOpenDialog()
		{
			return this.mpFeaturesOpenDialog;
		}

		public SaveFileDialog GetFeaturesSaveDialog()
		{
			return this.mpFeaturesSaveDialog;
		}

		public OpenFileDialog GetSessionOpenDialog()
		{
			return this.mpSessionOpenDialog;
		}

		public SaveFileDialog GetFacetsSaveDialog()
		{
			return this.mpFacetsSaveDialog;
		}

		public SaveFileDialog GetSessionSaveDialog()
		{
			return this.mpSessionSaveDialog;
		}
		
		/// <summary>
		/// The two texture bitmap dialogs are left out of SetCurrentWorkingFolder and
		/// UpdateSoftwareDefinition, so their start folder and title come only from
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog mpTextureBitmapOpenFileDialog;
		private System.Windows.Forms.SaveFileDialog mpTextureBitmapSaveFileDialog;

		public OpenFileDialog GetTextureSnapshotOpenDialog()
		{
			return this.mpTextureSnapshotOpenDialog;
		}

		public SaveFileDialog GetTextureSnapshotSaveDialog()
		{
			return this.mpTextureSnapshotSaveDialog;
		}

		public OpenFileDialog GetTextureBitmapOpenDialog()
		{
			return this.mpTextureBitmapOpenFileDialog;
		}

		public SaveFileDialog GetTextureBitmapSaveDialog()
		{
			return this.mpTextureBitmapSaveFileDialog;
		}

		private System.Windows.Forms.SaveFileDialog mpExportEntitiesSaveFileDialog;
		/// <summary>
		/// Returns the export-entities dialog. Its filter lists IGES first, then CSV, then all
		/// files, and its DefaultExt is "igs".
		/// </summary>
		public SaveFileDialog GetIgesSaveFileDialog()
		{
			return this.mpExportEntitiesSaveFileDialog;
		}

		/// <summary>
		/// SetCurrentWorkingFolder does not update this dialog's start folder.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog mpForegroundOpenFileDialog;
		
		private System.Windows.Forms.OpenFileDialog mpPointNominalOpenFileDialog;
		private System.Windows.Forms.SaveFileDialog mpPointNominalSaveFileDialog;

		public OpenFileDialog GetForegroundOpenFileDialog()
		{
			return this.mpForegroundOpenFileDialog;
		}

		public OpenFileDialog GetPointNominalOpenFileDialog()
		{
			return this.mpPointNominalOpenFileDialog;
		}

		public SaveFileDialog GetPointNominalSaveFileDialog()
		{
			return this.mpPointNominalSaveFileDialog;
		}

		private System.Windows.Forms.OpenFileDialog mpTrackerScaleBarOpenFileDialog;
		private System.Windows.Forms.SaveFileDialog mpExportSequenceSaveFileDialog;
		private System.Windows.Forms.OpenFileDialog mpPhotogrammetryReferenceFrameOpenFileDialog;
		private System.Windows.Forms.OpenFileDialog mpImportScanOpenFileDialog;
		private System.Windows.Forms.OpenFileDialog mpErrorFileOpenDialog;
		private System.Windows.Forms.SaveFileDialog mpErrorFileSaveDialog;
		private System.Windows.Forms.OpenFileDialog mpPipeReferenceOpenFileDialog;

		private System.Windows.Forms.OpenFileDialog mpCorrosionParametersTemplateOpenFileDialog;
		private System.Windows.Forms.SaveFileDialog mpCorrosionParametersTemplateSaveFileDialog;

		private System.Windows.Forms.OpenFileDialog mpPipecheckSessionOpenFileDialog;
		private System.Windows.Forms.SaveFileDialog mpPipecheckSessionSaveFileDialog;

		public OpenFileDialog GetTrackerScaleBarOpenFileDialog()
		{
			return this.mpTrackerScaleBarOpenFileDialog;
		}

		/// <summary>
		/// Returns the export-sequence dialog, on which the constructor sets no filter.
		/// </summary>
		public SaveFileDialog GetCsvSaveFileDialog()
		{
			return this.mpExportSequenceSaveFileDialog;
		}

		public OpenFileDialog GetPhotogrammetryReferenceFrameOpenFileDialog()
		{
			return this.mpPhotogrammetryReferenceFrameOpenFileDialog;
		}

		public OpenFileDialog GetImportScanOpenFileDialog()
		{
			return this.mpImportScanOpenFileDialog;
		}

		public OpenFileDialog GetErrorFileOpenDialog()
		{
			return this.mpErrorFileOpenDialog;
		}

		public SaveFileDialog GetErrorFileSaveDialog()
		{
			return this.mpErrorFileSaveDialog;
		}

		public OpenFileDialog GetPipeReferenceOpenFileDialog()
		{
			return this.mpPipeReferenceOpenFileDialog;
		}

		public OpenFileDialog GetCorrosionParametersTemplateOpenFileDialog()
		{
			return this.mpCorrosionParametersTemplateOpenFileDialog;
		}

		public SaveFileDialog GetCorrosionParametersTemplateSaveFileDialog()
		{
			return this.mpCorrosionParametersTemplateSaveFileDialog;
		}


		public OpenFileDialog GetPipecheckSessionOpenDialog()
		{
			return this.mpPipecheckSessionOpenFileDialog;
		}

		public SaveFileDialog GetPipecheckSessionSaveDialog()
		{
			return this.mpPipecheckSessionSaveFileDialog;
		}

		/// <summary>
		/// Accepts either a folder or a file path and uses the file's parent folder in the second
		/// case. For example, an existing file "C:\data\part.pcf" gives "C:\data".
		/// </summary>
		public void SetCurrentWorkingFolder(String ppPath)
		{
			String	lpPath;

			// A null path fails this test, and Path.GetDirectoryName(null) returns null, so the
			// guard below then skips all assignments.
			if(Directory.Exists(ppPath))
			{
				lpPath=ppPath;
			}
			else
			{
				// For a path that exists neither as a folder nor as a parent folder, the result
				// fails the next check and no dialog is changed.
				lpPath=Path.GetDirectoryName(ppPath); 
			}

			if(Directory.Exists(lpPath))
			{
				// InitialDirectory only chooses where each dialog opens. Dialogs with
				// RestoreDirectory set in InitializeComponent also restore the process's current
				// directory after they close.
				this.mpSessionSaveDialog.InitialDirectory = lpPath;
				this.mpFacetsSaveDialog.InitialDirectory = lpPath;
				this.mpFeaturesSaveDialog.InitialDirectory = lpPath;

				this.mpFeaturesOpenDialog.InitialDirectory = lpPath;
				this.mpSessionOpenDialog.InitialDirectory = lpPath;

				this.mpTemplateSaveDialog.InitialDirectory = lpPath;
				this.mpTemplateOpenDialog.InitialDirectory = lpPath;

				this.mpTextureSnapshotOpenDialog.InitialDirectory = lpPath;
				this.mpTextureSnapshotSaveDialog.InitialDirectory = lpPath;

				this.mpExportEntitiesSaveFileDialog.InitialDirectory = lpPath;

				this.mpPointNominalOpenFileDialog.InitialDirectory = lpPath;
				this.mpPointNominalSaveFileDialog.InitialDirectory = lpPath;

				this.mpTrackerScaleBarOpenFileDialog.InitialDirectory = lpPath;
				this.mpExportSequenceSaveFileDialog.InitialDirectory = lpPath;

				mpPhotogrammetryReferenceFrameOpenFileDialog.InitialDirectory = lpPath;
				mpImportScanOpenFileDialog.InitialDirectory = lpPath;

				this.mpErrorFileOpenDialog.InitialDirectory = lpPath;
				this.mpErrorFileSaveDialog.InitialDirectory = lpPath;

				this.mpPipeReferenceOpenFileDialog.InitialDirectory = lpPath;

				this.mpCorrosionParametersTemplateOpenFileDialog.InitialDirectory = lpPath;
				this.mpCorrosionParametersTemplateSaveFileDialog.InitialDirectory = lpPath;

				this.mpPipecheckSessionOpenFileDialog.InitialDirectory = lpPath;
				this.mpPipecheckSessionSaveFileDialog.InitialDirectory = lpPath;
			}
		}

		/// <summary>
		/// Rebuilds each listed title as the current software name followed by a localized suffix
		/// read under the key "&lt;field name&gt;.Title". The title is rebuilt from scratch, so
		/// repeated calls do not stack the name. If a key is missing, GetString returns null and C#
		/// concatenation leaves just the name.
		/// </summary>
		public void UpdateSoftwareDefinition()
		{
			// Reads this control's own resource set, the same one InitializeComponent applies
			// through ComponentResourceManager.
			ResourceManager	lpResources = new ResourceManager(typeof(FileAccessControl));
			// GlobalDefinitionsBase.Instance() creates its own singleton on first use, so this
			// works even if nothing else has touched it yet.
			mpFacetsSaveDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpFacetsSaveDialog.Title");
			mpSessionSaveDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpSessionSaveDialog.Title");
			mpFeaturesSaveDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpFeaturesSaveDialog.Title");

			mpFeaturesOpenDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpFeaturesOpenDialog.Title");
			mpSessionOpenDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpSessionOpenDialog.Title");

			mpTemplateSaveDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpTemplateSaveDialog.Title");
			mpTemplateOpenDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpTemplateOpenDialog.Title");

			mpTextureSnapshotOpenDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpTextureSnapshotOpenDialog.Title");
			mpTextureSnapshotSaveDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpTextureSnapshotSaveDialog.Title");

			mpExportEntitiesSaveFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpExportEntitiesSaveFileDialog.Title");
			mpForegroundOpenFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpTextureSnapshotSaveDialog.Title");
			mpPointNominalOpenFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpPointNominalOpenFileDialog.Title");
			mpPointNominalSaveFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpPointNominalSaveFileDialog.Title");
			
			mpTrackerScaleBarOpenFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpTrackerScaleBarOpenFileDialog.Title");

			mpExportSequenceSaveFileDialog.Title =GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpExportSequenceSaveFileDialog.Title");

			mpPhotogrammetryReferenceFrameOpenFileDialog.Title =GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpPhotogrammetryReferenceFrameOpenFileDialog.Title");

			mpImportScanOpenFileDialog.Title =GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpImportScanOpenFileDialog.Title");

			mpErrorFileOpenDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpErrorFileOpenDialog.Title");
			mpErrorFileSaveDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpErrorFileSaveDialog.Title");

			mpPipeReferenceOpenFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpPipeReferenceOpenFileDialog.Title");

			mpCorrosionParametersTemplateOpenFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpCorrosionParametersTemplateOpenFileDialog.Title");
			mpCorrosionParametersTemplateSaveFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpCorrosionParametersTemplateSaveFileDialog.Title");

			mpPipecheckSessionOpenFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpPipecheckSessionOpenFileDialog.Title");
			mpPipecheckSessionSaveFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResources.GetString("mpPipecheckSessionSaveFileDialog.Title");
		}

		/// <summary>
		/// Private, so Instance() is the only way to obtain the control.
		/// </summary>
		private FileAccessControl()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Filter descriptions come from a separate string table, not from the control's
				// own resources used for titles.
				ResourceManager	lpResources = new ResourceManager("UtilitiesGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly() );
	
				// Each filter is "description|pattern". With a resource text such as "All files",
				// this gives "All files (*.*)|*.*".
				string lpAllFilesFilter = lpResources.GetString("FileAccessControlAllFiles")+" (*.*)|*.*";

				string lpReferenceFilesFilter = lpResources.GetString("FileAccessControlTextFiles")+" (*.txt)|*.txt";
	
				// The one description covers two patterns, separated by ";", so both .igs and
				// .iges files are listed.
				string lpIgesFilesFilter = lpResources.GetString("FileAccessControlIgesFiles")+" (*.igs)|*.igs;*.iges";
				string lpCsvFilesFilter = lpResources.GetString("FileAccessControlCsvFiles")+" (*.csv)|*.csv";

				string lpPipecheckSessionFilesFilter=lpResources.GetString("FileAccessControlSessionFiles")+" (*.pcf)|*.pcf";

				string lpVoltscanSessionOpenDialogFilesFilter=lpResources.GetString("FileAccessControlVXelementsSessionFiles")+" (*.csf)|*.csf";

				string lpStlFileFilter = lpResources.GetString("FileAccessControlStlFiles")+" (*.stl)|*.stl";

				string lpErrorFilesFilter = lpResources.GetString("FileAccessControlErrorFiles")+" (*.err)|*.err";

				string lpPipeReferenceFilesFilter = lpResources.GetString("FileAccessControlPipeReferenceFiles")+" (*.prf)|*.prf";

				string lpPipeAnalysisParametersFilesFilter = lpResources.GetString("FileAccessControlAnalysisParametersFiles")+" (*.pct)|*.pct";




				// Joins description/pattern pairs. Their order sets the 1-based FilterIndex; for
				// the export-entities dialog, 1 is IGES, 2 is CSV and 3 is all files.
				string pipe="|";

				this.mpExportEntitiesSaveFileDialog.Filter = lpIgesFilesFilter+pipe+lpCsvFilesFilter+pipe+lpAllFilesFilter;
 
				// The point-nominal open and save dialogs get the same four choices, so a
				// FilterIndex read from one means the same type in the other.
				this.mpPointNominalOpenFileDialog.Filter = lpCsvFilesFilter+pipe+lpReferenceFilesFilter+pipe+lpIgesFilesFilter+pipe+lpAllFilesFilter;

				this.mpPointNominalSaveFileDialog.Filter = lpCsvFilesFilter+pipe+lpReferenceFilesFilter+pipe+lpIgesFilesFilter+pipe+lpAllFilesFilter;

				this.mpImportScanOpenFileDialog.Filter = lpStlFileFilter;

				this.mpErrorFileOpenDialog.Filter = lpErrorFilesFilter;
				this.mpErrorFileSaveDialog.Filter = lpErrorFilesFilter;

				this.mpPipeReferenceOpenFileDialog.Filter = lpPipeReferenceFilesFilter;

				this.mpCorrosionParametersTemplateOpenFileDialog.Filter = lpPipeAnalysisParametersFilesFilter;
				this.mpCorrosionParametersTemplateSaveFileDialog.Filter =lpPipeAnalysisParametersFilesFilter;

				// Opening accepts either .pcf or .csf session files, while saving offers only
				// .pcf, matching that save dialog's DefaultExt of "pcf".
				this.mpPipecheckSessionOpenFileDialog.Filter = lpPipecheckSessionFilesFilter + pipe + lpVoltscanSessionOpenDialogFilesFilter;
				this.mpPipecheckSessionSaveFileDialog.Filter = lpPipecheckSessionFilesFilter;
			}
			catch
			{
				// Releases what InitializeComponent created before the exception leaves. The bare
				// throw keeps the original stack trace, and Instance() then stores nothing.
				base.Dispose(true);
				throw;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True when called from code rather than a finalizer, so the owned components may
			// still be touched and disposed.
			if( disposing )
			{
				try
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				finally
				{
					// Runs in finally, so the base control is disposed even if disposing the
					// components throws.
					base.Dispose( disposing );
				}
			}
			else
			{
				// On the finalizer path, only the base class cleans up, because other managed
				// objects may already be collected.
				base.Dispose(false);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileAccessControl));
			this.mpTemplateOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpFeaturesOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpTemplateSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpSessionOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpFacetsSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpFeaturesSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpSessionSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpTextureSnapshotOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpTextureSnapshotSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpTextureBitmapOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpTextureBitmapSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpExportEntitiesSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpForegroundOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpPointNominalOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpPointNominalSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpTrackerScaleBarOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpExportSequenceSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpPhotogrammetryReferenceFrameOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpImportScanOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpErrorFileOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpErrorFileSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpPipeReferenceOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpCorrosionParametersTemplateOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpCorrosionParametersTemplateSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpPipecheckSessionOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpPipecheckSessionSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// mpTemplateOpenDialog
			// 
			resources.ApplyResources(this.mpTemplateOpenDialog, "mpTemplateOpenDialog");
			// 
			// mpFeaturesOpenDialog
			// 
			resources.ApplyResources(this.mpFeaturesOpenDialog, "mpFeaturesOpenDialog");
			this.mpFeaturesOpenDialog.RestoreDirectory = true;
			// 
			// mpTemplateSaveDialog
			// 
			resources.ApplyResources(this.mpTemplateSaveDialog, "mpTemplateSaveDialog");
			// 
			// mpSessionOpenDialog
			// 
			resources.ApplyResources(this.mpSessionOpenDialog, "mpSessionOpenDialog");
			this.mpSessionOpenDialog.RestoreDirectory = true;
			// 
			// mpFacetsSaveDialog
			// 
			this.mpFacetsSaveDialog.DefaultExt = "stl";
			resources.ApplyResources(this.mpFacetsSaveDialog, "mpFacetsSaveDialog");
			this.mpFacetsSaveDialog.RestoreDirectory = true;
			// 
			// mpFeaturesSaveDialog
			// 
			this.mpFeaturesSaveDialog.DefaultExt = "txt";
			resources.ApplyResources(this.mpFeaturesSaveDialog, "mpFeaturesSaveDialog");
			this.mpFeaturesSaveDialog.RestoreDirectory = true;
			// 
			// mpSessionSaveDialog
			// 
			this.mpSessionSaveDialog.DefaultExt = "csf";
			resources.ApplyResources(this.mpSessionSaveDialog, "mpSessionSaveDialog");
			this.mpSessionSaveDialog.RestoreDirectory = true;
			// 
			// mpTextureSnapshotOpenDialog
			// 
			resources.ApplyResources(this.mpTextureSnapshotOpenDialog, "mpTextureSnapshotOpenDialog");
			// 
			// mpTextureSnapshotSaveDialog
			// 
			this.mpTextureSnapshotSaveDialog.DefaultExt = "tiff";
			resources.ApplyResources(this.mpTextureSnapshotSaveDialog, "mpTextureSnapshotSaveDialog");
			this.mpTextureSnapshotSaveDialog.RestoreDirectory = true;
			// 
			// mpTextureBitmapOpenFileDialog
			// 
			resources.ApplyResources(this.mpTextureBitmapOpenFileDialog, "mpTextureBitmapOpenFileDialog");
			// 
			// mpTextureBitmapSaveFileDialog
			// 
			this.mpTextureBitmapSaveFileDialog.DefaultExt = "bmp";
			resources.ApplyResources(this.mpTextureBitmapSaveFileDialog, "mpTextureBitmapSaveFileDialog");
			this.mpTextureBitmapSaveFileDialog.RestoreDirectory = true;
			// 
			// mpExportEntitiesSaveFileDialog
			// 
			this.mpExportEntitiesSaveFileDialog.DefaultExt = "igs";
			this.mpExportEntitiesSaveFileDialog.RestoreDirectory = true;
			resources.ApplyResources(this.mpExportEntitiesSaveFileDialog, "mpExportEntitiesSaveFileDialog");
			// 
			// mpForegroundOpenFileDialog
			// 
			resources.ApplyResources(this.mpForegroundOpenFileDialog, "mpForegroundOpenFileDialog");
			// 
			// mpPointNominalOpenFileDialog
			// 
			resources.ApplyResources(this.mpPointNominalOpenFileDialog, "mpPointNominalOpenFileDialog");
			// 
			// mpPointNominalSaveFileDialog
			// 
			this.mpPointNominalSaveFileDialog.DefaultExt = "csv";
			resources.ApplyResources(this.mpPointNominalSaveFileDialog, "mpPointNominalSaveFileDialog");
			// 
			// mpTrackerScaleBarOpenFileDialog
			// 
			resources.ApplyResources(this.mpTrackerScaleBarOpenFileDialog, "mpTrackerScaleBarOpenFileDialog");
			// 
			// mpExportSequenceSaveFileDialog
			// 
			this.mpExportSequenceSaveFileDialog.DefaultExt = "igs";
			resources.ApplyResources(this.mpExportSequenceSaveFileDialog, "mpExportSequenceSaveFileDialog");
			this.mpExportSequenceSaveFileDialog.RestoreDirectory = true;
			// 
			// mpPhotogrammetryReferenceFrameOpenFileDialog
			// 
			resources.ApplyResources(this.mpPhotogrammetryReferenceFrameOpenFileDialog, "mpPhotogrammetryReferenceFrameOpenFileDialog");
			// 
			// mpImportScanOpenFileDialog
			// 
			resources.ApplyResources(this.mpImportScanOpenFileDialog, "mpImportScanOpenFileDialog");
			// 
			// mpErrorFileOpenDialog
			// 
			resources.ApplyResources(this.mpErrorFileOpenDialog, "mpErrorFileOpenDialog");
			// 
			// mpErrorFileSaveDialog
			// 
			resources.ApplyResources(this.mpErrorFileSaveDialog, "mpErrorFileSaveDialog");
			// 
			// mpPipeReferenceOpenFileDialog
			// 
			resources.ApplyResources(this.mpPipeReferenceOpenFileDialog, "mpPipeReferenceOpenFileDialog");
			// 
			// mpCorrosionParametersTemplateOpenFileDialog
			// 
			resources.ApplyResources(this.mpCorrosionParametersTemplateOpenFileDialog, "mpCorrosionParametersTemplateOpenFileDialog");
			// 
			// mpCorrosionParametersTemplateSaveFileDialog
			// 
			resources.ApplyResources(this.mpCorrosionParametersTemplateSaveFileDialog, "mpCorrosionParametersTemplateSaveFileDialog");
			// 
			// mpPipecheckSessionOpenFileDialog
			// 
			this.mpPipecheckSessionOpenFileDialog.RestoreDirectory = true;
			resources.ApplyResources(this.mpPipecheckSessionOpenFileDialog, "mpPipecheckSessionOpenFileDialog");
			// 
			// mpPipecheckSessionSaveFileDialog
			// 
			this.mpPipecheckSessionSaveFileDialog.DefaultExt = "pcf";
			this.mpPipecheckSessionSaveFileDialog.RestoreDirectory = true;
			resources.ApplyResources(this.mpPipecheckSessionSaveFileDialog, "mpPipecheckSessionSaveFileDialog");
			// 
			// FileAccessControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(label1);
			this.Name = "FileAccessControl";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
