/*
 * Provides the shared lifetime and notification plumbing for process GUIs. The constructor creates
 * five ManagedCallback objects and subscribes one handler to each. Those handlers turn reset,
 * loop-start, loop-abort, loop-end and done notifications into result invalidation or validation,
 * followed by calls to hooks that derived classes fill in. A lazily created ProcessGuiForm hosts
 * the control, and Instance recovers an object from an integer GCHandle value. Dispose(true)
 * closes the window, unsubscribes the handlers and disposes the callbacks, in that order.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ProcessGui
{
	abstract public class ProcessGuiBase : IDisposable
	{
		/// <summary>
		/// Within this class these four flags are only written, through the paired methods below.
		/// Popups start enabled and the other three start false.
		/// </summary>
		protected bool mShowPopups = true;
		protected bool mUpdateResultsActive = false;
		protected bool mResultsValid = false;
		protected bool mSensorConfigurationVisible = false;
		public event ParametersChangedDelegate ParametersChanged;
		public event ProcessAbortDelegate ProcessAbort;
		/// <summary>
		/// The callback handlers below do not raise these events; derived classes raise them
		/// through the raise_ helpers.
		/// </summary>
		public event ProcessDoneDelegate ProcessDone;
		protected void raise_ParametersChanged(){
			ParametersChangedDelegate temp = ParametersChanged;
			if(temp!=null)
				temp();
		}
		protected void raise_ProcessAbort(){
			ProcessAbortDelegate temp = ProcessAbort;
			if(temp!=null)
				temp();
		}
		protected void raise_ProcessDone(){
			ProcessDoneDelegate temp = ProcessDone;
			if(temp!=null)
				temp();
		}

		/// <summary>
		/// Created in the constructor and disposed in DisposePointers; nothing here sets them back
		/// to null.
		/// </summary>
		protected ManagedCallback mpProcessResetCallback = null;
		protected ManagedCallback mpProcessLoopStartedCallback = null;
		protected ManagedCallback mpProcessLoopAbortCallback = null;
		protected ManagedCallback mpProcessLoopEndedCallback = null;
		protected ManagedCallback mpProcessDoneCallback = null;

		public ProcessGuiBase()
		{
			mpProcessResetCallback = new ManagedCallback();
			mpProcessLoopStartedCallback = new ManagedCallback();
			mpProcessLoopAbortCallback = new ManagedCallback();
			mpProcessLoopEndedCallback = new ManagedCallback();
			mpProcessDoneCallback = new ManagedCallback();
			mpProcessResetCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(this.mpProcessResetCallback_Notification);
			mpProcessLoopStartedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(this.mpProcessLoopStartedCallback_Notification);
			mpProcessLoopAbortCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(this.mpProcessLoopAbortCallback_Notification);
			mpProcessLoopEndedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(this.mpProcessLoopEndedCallback_Notification);
			mpProcessDoneCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(this.mpProcessDoneCallback_Notification);
		}

		/**
		 * Implementation for interface id stuff	
		 */
		abstract public Control GetControl();

		abstract unsafe public void* GetProcess();
		abstract public void UpdateInterface();
		abstract public void UpdateParameters();
		abstract public void ResetResults();
		abstract public void UpdateResults();

		/**
		 * Dispose target pointers
		 */
		private void DisposePointers()
		{
			// dispose managed components
			DestroyWindow();
			// A freshly built delegate removes the constructor's subscription because delegates
			// compare equal by target and method.
			mpProcessResetCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate(this.mpProcessResetCallback_Notification);
			mpProcessLoopStartedCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate(this.mpProcessLoopStartedCallback_Notification);
			mpProcessLoopAbortCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate(this.mpProcessLoopAbortCallback_Notification);
			mpProcessLoopEndedCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate(this.mpProcessLoopEndedCallback_Notification);
			mpProcessDoneCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate(this.mpProcessDoneCallback_Notification);
			if (mpProcessResetCallback != null)
				mpProcessResetCallback.Dispose();

			if (mpProcessLoopStartedCallback != null)
				mpProcessLoopStartedCallback.Dispose();

			if (mpProcessLoopAbortCallback != null)
				mpProcessLoopAbortCallback.Dispose();

			if (mpProcessLoopEndedCallback != null)
				mpProcessLoopEndedCallback.Dispose();

			if (mpProcessDoneCallback != null)
				mpProcessDoneCallback.Dispose();

		}

		/// <summary>
		/// pHandle must be the integer form of a GCHandle.ToIntPtr value whose handle is still
		/// allocated and whose target is a ProcessGuiBase. A zero value makes FromIntPtr throw, and
		/// a target of another type fails the cast.
		/// </summary>
		public static ProcessGuiBase Instance(int pHandle)
		{
			IntPtr pIntPtr = new IntPtr(pHandle);
			GCHandle pGCHandle = GCHandle.FromIntPtr(pIntPtr);
			return (ProcessGuiBase)pGCHandle.Target;
		}

		/**
		 * Manage visibility of process gui window
		 */

		private ProcessGuiForm mpProcessGuiForm = null;
		/// <summary>
		/// The form is created once and then reused. Each call retitles it, reattaches this GUI and
		/// shows it, until DestroyWindow discards it.
		/// </summary>
		public virtual void ShowWindow(string ppTitle)
		{
			if (mpProcessGuiForm == null)
			{
				mpProcessGuiForm = new ProcessGuiForm();
			}

			mpProcessGuiForm.Text = ppTitle;
			mpProcessGuiForm.AttachProcessGui(this);
			mpProcessGuiForm.Visible = true;
		}

		/// <summary>
		/// Clearing the field makes the next ShowWindow build a new form. This method is also the
		/// first step of disposal, so an override runs during Dispose.
		/// </summary>
		public virtual void DestroyWindow()
		{
			if (mpProcessGuiForm != null)
			{
				mpProcessGuiForm.Visible = false;
				if (mpProcessGuiForm != null)
					mpProcessGuiForm.Dispose();

				mpProcessGuiForm = null;
			}
		}

		/**
		 * Notifications from the Process
		 */
		public virtual void ProcessLoopStartedNotification()
		{
		}
		public virtual void ProcessLoopAbortNotification()
		{
		}
		public virtual void ProcessLoopEndedNotification()
		{
		}

		/**
		 * Manage results
		 */
		public virtual void EnablePopUps()
		{
			mShowPopups = true;
		}
		public virtual void DisablePopUps()
		{
			mShowPopups = false;
		}
		public virtual void ValidateResults()
		{
			mResultsValid = true;
		}
		public virtual void InvalidateResults()
		{
			mResultsValid = false;
		}

		public virtual void ActivateUpdateResults()
		{
			mUpdateResultsActive = true;
		}
		public virtual void DeactivateUpdateResults()
		{
			mUpdateResultsActive = false;
		}

		public virtual void ActivateSensorConfiguration()
		{
			mSensorConfigurationVisible = true;
		}
		public virtual void DeactivateSensorConfiguration()
		{
			mSensorConfigurationVisible = false;
		}

		/**
		 * Callback functions
		 */
		protected void mpProcessResetCallback_Notification(uint pData)
		{
			InvalidateResults();
			ResetResults();
		}
		protected void mpProcessLoopStartedCallback_Notification(uint pData)
		{
			InvalidateResults();
			ProcessLoopStartedNotification();
		}
		protected void mpProcessLoopAbortCallback_Notification(uint pData)
		{
			ProcessLoopAbortNotification();
		}
		protected void mpProcessLoopEndedCallback_Notification(uint pData)
		{
			ProcessLoopEndedNotification();
		}
		/// <summary>
		/// Results are marked valid before UpdateResults, so the derived update sees mResultsValid
		/// true.
		/// </summary>
		protected void mpProcessDoneCallback_Notification(uint pData)
		{
			ValidateResults();
			UpdateResults();
		}

		/// <summary>
		/// When disposing is false, nothing is released here.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing == true)
			{
				DisposePointers();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
