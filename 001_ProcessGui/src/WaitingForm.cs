using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using UtilitiesGui;
/// <summary>
/// Summary description for WaitingForm.
/// This form is to be displayed when time is required for an action, but the
/// user should be informed that the programme is processing their request.
/// The class can show itself in 3 different ways: A simple wait form, a modal stoppable
/// form or a form that the show function will only return when the caller closes the form,
/// again allowing the caller to include a stop button.
/// </summary>
// @swidoc ProcessGui::WaitingForm
namespace ProcessGui
{
	/// <summary>
	/// A form framework to tell the user that their request is being processed.
	/// This form shows itself.  The ShowFormStoppableDialog function
	/// can be used to enable the stop button.
	/// This class is available as compiled .Net Assembly for use in writing
	/// RefBASIC user interfaces.  See the ScriptReferenceAssembliesGui.txt file in
	/// the SDK for more information.
	/// </summary>
    public class WaitingForm : System.Windows.Forms.Form
    {
		private System.ComponentModel.IContainer components;
		private bool mCloseRequested;
		private bool mShowForm;
		/// <summary>
		/// Null until a Show...Stoppable method allocates it; the stop button and GetStopRequested
		/// read it, and ReleaseResources frees it.
		/// </summary>
		private unsafe bool * mpStopRequested;
		private bool mDialogMode;
		private bool mAutoCloseMode;
		/// <summary>
		/// Caller-owned flag passed to ShowFormAutoClose; this form only reads it and never frees
		/// it.
		/// </summary>
		private unsafe bool * mpAutoClose;
		private System.Threading.Thread mpUpdateThread;
		private System.Windows.Forms.Label mpWaitingActionLabel;
		private System.Windows.Forms.ProgressBar mpProgressBar;
		private System.Windows.Forms.Button mpStopButton;
		private System.Windows.Forms.Timer mpUpdateTimer;

		/// <summary>
		/// Constructor:
		/// This constructor adds in extra capability to display this form or not
		/// in order to allow the display to be turned off for other applications that may
		/// call routines with this form as an input on the stack.
		/// </summary>
		/// <param name="pShow">whether to actually show the form or not.</param>
		public unsafe WaitingForm( bool pShow ) 
		{
				
			mCloseRequested = false;
			mShowForm = pShow;
			mpStopRequested = null;
			mDialogMode = false;
			mAutoCloseMode = false;
			mpAutoClose = null;
			mpUpdateThread = null;
			// Stays false if anything below throws, so the finally block disposes the half-built
			// form.
			bool constructed = false;

			try
			{

			LocalizationManager.Instance().AttachRegistryLanguage();


			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			

			//
			// adjust the height of the form for only one progress bar
			//
			ClientSize = new Size( ClientSize.Width, mpStopButton.Top );


			//
			// Prepend the title of the form with the name of the system currently executing.
			//
			this.Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
			constructed = true;
			}
			finally
            {
				if( !constructed )
				{
					// Only reached on a failed construction; a fully built form is disposed
					// through Dispose(bool).
					base.Dispose(true);
				}
            }
        }
		
		/// <summary>
		/// garbage collector
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if( mpStopRequested != null )
            {
				// The flag came from Marshal.AllocHGlobal, so it must be released with FreeHGlobal
				// and cleared so a second call does nothing.
				Marshal.FreeHGlobal( (IntPtr)mpStopRequested );
				mpStopRequested = null;
            }
			if( components != null ) 
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// This function is intended for operations that must be stopped at a specific
		/// point - processes within the GI daemon for example.  It returns a pointer
		/// to be passed into the ShowFormStoppable function (or other similar ones).
		/// </summary>
		/// <returns>a pointer that should be combined with the ShowFormStoppable like function calls on the same form</returns>
		public unsafe bool * GetStopRequested()
        {
			// Null unless ShowFormStoppable or ShowFormStoppableDialog ran first, so callers must
			// check before dereferencing.
			return mpStopRequested;
        }

