/*
 * Shows a window with up to ProgressIndicator.indicatorCount() rows, each a label and progress
 * bar, that a Windows Forms timer refreshes from a natively allocated ProgressIndicator reached
 * through a raw pointer. The form runs in one of two modes: ShowForm shows it modelessly on the
 * caller's thread, while ShowFormDialog starts a worker thread that runs ShowDialog. CloseForm
 * ends either mode, and in dialog mode it sets a flag that the next timer tick reads to hide the
 * form, then waits for the worker thread. The Stoppable variants also create a one-element bool
 * array that the stop button sets and that callers get from GetStopRequested and poll.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Resources;

using UtilitiesGui;

namespace ProcessGui
{
	/// Form to activate and display the progress indication.
	public unsafe class ProgressUpdateForm : Form
	{
		private ResourceManager mpResourceManager;
		/// <summary>
		/// Created in the constructor by ProgressIndicator.@new(), read on every timer tick by
		/// Update, and reset and dropped in CleanUp.
		/// </summary>
		private ProgressIndicator* mpProgressIndicator;
		/// <summary>
		/// Shared across threads in dialog mode: CloseForm sets it, and StartUpdate and Update read
		/// it on the worker thread.
		/// </summary>
		private bool mCloseRequested;
		private bool mShowForm;
		/// <summary>
		/// Selects the close path in CloseForm: a worker thread to join when true, a plain Hide
		/// when false.
		/// </summary>
		private bool mDialogMode;
		private int mPreviousProcessCount;
		/// <summary>
		/// A one-element array rather than a bool, so a caller holding the reference from
		/// GetStopRequested sees the button's write to element 0.
		/// </summary>
		private bool[] mpStopRequested;
		private bool mShowStopTaskButton;
		private Thread mpUpdateThread;
		private Label[] mpOperationLabel;
		private ProgressBar[] mpStepProgressBar;
		private Label mpDefaultOperationLabel;
		private ProgressBar mpDefaultStepProgressBar;
		private Button mpStopTaskButton;
		private System.Windows.Forms.Timer mpUpdateTimer;
		/// <summary>
		/// Vertical pitch of one indicator row in pixels; it also sets the client height when no
		/// indicator is active.
		/// </summary>
		private static int mWindowHeight = 55;

		/// Constructor.
		public ProgressUpdateForm(bool pShow)
		{
			mShowForm = pShow;
			mDialogMode = false;
			mpProgressIndicator = null;
			mpStopRequested = null;
			mpUpdateThread = null;
			mCloseRequested = false;
			mShowStopTaskButton = false;
			
			// Stays false if any step below throws, so the finally block disposes the half-built
			// form.
			bool lbSuccess = false;
			try
			{
				LocalizationManager.Instance().AttachRegistryLanguage();
				
				InitializeComponent();
				mpResourceManager = new ResourceManager("ProcessGui.StringTable", 
					System.Reflection.Assembly.GetExecutingAssembly());
			
				Size kDeltaSize = new Size(0, mWindowHeight);
				// Shrinks the designer client area by one row height before any rows exist; Update
				// sets the real height on each tick.
				ClientSize = ClientSize - kDeltaSize;
				
				// create progress indicator ------------------------------------
				mpProgressIndicator = ProgressIndicator.@new();
				
				StartPosition = FormStartPosition.CenterScreen;

				// create controls
				mpOperationLabel = new Label[ProgressIndicator.indicatorCount()];
				mpStepProgressBar = new ProgressBar[ProgressIndicator.indicatorCount()];
				
				SuspendLayout();
				
				int i, j;
				// j grows by mWindowHeight per row, so with 55 row 0 sits at the designer
				// location, row 1 is 55 pixels lower and row 2 is 110 lower.
				for (i = 0, j = 0; i < ProgressIndicator.indicatorCount(); j = j + mWindowHeight, i++)
				{
					mpOperationLabel[i] = new Label();
					mpStepProgressBar[i] = new ProgressBar();

					// Each row copies size and position from the designer's default controls,
					// which Update hides on its first tick.
					mpStepProgressBar[i].Size = mpDefaultStepProgressBar.Size;
					mpStepProgressBar[i].Location = mpDefaultStepProgressBar.Location + new Size(0, j);
					mpStepProgressBar[i].MarqueeAnimationSpeed = 25;
					mpOperationLabel[i].Size = mpDefaultOperationLabel.Size;
					mpOperationLabel[i].Location = mpDefaultOperationLabel.Location + new Size(0, j);

					// Rows stay hidden until Update finds them active.
					mpOperationLabel[i].Visible = false;
					mpStepProgressBar[i].Visible = false;

					this.Controls.Add(mpStepProgressBar[i]);
					this.Controls.Add(mpOperationLabel[i]);
				}
				
				ResumeLayout();

				mPreviousProcessCount = 0;
			
				lbSuccess = true;
			}
			finally
			{
				if (!lbSuccess)
				{
					// Calls Form.Dispose directly, so CleanUp is not run on this failure path.
					base.Dispose(true);
				}
			}
		}

		/// Clean up any resources being used.
		private void CleanUp()
		{
			int i;
			// The null check lets a second CleanUp call skip the loop after the arrays were
			// cleared.
			for (i = 0; mpOperationLabel != null && i < ProgressIndicator.indicatorCount(); i++)
			{
				mpOperationLabel[i] = null;
				mpStepProgressBar[i] = null;
			}

			mpOperationLabel = null;
			mpStepProgressBar = null;

			if (mpProgressIndicator != null)
			{
				ProgressIndicator* lpProgressIndicator;
				lpProgressIndicator = mpProgressIndicator;
				// Resets the shared indicator and then drops the form's reference; callers still
				// holding the pointer from GetProgressIndicator must stop using it once the form
				// is disposed.
				lpProgressIndicator->reset();
				lpProgressIndicator = null;
				mpProgressIndicator = null;
			}

			if (mpStopRequested != null)
			{
				mpStopRequested = null;
			}

			if (components != null)
			{
				// Disposing the container also disposes the update timer, which the designer
				// created inside it.
				components.Dispose();
			}
		}

		public void ShowForm(string ppTitle, Form ppOwner, bool pAttachOwner)
		{
			// A form constructed with pShow false ignores every show and close call, so callers
			// can use the same code path without a visible window.
			if (mShowForm)
			{
				Text = ppTitle;

				if (ppOwner != null)
				{
					Icon = ppOwner.Icon;

					if (ppOwner.Visible)
					{
						if (pAttachOwner)
							Owner = ppOwner;
						TopMost = ppOwner.TopMost;

						// Centres the form over a visible owner: an 800x600 owner at (100,50) and
						// a 400x150 form give x = 400-200 = 200 and y = 300-75 = 225, so the form
						// goes to (300,275).
						StartPosition = FormStartPosition.Manual;
						Point lTopLeft = ppOwner.Location;
						Point lCenter = ppOwner.Location;
						int y = ppOwner.Height / 2 - Height / 2;
						int x = ppOwner.Width / 2 - Width / 2;
						lCenter = new Point(lCenter.X + x, lTopLeft.Y + y);
						Location = lCenter;
					}
					else
					{
						// A hidden owner cannot serve as an anchor, so the form centres on screen
						// and stays on top.
						StartPosition = FormStartPosition.CenterScreen;
						TopMost = true;
					}
				}
				else
				{
					StartPosition = FormStartPosition.CenterScreen;
					TopMost = true;
				}

				// The timer starts before Show, so the first tick replaces the designer's default
				// bar with the indicator rows.
				mpUpdateTimer.Start();
				Show();
			}
		}

		public void ShowFormStoppable(string ppTitle, Form ppOwner, bool pAttachOwner)
		{
			// Each call makes a new array with the flag cleared, so a stop from an earlier run
			// does not carry over.
			mpStopRequested = new bool[1];
			if (mpStopRequested != null)
			{
				mShowStopTaskButton = true;
				mpStopRequested[0] = false;
			}

			ShowForm(ppTitle, ppOwner, pAttachOwner);
		}

		public void ShowFormDialog(string ppTitle, Form ppOwner, bool pAttachOwner)
		{
			if (mShowForm)
			{
				Text = ppTitle;
				// Set before the thread starts so that a CloseForm call during the startup delay
				// takes the thread-joining path.
				mDialogMode = true;

				if (ppOwner != null)
				{
					Icon = ppOwner.Icon;

					if (ppOwner.Visible)
					{
						if (pAttachOwner)
							Owner = ppOwner;
						TopMost = ppOwner.TopMost;

						StartPosition = FormStartPosition.Manual;
						Point lTopLeft = ppOwner.Location;
						Point lCenter = ppOwner.Location;
						int y = ppOwner.Height / 2 - Height / 2;
						int x = ppOwner.Width / 2 - Width / 2;
						lCenter = new Point(lCenter.X + x, lTopLeft.Y + y);
						Location = lCenter;
					}
					else
					{
						StartPosition = FormStartPosition.CenterScreen;
						TopMost = true;
					}
				}
				else
				{
					StartPosition = FormStartPosition.CenterScreen;
					TopMost = true;
				}

				// ShowDialog blocks until the form hides, so it runs on its own thread and the
				// caller goes on with the work being tracked.
				mpUpdateThread = new Thread(StartUpdate);
				mpUpdateThread.Start();
			}
		}

		public void ShowFormDialogStoppable(string ppTitle, Form ppOwner, bool pAttachOwner)
		{
			mpStopRequested = new bool[1];
			if (mpStopRequested != null)
			{
				mShowStopTaskButton = true;
				mpStopRequested[0] = false;
			}

			ShowFormDialog(ppTitle, ppOwner, pAttachOwner);
		}

		/// Terminate progress update.
		public void CloseForm()
		{
			if (mShowForm)
			{
				if (mDialogMode)
				{
					// The worker's next timer tick reads this flag and hides the form, which
					// returns ShowDialog and lets the thread end.
					mCloseRequested = true;

					if (mpUpdateThread != null)
					{
						// While waiting in 100 ms slices, DoEvents keeps the caller's message loop
						// running.
						if (!mpUpdateThread.Join(100))
						{
							do
								Application.DoEvents();
							while (!mpUpdateThread.Join(100));
						}
						mpUpdateThread = null;
					}
					// Clearing both flags lets the same form be shown again later.
					mCloseRequested = false;
					mDialogMode = false;
				}
				else
				{
					// The modeless form is only hidden, not disposed, so ShowForm can show it
					// again.
					mpUpdateTimer.Stop();
					Owner = null;
					Hide();
				}
			}
		}

		/// Returns pointer to the progress indicator being displayed.
		public ProgressIndicator* GetProgressIndicator()
		{
			// The caller reports progress through this pointer and the timer reads it back; it
			// becomes null in the form after CleanUp.
			return mpProgressIndicator;
		}
		
		public bool[] GetStopRequested()
		{
			// Null unless a Stoppable variant was called; element 0 turns true once the stop
			// button is clicked.
			return mpStopRequested;
		}

		/// Returns a string for the given operation.
		private string GetOperationString(ProgressIndicator.OperationId.Type pOperation)
		{
			// NONE maps to an empty string and any value not listed maps to the unknown-operation
			// text; ResourceManager.GetString returns null for a missing key.
			switch (pOperation)
			{
				case ProgressIndicator.OperationId.Type.NONE:
					return "";
				case ProgressIndicator.OperationId.Type.PROCESS_MANAGER_OPENING_FILE:
					return mpResourceManager.GetString("ProgressUpdateFormProcessManagerOpeningFile");
				case ProgressIndicator.OperationId.Type.PROCESS_MANAGER_LOADING_SCAN:
					return mpResourceManager.GetString("ProgressUpdateFormProcessManagerLoadingScan");
				case ProgressIndicator.OperationId.Type.PROCESS_MANAGER_SAVING_SCAN:
					return mpResourceManager.GetString("ProgressUpdateFormProcessManagerSavingScan");
				case ProgressIndicator.OperationId.Type.PROCESS_MANAGER_READING_CURVE_DATA:
					return mpResourceManager.GetString("ProgressUpdateFormProcessManagerReadingCurveData");
				case ProgressIndicator.OperationId.Type.PROCESS_MANAGER_WRITING_CURVE_DATA:
					return mpResourceManager.GetString("ProgressUpdateFormProcessManagerWritingCurveData");
				case ProgressIndicator.OperationId.Type.XML_FILE_READING_DATA:
					return mpResourceManager.GetString("ProgressUpdateFormXmlFileReadingData");
				case ProgressIndicator.OperationId.Type.XML_FILE_WRITING_DATA:
					return mpResourceManager.GetString("ProgressUpdateFormXmlFileWritingData");
				case ProgressIndicator.OperationId.Type.ACQUISITION_TESTING_SENSOR:
					return mpResourceManager.GetString("ProgressUpdateFormAcquisitionTestingSensor");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_UPDATING_SCAN:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionUpdatingScan");
				case ProgressIndicator.OperationId.Type.STATIC_REFERENCE_EVALUATION:
					return mpResourceManager.GetString("ProgressUpdateFormStaticReferenceEvaluation");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_RECONSTRUCTING_WITH_CURVE:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionReconstructingWithCurve");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_UPDATING_WITH_CURVE:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionUpdatingWithCurve");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_REGISTERING_CURVE:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionRegisteringCurve");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_ANALYZING_CURVE:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionAnalyzingCurve");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_REMOVING_FEATURE:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionRemovingFeature");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_OPTIMIZING_ITERATION:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionOptimizingIteration");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_OPTIMIZING_ITERATION_STEP:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionOptimizingIterationStep");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_RECONSTRUCTING_FACETS:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionReconstuctingFacets");
				case ProgressIndicator.OperationId.Type.SURFACE_RECONSTRUCTION_UPDATING_TEXTURE_WITH_CURVE:
					return mpResourceManager.GetString("ProgressUpdateFormSurfaceReconstructionUpdatingTextureWithCurve");
				case ProgressIndicator.OperationId.Type.PHOTOGRAMMETRY_MANAGER_COMPUTE_ASSOCIATION:
					return mpResourceManager.GetString("ProgressUpdateFormPhotogrammetryManagerComputeAssociation");
				case ProgressIndicator.OperationId.Type.RIGID_BODY_CREATION:
					return mpResourceManager.GetString("ProgressUpdateFormRigidBodyCreation");
				case ProgressIndicator.OperationId.Type.BENDED_PROBE_CALIBRATION_PROBE_PLANE:
					return mpResourceManager.GetString("ProgressUpdateFormBendedProbeCalibrationProbePlane");
				case ProgressIndicator.OperationId.Type.PROBE_CALIBRATION_PROBE_NORMAL:
					return mpResourceManager.GetString("ProgressUpdateFormProbeCalibrationProbeNormal");
				case ProgressIndicator.OperationId.Type.PHOTOGRAMMETRY_SAVE_IMAGES:
					return mpResourceManager.GetString("ProgressUpdateFormPhotogrammetrySaveImages");
				case ProgressIndicator.OperationId.Type.PHOTOGRAMMETRY_LOAD_IMAGES:
					return mpResourceManager.GetString("ProgressUpdateFormPhotogrammetryLoadImages");
				case ProgressIndicator.OperationId.Type.POSITIONING_LOAD_PHOTO_IMAGE:
					return mpResourceManager.GetString("ProgressUpdateFormPositioningLoadPhotoImage");
				case ProgressIndicator.OperationId.Type.POSITIONING_SAVE_PHOTO_IMAGE:
					return mpResourceManager.GetString("ProgressUpdateFormPositioningSavePhotoImage");
				default:
					return mpResourceManager.GetString("ProgressUpdateFormUnknownOperation");
			}
		}

		private void StartUpdate()
		{
			// Repeats the constructor's localization call on the new thread before the dialog is
			// shown.
			UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
			// If CloseForm runs within these 200 ms, the dialog is never shown, so short
			// operations do not flash a window.
			Thread.Sleep(200);
			if (!mCloseRequested)
			{
				mpUpdateTimer.Start();
				// Blocks this thread until Update hides the form in response to mCloseRequested.
				ShowDialog();
			}
		}

		// Update the progress display.
		private void Update()
		{
			// This is the dialog close path; hiding the form runs on the tick, on the thread that
			// showed the dialog.
			if (mDialogMode && mCloseRequested)
			{
				mpUpdateTimer.Stop();
				Owner = null;
				Hide();
			}
			else
			{
				// Hide default progress bar
				if (mpDefaultStepProgressBar.Visible)
				{
					mpDefaultStepProgressBar.Visible = false;
					mpDefaultOperationLabel.Visible = false;
				}

				int i;
				SuspendLayout();

				// With no active indicator, one row with a marquee bar shows that work is still in
				// progress.
				if (mpProgressIndicator->getActiveIndicatorCount() == 0)
				{
					ClientSize = new Size(ClientSize.Width, mWindowHeight);

					mpOperationLabel[0].Visible = false;
					mpStepProgressBar[0].Visible = true;
					mpStepProgressBar[0].Style = ProgressBarStyle.Marquee;

					// Show stop task button (if requested)
					mpStopTaskButton.Visible = mShowStopTaskButton;
				}
				else
				{
				// Make the form larger for the additional processes
					if (mShowStopTaskButton)
					{
						// Height is one row per active indicator plus the button and a 10-pixel
						// margin, e.g. 3 indicators and a 23-pixel button give 165 + 23 + 10 =
						// 198.
						ClientSize = new Size(ClientSize.Width,
							((int)mpProgressIndicator->getActiveIndicatorCount() *
							mWindowHeight) + mpStopTaskButton.Height + 10);

						// Show stop task button (if requested)
						mpStopTaskButton.Visible = true;

						// Centres the button horizontally just below the last active row, at y =
						// count × mWindowHeight.
						mpStopTaskButton.Location = new Point(ClientSize.Width / 2 -
							mpStopTaskButton.Width / 2, (int) mpProgressIndicator->getActiveIndicatorCount() * mWindowHeight);
					}
					else
					{
						ClientSize = new Size(ClientSize.Width,
							((int)mpProgressIndicator->getActiveIndicatorCount() *
							mWindowHeight));

						mpStopTaskButton.Visible = false;
					}

					// update currently displayed labels
					for (i = 0; i < mpProgressIndicator->getActiveIndicatorCount(); i++)
					{

						string lOperationString =
							GetOperationString(mpProgressIndicator->getIndicatorOperation(i));
						int lMaxProgress = mpProgressIndicator->getIndicatorMaxProgress(i);
						int lProgress = mpProgressIndicator->getIndicatorProgress(i);
						// ProgressBar throws if Value exceeds Maximum, so progress is clamped, and
						// Maximum is set before Value below.
						if (lProgress > lMaxProgress) lProgress = lMaxProgress;

						// update label and progress bar
						mpOperationLabel[i].Visible = true;
						// Builds text such as "<operation> 3 <of> 10", with the connecting word
						// taken from the string table.
						mpOperationLabel[i].Text = lOperationString + " " + lProgress.ToString("0") + " " +
							mpResourceManager.GetString("ProgressUpdateFormOf") + " " + lMaxProgress.ToString("0");
						mpStepProgressBar[i].Visible = true;
						mpStepProgressBar[i].Maximum = (int) lMaxProgress;
						mpStepProgressBar[i].Value = (int) lProgress;
						// A maximum of 0 or 1 gives no useful fraction, so those rows show a
						// marquee instead of a filled bar.
						if (lMaxProgress > 1)
						{
							mpStepProgressBar[i].Style = ProgressBarStyle.Continuous;
						}
						else
						{
							mpStepProgressBar[i].Style = ProgressBarStyle.Marquee;
						}
					}

					// hide other labels
					for (i = (int) mpProgressIndicator->getActiveIndicatorCount();
						i < ProgressIndicator.indicatorCount(); i++)
					{
						// Rows past the active count are hidden, so a row left over from a
						// finished operation does not stay on screen.
						mpOperationLabel[i].Visible = false;
						mpStepProgressBar[i].Visible = false;
					}
				}
				ResumeLayout();
	  		}
		}

		// stop button clicked
		private void mpStopTaskButton_Click(object sender, EventArgs e)
		{
			// The flag stays true until a later Stoppable call creates a new array, and the
			// disabled button keeps the request from being sent twice.
			if (mpStopRequested != null)
			{
				mpStopRequested[0] = true;
				mpStopTaskButton.Enabled = false;
			}
		}

		// Event procedure for the timer event.
		private void mpUpdateTimer_Tick(object sender, EventArgs e)
		{
			// Runs on the thread that started the timer, so Update can touch the controls
			// directly.
			Update();
		}
		
		#region Windows Form Designer generated code
		// Required designer variable.
		private IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressUpdateForm));
			this.mpDefaultOperationLabel = new System.Windows.Forms.Label();
			this.mpDefaultStepProgressBar = new System.Windows.Forms.ProgressBar();
			this.mpUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.mpStopTaskButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mpDefaultOperationLabel
			// 
			this.mpDefaultOperationLabel.AccessibleDescription = null;
			this.mpDefaultOperationLabel.AccessibleName = null;
			resources.ApplyResources(this.mpDefaultOperationLabel, "mpDefaultOperationLabel");
			this.mpDefaultOperationLabel.Font = null;
			this.mpDefaultOperationLabel.Name = "mpDefaultOperationLabel";
			// 
			// mpDefaultStepProgressBar
			// 
			this.mpDefaultStepProgressBar.AccessibleDescription = null;
			this.mpDefaultStepProgressBar.AccessibleName = null;
			resources.ApplyResources(this.mpDefaultStepProgressBar, "mpDefaultStepProgressBar");
			this.mpDefaultStepProgressBar.BackgroundImage = null;
			this.mpDefaultStepProgressBar.Font = null;
			this.mpDefaultStepProgressBar.Name = "mpDefaultStepProgressBar";
			// 
			// mpUpdateTimer
			// 
			this.mpUpdateTimer.Tick += new System.EventHandler(this.mpUpdateTimer_Tick);
			// 
			// mpStopTaskButton
			// 
			this.mpStopTaskButton.AccessibleDescription = null;
			this.mpStopTaskButton.AccessibleName = null;
			resources.ApplyResources(this.mpStopTaskButton, "mpStopTaskButton");
			this.mpStopTaskButton.BackgroundImage = null;
			this.mpStopTaskButton.Font = null;
			this.mpStopTaskButton.Name = "mpStopTaskButton";
			this.mpStopTaskButton.UseVisualStyleBackColor = true;
			this.mpStopTaskButton.Click += new System.EventHandler(this.mpStopTaskButton_Click);
			// 
			// ProgressUpdateForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.ControlBox = false;
			this.Controls.Add(this.mpStopTaskButton);
			this.Controls.Add(this.mpDefaultStepProgressBar);
			this.Controls.Add(this.mpDefaultOperationLabel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressUpdateForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion
		/// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// On explicit disposal CleanUp runs first, and the finally block makes sure the base
			// form is disposed even if CleanUp throws.
			if (disposing)
			{
				try
				{
					CleanUp();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// The finalizer path skips CleanUp and its managed objects and only lets the base
				// class release its own resources.
				base.Dispose(false);
			}
		}
	}
}
