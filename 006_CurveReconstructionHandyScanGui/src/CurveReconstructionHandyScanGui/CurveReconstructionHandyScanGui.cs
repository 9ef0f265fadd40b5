using System.Data;
using System.Windows.Forms;


namespace CurveReconstructionHandyScanGui
{
	/// <summary>
	/// Summary description for CurveReconstructionHandyScanGui.
	/// </summary>
	public partial class CurveReconstructionHandyScanGui : ProcessGui.CurveReconstructionGuiBase
	{
		#region Members
		private CurveReconstructionHandyScanGuiControl mpControl;
		private unsafe CurveReconstructionHandyScan* mpProcess;
		#endregion

		#region Constructors and Destructor

		public unsafe CurveReconstructionHandyScanGui()
		{
			// init members

			mpControl = null;
			mpProcess = null;

			// flag for latest reference will be destroyed when function is left

			bool destroyLatestProcessRef = false;
			// The flag turns true only once the control exists and its event is hooked. Any
			// exception before that leaves it false, so the finally block runs the base cleanup.
			try
			{
				// create control

				mpControl = new CurveReconstructionHandyScanGuiControl();
				mpControl.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpControl_ParametersChanged);

				// don't destroy latest reference!
				// otherwise data will be lost

				destroyLatestProcessRef = true;
			}
			finally
			{
				if ( destroyLatestProcessRef == false )
				{
					// we've had an exception
					// destroy latest reference

					base.Dispose(true);
				}
			}
		}

		#endregion

		#region Control Management

		/// <summary>
		/// Return the associated control
		/// </summary>
		public override Control GetControl()
		{
			return mpControl;
		}

		/// <summary>
		/// Return the associated process
		/// </summary>
		public override unsafe void* GetProcess()
		{
			return (void*)mpProcess;
		}

		#endregion

		#region Process Loop Notification

		/// <summary>
		/// Called when process loop has been started
		/// </summary>
		public override void ProcessLoopStartedNotification()
		{
			// update control status

			mpControl.UpdateStatus("Running");
		}

		public override void ProcessLoopEndedNotification()
		{
			// update control status

			mpControl.UpdateStatus("Stopped");
		}

		#endregion

		#region Parameters, Results

		public override void UpdateInterface()
		{
			// update parameters, if some other process changed these params!
			// important: don't send them to the process!
			// would lead to loop recursion!

			mpControl.UpdateInterface();
		}

		public override void UpdateParameters()
		{
			// update parameters

			mpControl.UpdateParameters();
		}

		public override void ResetResults()
		{
			// let control reset results

			mpControl.ResetResults();
		}

		public override void UpdateResults()
		{
			// Results are refreshed only when updating is enabled and the results are valid.
			// Otherwise the control keeps whatever it last showed.
			if ( mUpdateResultsActive == true && mResultsValid == true )
			{
				// let control update results

				mpControl.UpdateResults();
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Forwards a change made in the control to the base class event, so listeners on the GUI
		/// object are notified.
		/// </summary>
		private void mpControl_ParametersChanged()
		{
			// raise event

			base.raise_ParametersChanged();
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// On the finalizer path (false), other managed objects must not be touched, so only
			// the base cleanup runs.
			if (!(disposing))
			{
				// call clean up code in base class

				base.Dispose(false);
			}
			else
			{
				// The finally block makes sure the base cleanup still runs if Cleanup() throws.
				try
				{
					// destroy GUI class objects

					Cleanup();
				}
				finally
				{
					// call clean up code in base class

					base.Dispose(true);
				}
			}
		}

		#endregion
	}
}