		/// <summary>
		/// Shows the form without a modal dialog.
		/// This may be useful since the Show function in the BASIC toolkit does
		/// not return until the form is closed and this will often therefore lock up the
		/// entire application while the user waits for a lengthy process to run. The form
		/// displayed is merely a starndard windows form.
		/// </summary>
		/// <param name="ppTitle">The title of the form for display</param>
		/// <param name="ppOwner">The form that will be parent to this form</param>
		/// <param name="pAttachOwner">Whether this form is to be a child to the parent form.</param>
		public void ShowForm( string ppTitle, System.Windows.Forms.Form ppOwner, bool pAttachOwner )
		{
			// With pShow false every Show and CloseForm call does nothing, so the form never
			// appears.
			if( mShowForm )		// required to disable form during entity comparing in multimode
			{

			this.Text = ppTitle;
			if( ppOwner != null )
			{
				this.Icon = ppOwner.Icon;

				//
				// Set location
				//
				if (ppOwner.Visible)
				{
					if (pAttachOwner)
					{
						this.Owner = ppOwner;
					}
					this.TopMost = ppOwner.TopMost;
					this.StartPosition = FormStartPosition.Manual;
					// Centres this form on the owner, for example owner at X=100, width 600, this
					// width 200 gives X = 100 + (300 - 100) = 300.
					this.Location = new Point( ppOwner.Location.X + (ppOwner.Width/2 - this.Width/2),
						ppOwner.Location.Y + (ppOwner.Height/2 - this.Height/2) );
				}
				else
				{
					// An owner that is hidden gives no useful position, so the form goes to the
					// screen centre and stays on top instead.
					this.StartPosition = FormStartPosition.CenterScreen;
					this.TopMost = true;
				}
			}
			else
			{
				this.StartPosition = FormStartPosition.CenterScreen;
				this.TopMost = true;
			}

			// The timer is started before Show so each tick can check the close and auto-close
			// flags.
			mpUpdateTimer.Start();
			base.Show();

			}
		}

		/// <summary>
		/// Shows a form that is non modal but clearly responds to the user being able to
		/// stop the entire process if required.
		/// This form, when it is displayed. must be closed  by using the CloseForm function (note the spelling)
		/// The owner form can either be the main user interface (which is being locked in any case) or the
		/// waiting form only.  The owner form allows the title and icon for the forn to be set.
		/// </summary>
		/// <param name="ppTitle">The title of the form</param>
		/// <param name="ppOwner">The form that is to be the owner of this form</param>
		/// <param name="pAttachOwner">Should this form be added to the list of "owned" forms.</param>
		public unsafe void ShowFormStoppable( string ppTitle, System.Windows.Forms.Form ppOwner, bool pAttachOwner )
		{
			
			// One unmanaged byte holds the stop flag so a caller can poll it through a raw
			// pointer.
			mpStopRequested = (bool *)Marshal.AllocHGlobal( 1 );
			if( mpStopRequested != null )
            {
				//
				// Add room for the button
				//
				ClientSize = new Size( ClientSize.Width,
					mpStopButton.Height + (mpStopButton.Top - mpProgressBar.Bottom + mpStopButton.Top ) );
				*mpStopRequested = false;
            }
				

			// Without this line you get an hourglass cursor
			this.Cursor = Cursors.Default;

			// Add the form to the list
			ShowForm( ppTitle, ppOwner, pAttachOwner );

			return;

		}

		/// <summary>
		/// Shows the form modally without requiring a close operation from another form.
		/// This method assumes that an owner has been specifed to this class.
		/// This may be useful since the Show function in the BASIC toolkit does
		/// not return until the form is closed and this will often therefore lock up the
		/// entire application while the user waits for a lengthy process to run. The form
		/// displayed is merely a starndard windows form.
		/// </summary>
		/// <param name="ppTitle">The title of the form for display</param>
		/// <param name="ppOwner">The form that will be parent to this form</param>
		/// <param name="pAttachOwner">Whether this form is to be a child to the parent form.</param>
		public void ShowFormDialog( string ppTitle, System.Windows.Forms.Form ppOwner, bool pAttachOwner )
		{
			// In dialog mode CloseForm waits on the thread rather than hiding the form directly.
			if( mShowForm )		// required to disable form during entity comparing in multimode
			{

				this.Text = ppTitle;
				mDialogMode = true;

				if( ppOwner != null )
				{
					this.Icon = ppOwner.Icon;

					//
					// Set location
					//
					if (ppOwner.Visible)
					{
						if (pAttachOwner)
						{
							this.Owner = ppOwner;
						}
						this.TopMost = ppOwner.TopMost;
						this.StartPosition = FormStartPosition.Manual;
						this.Location = new Point( ppOwner.Location.X + (ppOwner.Width/2 - this.Width/2),
							ppOwner.Location.Y + (ppOwner.Height/2 - this.Height/2) );
					}
					else
					{
						this.StartPosition = FormStartPosition.CenterScreen;
						this.TopMost = true;
					}
				}
				else
				{
					this.StartPosition = FormStartPosition.CenterScreen;
					this.TopMost = true;
				}

				//
				// Make a thread to launch this form and allow it to operate
				//
				mpUpdateThread = new Thread( new ThreadStart( StartUpdate ) );
				mpUpdateThread.Start();

			}

		}

