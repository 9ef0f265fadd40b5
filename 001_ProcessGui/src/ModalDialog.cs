using System.Windows.Forms;
using System.Threading;

namespace ProcessGui
{
	/// <summary>
	/// The class is used to display a modal dialg box from a MFC based program
	/// </summary>
	public class ModalDialog
	{
		private CommonDialog mpDialog;					// dialog to be shown
		private IWin32Window mpParent;					// parent of this object (can be null)
		private DialogResult mDialogResult;		// variable used to get the dialog results from the modal dialog box
		
		/// <summary>
		/// This function is similar to ShowDialog or ShowDialog with 1 argument with the common dialog object, and keeps the result
		/// It is usefull when we call this funciton from a MFC application...
		/// </summary>
		public void ShowModalDialog()
		{
			if (mpParent == null)
			{
				mDialogResult = mpDialog.ShowDialog();
			}
			else 
			{
				mDialogResult = mpDialog.ShowDialog(mpParent);
			}
		}

		/// <summary>
		/// This class is usefull when calling the function from MFC app
		/// </summary>
		/// <param name="ppDialog"></param>
		/// <param name="ppParent"></param>
		public static DialogResult ShowModalDialog(CommonDialog ppDialog, IWin32Window ppParent)
		{
			// Windows Forms common dialogs need a single-threaded apartment, so an STA caller
			// shows the dialog directly.
			if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
			{
				if (ppParent == null)
				{
					return ppDialog.ShowDialog();
				}
				else 
				{
					return ppDialog.ShowDialog(ppParent);
				}
			}
			else		// special case : the current thread is an MTA, thus creat a thread...
			{
				Thread lpThread;
				ModalDialog lpModalDialog = new ModalDialog(ppDialog,ppParent);
				// Runs the dialog on a new STA thread; the calling thread stays in the loop below
				// until it finishes.
				lpThread = new Thread( new ThreadStart(lpModalDialog.ShowModalDialog)  );
				lpThread.SetApartmentState(ApartmentState.STA);
				lpThread.Start();

				do
				{
					// Pumps this thread's messages every 20 ms so the caller's windows keep
					// repainting while it waits.
					Application.DoEvents();
					Thread.Sleep(20);
				}
				while(lpThread.IsAlive);
				// Cancel if the dialog thread ended without setting a result, as the constructor
				// presets it.
				return lpModalDialog.mDialogResult;
			}
		}

		/// <summary>
		/// Constructor with a parent window
		/// </summary>
		/// <param name="ppDialog"></param>
		/// <param name="ppParent"></param>
		public ModalDialog(CommonDialog ppDialog, IWin32Window ppParent)
		{
			mpDialog = ppDialog;
			mpParent = ppParent;
			mDialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Constructor without a parent window
		/// </summary>
		/// <param name="ppDialog"></param>
		public ModalDialog(CommonDialog ppDialog)
		{
			mpDialog = ppDialog;
			mpParent = null;
			mDialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Get the return value of the modal dialog box
		/// </summary>
		/// <returns></returns>
		public DialogResult GetModalDialogResult()
		{
			return mDialogResult;
		}
	}
}
