using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using ProcessGui;

namespace ImageProcessingHandyScanGui
{
	public partial class ImageProcessingHandyScanGui : ImageProcessingGuiBase
	{
		#region Member Variables
		ImageProcessingHandyScanGuiControl mpControl;
		ImageProcessingHandyScanGuiSensorConfigurationControl mpSensorConfigurationControl;
		unsafe ImageProcessingHandyScan* mpProcess;
		#endregion

		#region Methods
		#region Constructors / Interface
		// Constructor
		public unsafe ImageProcessingHandyScanGui()
		{
			mpControl = null;
			mpProcess = null;

			bool error = false;

			try
			{
				mpControl = new ImageProcessingHandyScanGuiControl();

				// Receive ParametersChanged events from compound control
				mpControl.ParametersChanged += new ParametersChangedDelegate(mpControl_ParametersChanged);

				mpSensorConfigurationControl = new ImageProcessingHandyScanGuiSensorConfigurationControl();
				mpSensorConfigurationControl.ParametersChanged += new ParametersChangedDelegate(mpControl_ParametersChanged);

				// Marks that construction finished. If any step above throws, the flag stays false
				// and the finally block disposes the base before the exception propagates.
				error = true;
			}
			finally
			{
				// Runs only on the failure path. A successful construction keeps the base alive.
				if (error == false)
				{
					base.Dispose(true);
				}
			}
		}

		// Return compound control
		public override Control GetControl()
		{
			return (mpControl);
		}

		// Return pointer to process
		public override unsafe void* GetProcess()
		{
			return ((void*)mpProcess);
		}

		// Return sensor configuration control
		public override Control GetSensorConfigurationControl()
		{
			return (mpSensorConfigurationControl);
		}
		#endregion

		#region Events
		// Handle ProcessLoopStartedNotification
		public override void ProcessLoopStartedNotification()
		{
			// Both panels receive the same status text, so they always show the same running or
			// stopped state.
			mpControl.UpdateStatus("Running");
			mpSensorConfigurationControl.UpdateStatus("Running");
		}

		// Handle ProcessLoopStoppedNotification
		public override void ProcessLoopEndedNotification()
		{
			mpControl.UpdateStatus("Stopped");
			mpSensorConfigurationControl.UpdateStatus("Stopped");
		}
		#endregion

		#region UI updates
		// Update user interface
		public override void UpdateInterface()
		{
			// Update compound control
			mpControl.UpdateInterface();
			mpSensorConfigurationControl.UpdateInterface();
		}

		// Update parameters
		public override void UpdateParameters()
		{
			mpControl.UpdateParameters();
			mpSensorConfigurationControl.UpdateParameters();
		}

		// Invalidate result data in graphical user interface
		public override void ResetResults()
		{
			mpControl.ResetResults();
			mpSensorConfigurationControl.ResetResults();
		}

		// Update control to display results
		public override unsafe void UpdateResults()
		{
			// Update
			if (mUpdateResultsActive == true && mResultsValid == true)
			{
				mpControl.UpdateResults();
			}

			// Update sensor configuration control
			if (mSensorConfigurationVisible == true && mpProcess != null)
			{
				mpSensorConfigurationControl.UpdateResults();
			}

			// Check if results are valid and call eventhandler
			raise_ProcessDone();
		}
		#endregion

		#region Sensor Configuration
		/// <summary>
		/// Pure pass-through. The four out pointers are filled by the sensor configuration control,
		/// so the caller must pass writable ints.
		/// </summary>
		public override unsafe void GetLaserStatistics(int* prReliable, int* prUnderExposed, int* prSaturated, int* prUndetected)
		{
			mpSensorConfigurationControl.GetLaserStatistics(prReliable, prUnderExposed, prSaturated, prUndetected);
		}

		public override void EnableOptimizingParametersMessage()
		{
			mpSensorConfigurationControl.EnableOptimizingParametersMessage();
		}

		public override void DisableOptimizingParametersMessage()
		{
			mpSensorConfigurationControl.DisableOptimizingParametersMessage();
		}
		#endregion

		#region Events
		// The control's notification that things
		//  within it have changed, which therefore
		//  means things within us have changed
		private void mpControl_ParametersChanged()
		{
			raise_ParametersChanged();
		}
		#endregion

		// Dispose of GUI
		protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			// Managed cleanup runs only on an explicit dispose. The finally block makes sure the
			// base is disposed even if Cleanup throws.
			if (disposing == true)
			{
				try
				{
			        Cleanup();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion
	}

#if false // a repeat: ViewPoints is built once, from ImageProcessingHandyScanGui.cs (the fuller copy, with All; same values)
	/// <summary>
	/// The explicit values fix each category's integer code, so do not reorder the members.
	/// </summary>
	public enum ViewPoints
	{
		UnderExposed = 0,
		Reliable = 1,
		Saturated = 2
	}
#endif
}

[System.Reflection.Obfuscation(Exclude = true)]
public class Creator
{
	public static ProcessGui.ImageProcessingGuiBase CreateObject()
	{
		return new ImageProcessingHandyScanGui.ImageProcessingHandyScanGui();
	}
};