		/// <summary>
		/// Shows the form modally without requiring a close operation from another form,
		/// and shows a stop button that will be enabled (the pointer isn't null);
		/// </summary>
		/// <param name="ppTitle">The title of the form for display</param>
		/// <param name="ppOwner">The form that will be parent to this form</param>
		/// <param name="pAttachOwner">Whether this form is to be a child to the parent form.</param>
		public unsafe void ShowFormStoppableDialog( string ppTitle, System.Windows.Forms.Form ppOwner, bool pAttachOwner )
		{
			// Same one-byte allocation as ShowFormStoppable, which replaces any earlier pointer
			// without freeing it.
			mpStopRequested = (bool *)Marshal.AllocHGlobal( 1 );
			if( mpStopRequested != null )
            {
				//
				// Add room for the button
				//
				ClientSize = new Size( ClientSize.Width,
					mpStopButton.Height + (mpStopButton.Top - mpProgressBar.Bottom + mpStopButton.Top ) );
				*mpStopRequested = false;
            }
				
			// Without this line you get an hourglass cursor
			this.Cursor = Cursors.Default;

			// Add the form to the list
			ShowFormDialog( ppTitle, ppOwner, pAttachOwner );

			return;
	
		}
		/// <summary>
		/// Imitates the ShowFormDialog function but adds in the capability to monitor
		/// a pointer and close the form automatically if the <ppClose> pointer is set to true
		/// internally
		/// 
		/// Shows the form modally without requiring a close operation from another form,
		/// and shows a stop button that will be enabled (the pointer isn't null);
		/// </summary>
		/// <param name="ppTitle">The title of the form for display</param>
		/// <param name="ppOwner">The form that will be parent to this form</param>
		/// <param name="pAttachOwner">Whether this form is to be a child to the parent form.</param>
		/// <param name="ppClose">when set to true the form will terminate automatically</param>
		public unsafe void ShowFormAutoClose( string ppTitle, System.Windows.Forms.Form ppOwner, bool pAttachOwner, bool * ppClose )
		{
			if( mShowForm )		// required to disable form during entity comparing in multimode
			{

				this.Text = ppTitle;
				mAutoCloseMode = true;
				// Must point to valid memory for as long as the timer runs, because Update
				// dereferences it on each tick.
				mpAutoClose = ppClose;

				if( ppOwner != null )
				{
					this.Icon = ppOwner.Icon;

					//
					// Set location
					//
					if (ppOwner.Visible)
					{
						if (pAttachOwner)
						{
							this.Owner = ppOwner;
						}
						this.TopMost = ppOwner.TopMost;
						this.StartPosition = FormStartPosition.Manual;
						this.Location = new Point( ppOwner.Location.X + (ppOwner.Width/2 - this.Width/2),
							ppOwner.Location.Y + (ppOwner.Height/2 - this.Height/2) );
					}
					else
					{
						this.StartPosition = FormStartPosition.CenterScreen;
						this.TopMost = true;
					}
				}
				else
				{
					this.StartPosition = FormStartPosition.CenterScreen;
					this.TopMost = true;
				}

				//
				// Make a thread to launch this form and allow it to operate
				//
				mpUpdateThread = new Thread( new ThreadStart( StartUpdate ) );
				mpUpdateThread.Start();

			}

		}

		/// <summary>
		/// Closes the form if it was shown with one of the Show functions.
		/// </summary>
		public void CloseForm()
		{
			if( mShowForm )		// required to disable form during entity comparing in multimode
			{
				if( mDialogMode )
				{
					// Read by StartUpdate and by the timer's Update, which then hides the dialog
					// and ends ShowDialog on its thread.
					mCloseRequested = true;

					if( mpUpdateThread != null )
					{
						// Join is done in 100 ms slices with DoEvents between them so this thread
						// keeps pumping messages while the dialog thread ends.
						if( !mpUpdateThread.Join( 100 ) )
						{
							do
							{
								Application.DoEvents();
							}
							while( !mpUpdateThread.Join( 100 ) );
						}
						mpUpdateThread = null;
					}
					mCloseRequested = false;
					mDialogMode = false;
				}
				else
				{
					mpUpdateTimer.Stop();
					this.Hide();
					// Detaching the owner stops a later show from staying tied to this owner.
					this.Owner = null;
				}

			}
		}

