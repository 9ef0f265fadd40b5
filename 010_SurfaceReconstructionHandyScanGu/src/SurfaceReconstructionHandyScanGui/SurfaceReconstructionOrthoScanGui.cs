/*
 * Wraps the HandyScan GUI control for the process framework. It creates the control and forwards
 * run notifications and interface, parameter and result calls to it. It also relays the control's
 * ParametersChanged event upward. Creator.CreateObject is a static factory that returns a new
 * instance typed as the base class.
 */
using System.Windows.Forms;
using XPExplorerBar;
using Viewer3d;
using UtilitiesGui;
using ProcessGui;

namespace SurfaceReconstructionHandyScanGui
{
	public partial class SurfaceReconstructionHandyScanGui : SurfaceReconstructionGuiBase
	{
		private SurfaceReconstructionHandyScanGuiControl mpControl;
		unsafe private SurfaceReconstructionHandyScan *mpProcess;

		public unsafe SurfaceReconstructionHandyScanGui()
		{
			mpControl = null;
			mpProcess = null;
			// lDetach stays true if creating the control or subscribing throws; the finally block
			// then disposes the base before the exception leaves.
			bool lDetach = true;
			try
			{
				mpControl = new SurfaceReconstructionHandyScanGuiControl();
				mpControl.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpControl_ParametersChanged);
				lDetach = false;
			}
			finally
			{
				if (lDetach == true)
				{
					base.Dispose(true);
				}
			}
		}

		public override Control GetControl()
		{
			return mpControl;
		}

		public override unsafe void *GetProcess()
		{
			return (void *)mpProcess;
		}

		public override void ProcessLoopStartedNotification()
		{
			mpControl.UpdateStatus("Running");
		}

		public override void ProcessLoopEndedNotification()
		{
			mpControl.UpdateStatus("Stopped");
		}

		public override void UpdateInterface()
		{
			mpControl.UpdateInterface();
		}

		public override void UpdateParameters()
		{
			mpControl.UpdateParameters();
		}

		public override void ResetResults()
		{
			mpControl.ResetResults();
		}

		public override void UpdateResults()
		{
			// Results reach the control only when updating is active and the results are valid,
			// but ProcessDone is raised in every case.
			if (mUpdateResultsActive)
				if (mResultsValid)
					mpControl.UpdateResults();
			raise_ProcessDone();
		} 

		public override void SetDefaultResolutionLevel()
		{
			SetResolutionLevel(ReconstructionProcess.DefaultResolutionLevel);
		}

		private void mpControl_ParametersChanged()
		{
			raise_ParametersChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// free runs first; the finally block makes sure the base is disposed even if
					// free throws.
					free();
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
				
	}

}

[System.Reflection.Obfuscation(Exclude = true)]
public class Creator
{
	/// <summary>
	/// Factory entry point that returns a new GUI object typed as the base class.
	/// </summary>
	public static ProcessGui.SurfaceReconstructionGuiBase CreateObject()
	{
		return new SurfaceReconstructionHandyScanGui.SurfaceReconstructionHandyScanGui();
	} 
}