		//
		// Private Functions
		//

		/// <summary>
		/// Starts the dialog to check for abort closings to break the modal state.
		/// </summary>
		private void StartUpdate()
		{
			LocalizationManager.Instance().AttachRegistryLanguage();

			// The pause gives the form time to appear before it goes modal; if CloseForm was
			// called during the pause, the dialog never opens.
			Thread.Sleep( 200 );	// neede to see form before Ctrl Esc	

			if( !mCloseRequested)
			{
				mpUpdateTimer.Start();
				// Blocks this worker thread until Hide ends the modal loop.
				ShowDialog();	// Modal from hereon
			}
		}


		/// <summary>
		/// Sets the form to close if it has been requested
		/// </summary>
		private unsafe void Update()
		{
			if( mDialogMode
				&& mCloseRequested )
			{
				// The timer is stopped first so ticks that are still queued cannot hide or close
				// the form a second time.
				mpUpdateTimer.Stop();	// want to stop timer before we actually close though to avoid multiple closes.
				this.Owner = null;
				this.Hide();	// close window without destroying resources, as user will cause close event i.e. will show again
			}
			else if( mAutoCloseMode )
            {
				// Dereferenced on every tick with no null check, so ppClose must not be null.
				if( *mpAutoClose )
                {
					CloseForm();
                }
            }
			return ;
		}


		/// <summary>
		/// Sets the pointer based indicator to true to stop the processes.
		/// </summary>
		/// <param name="sender">Required by Windows form not used here</param>
		/// <param name="e">Required by Windows form not used here</param>
		private unsafe void mpStopButton_Click(object sender, System.EventArgs e)
		{
 			// A null flag means no stoppable show has run, so the button does nothing.
 			if( mpStopRequested != null )
            {
				*mpStopRequested = true;
			    // Disabling the button makes the stop request a one-time action.
			    mpStopButton.Enabled = false;
            }

			return ;
		}

		/// <summary>
		/// Checks the flag to abort the process in case the user pressed the ESC key etc.
		/// </summary>
		/// <param name="sender">required by Windows form</param>
		/// <param name="e">required by Windows form</param>
		private void mpUpdateTimer_Tick(object sender, System.EventArgs e)
		{
			Update();
			return ;
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitingForm));
			this.mpProgressBar = new System.Windows.Forms.ProgressBar();
			this.mpWaitingActionLabel = new System.Windows.Forms.Label();
			this.mpUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.mpStopButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mpProgressBar
			// 
			resources.ApplyResources(this.mpProgressBar, "mpProgressBar");
			this.mpProgressBar.MarqueeAnimationSpeed = 25;
			this.mpProgressBar.Name = "mpProgressBar";
			this.mpProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// mpWaitingActionLabel
			// 
			resources.ApplyResources(this.mpWaitingActionLabel, "mpWaitingActionLabel");
			this.mpWaitingActionLabel.Name = "mpWaitingActionLabel";
			// 
			// mpUpdateTimer
			// 
			this.mpUpdateTimer.Interval = 15;
			this.mpUpdateTimer.Tick += new System.EventHandler(this.mpUpdateTimer_Tick);
			// 
			// mpStopButton
			// 
			resources.ApplyResources(this.mpStopButton, "mpStopButton");
			this.mpStopButton.Name = "mpStopButton";
			this.mpStopButton.Click += new System.EventHandler(this.mpStopButton_Click);
			// 
			// WaitingForm
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.mpProgressBar);
			this.Controls.Add(this.mpStopButton);
			this.Controls.Add(this.mpWaitingActionLabel);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WaitingForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// garbage collection
		/// </summary>
		/// <param name="disposing">configures garbage collector</param>
		// @cwidoc ProcessGui::WaitingForm::Dispose
		protected override void Dispose( bool disposing ) 
		{
			// Unmanaged memory and components are released only on an explicit Dispose;
			// finalization only reaches the base class.
			if( disposing ) 
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					// Runs even if ReleaseResources throws, so the form's handle is still
					// released.
					base.Dispose(true);
				}
			} 
			else 
			{
				base.Dispose(false);
			}
			return ;
		}
	}
}
