/*
 * Publishes the form's notifications as events, each keeping its subscribers in its own backing
 * delegate field. Subscribing and unsubscribing go through custom add and remove accessors that
 * build a new combined delegate and store it while holding a lock on the form instance, so
 * concurrent changes to these lists are serialized. Each protected raise_ method reads its field
 * once, checks it for null and calls that snapshot, passing a uint or bool argument where the
 * event has one. Handlers run synchronously on the raising thread, and nothing here moves the call
 * onto the UI thread.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ConfigurationGui
{
	public partial class ConfigurationGuiForm : System.Windows.Forms.Form
	{
		#region Events

		/// <summary>
		/// Subscribers attach with += and detach with -=, and both go to the accessors below, so
		/// every change made through the event is done under the lock on the form.
		/// </summary>
		public event ResumeRequestedDelegate ResumeRequested
		{
			// Synchronized on an instance accessor locks the form object itself. This add and
			// every other add or remove in the class wait for each other, and any other code that
			// locks on the form shares the same monitor.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine returns a new delegate rather than changing the old one, so a
				// raise already running keeps the list it read. A null field yields value itself,
				// and a null value leaves the list as it was. Adding the same handler twice makes
				// it run twice. Combine returns Delegate, so the result is cast back to the
				// event's delegate type.
				mResumeRequestedHandlers = (ResumeRequestedDelegate)Delegate.Combine(mResumeRequestedHandlers, value);
			}
			// Removal is locked too because add and remove both read the field, build a new
			// delegate and write it back. Two unlocked updates racing each other could lose one of
			// the two writes.
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove drops the last matching occurrence. With handlers A, B, A
				// subscribed, removing A leaves A, B. Removing a handler that is not subscribed
				// returns the list unchanged, and removing the only handler sets the field to
				// null.
				mResumeRequestedHandlers = (ResumeRequestedDelegate)Delegate.Remove(mResumeRequestedHandlers, value);
			}
		}

		/// <summary>
		/// Protected, so only this form or a subclass can fire ResumeRequested. Handlers run one
		/// after another in subscription order. If one throws, the rest are skipped and the
		/// exception passes out of this method.
		/// </summary>
		protected void raise_ResumeRequested()
		{
			// Reading the field once into a local means a remove on another thread between the
			// check and the call cannot make the call hit null. A handler removed after this read
			// may still be called this once.
			ResumeRequestedDelegate temp = mResumeRequestedHandlers;
			// With no subscribers the field is null, so raising is a no-op.
			if (temp != null)
			{
				temp();
			}
		}

		/// <summary>
		/// ResumeCompleted and every event after it repeat the same accessor and raise pattern,
		/// each with its own backing field. Adding to one list never affects another.
		/// </summary>
		public event ResumeCompletedDelegate ResumeCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mResumeCompletedHandlers = (ResumeCompletedDelegate)Delegate.Combine(mResumeCompletedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mResumeCompletedHandlers = (ResumeCompletedDelegate)Delegate.Remove(mResumeCompletedHandlers, value);
			}
		}

		/// <summary>
		/// Because the lists are separate, raising ResumeCompleted calls none of the
		/// ResumeRequested handlers, even when one object subscribed to both.
		/// </summary>
		protected void raise_ResumeCompleted()
		{
			ResumeCompletedDelegate temp = mResumeCompletedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		/// <summary>
		/// ExceptionCaught carries a uint, so its raise method takes one argument, unlike the
		/// parameterless events above.
		/// </summary>
		public event ExceptionCaughtDelegate ExceptionCaught
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mExceptionCaughtHandlers = (ExceptionCaughtDelegate)Delegate.Combine(mExceptionCaughtHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mExceptionCaughtHandlers = (ExceptionCaughtDelegate)Delegate.Remove(mExceptionCaughtHandlers, value);
			}
		}

		/// <summary>
		/// value0 is a value-type copy, so each handler receives the same number. One handler
		/// cannot change what the next one sees.
		/// </summary>
		protected void raise_ExceptionCaught(uint value0)
		{
			ExceptionCaughtDelegate temp = mExceptionCaughtHandlers;
			if (temp != null)
			{
				temp(value0);
			}
		}

		/// <summary>
		/// SensorPlugged and SensorUnplugged keep separate lists, so a subscriber that wants both
		/// notifications must attach to each.
		/// </summary>
		public event SensorPluggedDelegate SensorPlugged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSensorPluggedHandlers = (SensorPluggedDelegate)Delegate.Combine(mSensorPluggedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSensorPluggedHandlers = (SensorPluggedDelegate)Delegate.Remove(mSensorPluggedHandlers, value);
			}
		}

		protected void raise_SensorPlugged(uint value0)
		{
			SensorPluggedDelegate temp = mSensorPluggedHandlers;
			if (temp != null)
			{
				temp(value0);
			}
		}

		public event SensorUnpluggedDelegate SensorUnplugged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSensorUnpluggedHandlers = (SensorUnpluggedDelegate)Delegate.Combine(mSensorUnpluggedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSensorUnpluggedHandlers = (SensorUnpluggedDelegate)Delegate.Remove(mSensorUnpluggedHandlers, value);
			}
		}

		/// <summary>
		/// raise_SensorUnplugged does not inspect value0, so any uint, including zero, is passed on
		/// as given.
		/// </summary>
		protected void raise_SensorUnplugged(uint value0)
		{
			SensorUnpluggedDelegate temp = mSensorUnpluggedHandlers;
			if (temp != null)
			{
				temp(value0);
			}
		}

		public event AcquisitionDataReadyDelegate AcquisitionDataReady
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAcquisitionDataReadyHandlers = (AcquisitionDataReadyDelegate)Delegate.Combine(mAcquisitionDataReadyHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAcquisitionDataReadyHandlers = (AcquisitionDataReadyDelegate)Delegate.Remove(mAcquisitionDataReadyHandlers, value);
			}
		}

		/// <summary>
		/// The raise returns only after every handler has finished, so slow handler work delays
		/// whatever code raised AcquisitionDataReady.
		/// </summary>
		protected void raise_AcquisitionDataReady()
		{
			AcquisitionDataReadyDelegate temp = mAcquisitionDataReadyHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		/// <summary>
		/// Unsubscribing with a new delegate built from the same method and target still works.
		/// Delegate.Remove compares delegates by method and target, not by reference.
		/// </summary>
		public event AiconDataReadyDelegate AiconDataReady
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAiconDataReadyHandlers = (AiconDataReadyDelegate)Delegate.Combine(mAiconDataReadyHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAiconDataReadyHandlers = (AiconDataReadyDelegate)Delegate.Remove(mAiconDataReadyHandlers, value);
			}
		}

		protected void raise_AiconDataReady()
		{
			AiconDataReadyDelegate temp = mAiconDataReadyHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event ScanDataReadyDelegate ScanDataReady
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mScanDataReadyHandlers = (ScanDataReadyDelegate)Delegate.Combine(mScanDataReadyHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mScanDataReadyHandlers = (ScanDataReadyDelegate)Delegate.Remove(mScanDataReadyHandlers, value);
			}
		}

		/// <summary>
		/// Because the call is synchronous, a handler that raises another event of this form on the
		/// same thread finishes that nested raise before this one returns.
		/// </summary>
		protected void raise_ScanDataReady()
		{
			ScanDataReadyDelegate temp = mScanDataReadyHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		/// <summary>
		/// AcquisitionPreviewStarted and AcquisitionPreviewStopped are independent lists. Nothing
		/// in these accessors or raise methods pairs them or checks that a stop follows a start.
		/// </summary>
		public event AcquisitionPreviewStartedDelegate AcquisitionPreviewStarted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAcquisitionPreviewStartedHandlers = (AcquisitionPreviewStartedDelegate)Delegate.Combine(mAcquisitionPreviewStartedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAcquisitionPreviewStartedHandlers = (AcquisitionPreviewStartedDelegate)Delegate.Remove(mAcquisitionPreviewStartedHandlers, value);
			}
		}

		protected void raise_AcquisitionPreviewStarted()
		{
			AcquisitionPreviewStartedDelegate temp = mAcquisitionPreviewStartedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event AcquisitionPreviewStoppedDelegate AcquisitionPreviewStopped
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAcquisitionPreviewStoppedHandlers = (AcquisitionPreviewStoppedDelegate)Delegate.Combine(mAcquisitionPreviewStoppedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAcquisitionPreviewStoppedHandlers = (AcquisitionPreviewStoppedDelegate)Delegate.Remove(mAcquisitionPreviewStoppedHandlers, value);
			}
		}

		/// <summary>
		/// A fresh snapshot is taken on each call, so a handler added since the previous raise is
		/// included this time.
		/// </summary>
		protected void raise_AcquisitionPreviewStopped()
		{
			AcquisitionPreviewStoppedDelegate temp = mAcquisitionPreviewStoppedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event ScanChangedDelegate ScanChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mScanChangedHandlers = (ScanChangedDelegate)Delegate.Combine(mScanChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mScanChangedHandlers = (ScanChangedDelegate)Delegate.Remove(mScanChangedHandlers, value);
			}
		}

		/// <summary>
		/// A handler that subscribes or unsubscribes during its own ScanChanged call changes the
		/// field but not the snapshot being run. The change takes effect from the next raise.
		/// </summary>
		protected void raise_ScanChanged()
		{
			ScanChangedDelegate temp = mScanChangedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event ProcessModeChangedDelegate ProcessModeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mProcessModeChangedHandlers = (ProcessModeChangedDelegate)Delegate.Combine(mProcessModeChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mProcessModeChangedHandlers = (ProcessModeChangedDelegate)Delegate.Remove(mProcessModeChangedHandlers, value);
			}
		}

		/// <summary>
		/// The accessors lock the form but this raise does not, so raising never waits for a
		/// subscriber change on another thread.
		/// </summary>
		protected void raise_ProcessModeChanged()
		{
			ProcessModeChangedDelegate temp = mProcessModeChangedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event ScanInvalidDelegate ScanInvalid
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mScanInvalidHandlers = (ScanInvalidDelegate)Delegate.Combine(mScanInvalidHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mScanInvalidHandlers = (ScanInvalidDelegate)Delegate.Remove(mScanInvalidHandlers, value);
			}
		}

		/// <summary>
		/// If this is called from a worker thread, ScanInvalid handlers run on that thread too.
		/// Handlers that touch Windows Forms controls must marshal to the UI thread themselves.
		/// </summary>
		protected void raise_ScanInvalid()
		{
			ScanInvalidDelegate temp = mScanInvalidHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event ParametersChangedDelegate ParametersChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mParametersChangedHandlers = (ParametersChangedDelegate)Delegate.Combine(mParametersChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mParametersChangedHandlers = (ParametersChangedDelegate)Delegate.Remove(mParametersChangedHandlers, value);
			}
		}

		protected void raise_ParametersChanged()
		{
			ParametersChangedDelegate temp = mParametersChangedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event VirtualizationChangeCompletedDelegate VirtualizationChangeCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mVirtualizationChangeCompletedHandlers = (VirtualizationChangeCompletedDelegate)Delegate.Combine(mVirtualizationChangeCompletedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mVirtualizationChangeCompletedHandlers = (VirtualizationChangeCompletedDelegate)Delegate.Remove(mVirtualizationChangeCompletedHandlers, value);
			}
		}

		protected void raise_VirtualizationChangeCompleted()
		{
			VirtualizationChangeCompletedDelegate temp = mVirtualizationChangeCompletedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		/// <summary>
		/// Each sub-form has separate Opened and Closed events with separate lists. Raising one
		/// never calls the other's handlers, and no count of open forms is kept here.
		/// </summary>
		public event SensorConfigurationFormOpenedDelegate SensorConfigurationFormOpened
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSensorConfigurationFormOpenedHandlers = (SensorConfigurationFormOpenedDelegate)Delegate.Combine(mSensorConfigurationFormOpenedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSensorConfigurationFormOpenedHandlers = (SensorConfigurationFormOpenedDelegate)Delegate.Remove(mSensorConfigurationFormOpenedHandlers, value);
			}
		}

		protected void raise_SensorConfigurationFormOpened()
		{
			SensorConfigurationFormOpenedDelegate temp = mSensorConfigurationFormOpenedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event SensorConfigurationFormClosedDelegate SensorConfigurationFormClosed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSensorConfigurationFormClosedHandlers = (SensorConfigurationFormClosedDelegate)Delegate.Combine(mSensorConfigurationFormClosedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSensorConfigurationFormClosedHandlers = (SensorConfigurationFormClosedDelegate)Delegate.Remove(mSensorConfigurationFormClosedHandlers, value);
			}
		}

		protected void raise_SensorConfigurationFormClosed()
		{
			SensorConfigurationFormClosedDelegate temp = mSensorConfigurationFormClosedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event SensorCalibrationFormOpenedDelegate SensorCalibrationFormOpened
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSensorCalibrationFormOpenedHandlers = (SensorCalibrationFormOpenedDelegate)Delegate.Combine(mSensorCalibrationFormOpenedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSensorCalibrationFormOpenedHandlers = (SensorCalibrationFormOpenedDelegate)Delegate.Remove(mSensorCalibrationFormOpenedHandlers, value);
			}
		}

		protected void raise_SensorCalibrationFormOpened()
		{
			SensorCalibrationFormOpenedDelegate temp = mSensorCalibrationFormOpenedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event SensorCalibrationFormClosedDelegate SensorCalibrationFormClosed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSensorCalibrationFormClosedHandlers = (SensorCalibrationFormClosedDelegate)Delegate.Combine(mSensorCalibrationFormClosedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSensorCalibrationFormClosedHandlers = (SensorCalibrationFormClosedDelegate)Delegate.Remove(mSensorCalibrationFormClosedHandlers, value);
			}
		}

		protected void raise_SensorCalibrationFormClosed()
		{
			SensorCalibrationFormClosedDelegate temp = mSensorCalibrationFormClosedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event AiconFormOpenedDelegate AiconFormOpened
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAiconFormOpenedHandlers = (AiconFormOpenedDelegate)Delegate.Combine(mAiconFormOpenedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAiconFormOpenedHandlers = (AiconFormOpenedDelegate)Delegate.Remove(mAiconFormOpenedHandlers, value);
			}
		}

		protected void raise_AiconFormOpened()
		{
			AiconFormOpenedDelegate temp = mAiconFormOpenedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event AiconFormClosedDelegate AiconFormClosed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAiconFormClosedHandlers = (AiconFormClosedDelegate)Delegate.Combine(mAiconFormClosedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAiconFormClosedHandlers = (AiconFormClosedDelegate)Delegate.Remove(mAiconFormClosedHandlers, value);
			}
		}

		/// <summary>
		/// The MarshalAs U1 attribute only matters when this method is reached through interop
		/// marshalling, where the flag travels as one byte. Managed callers pass an ordinary bool.
		/// </summary>
		protected void raise_AiconFormClosed([MarshalAs(UnmanagedType.U1)] bool value0)
		{
			AiconFormClosedDelegate temp = mAiconFormClosedHandlers;
			if (temp != null)
			{
				temp(value0);
			}
		}

		public event ViewTextureFormOpenedDelegate ViewTextureFormOpened
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mViewTextureFormOpenedHandlers = (ViewTextureFormOpenedDelegate)Delegate.Combine(mViewTextureFormOpenedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mViewTextureFormOpenedHandlers = (ViewTextureFormOpenedDelegate)Delegate.Remove(mViewTextureFormOpenedHandlers, value);
			}
		}

		protected void raise_ViewTextureFormOpened()
		{
			ViewTextureFormOpenedDelegate temp = mViewTextureFormOpenedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event ViewTextureFormClosedDelegate ViewTextureFormClosed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mViewTextureFormClosedHandlers = (ViewTextureFormClosedDelegate)Delegate.Combine(mViewTextureFormClosedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mViewTextureFormClosedHandlers = (ViewTextureFormClosedDelegate)Delegate.Remove(mViewTextureFormClosedHandlers, value);
			}
		}

		protected void raise_ViewTextureFormClosed()
		{
			ViewTextureFormClosedDelegate temp = mViewTextureFormClosedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event GuiStateChangedDelegate GuiStateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mGuiStateChangedHandlers = (GuiStateChangedDelegate)Delegate.Combine(mGuiStateChangedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mGuiStateChangedHandlers = (GuiStateChangedDelegate)Delegate.Remove(mGuiStateChangedHandlers, value);
			}
		}

		protected void raise_GuiStateChanged()
		{
			GuiStateChangedDelegate temp = mGuiStateChangedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event UpdateRequestedDelegate UpdateRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mUpdateRequestedHandlers = (UpdateRequestedDelegate)Delegate.Combine(mUpdateRequestedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mUpdateRequestedHandlers = (UpdateRequestedDelegate)Delegate.Remove(mUpdateRequestedHandlers, value);
			}
		}

		/// <summary>
		/// As with raise_AiconFormClosed, the one-byte marshalling attribute has no effect on
		/// managed calls, and value0 reaches each UpdateRequested handler as given.
		/// </summary>
		protected void raise_UpdateRequested([MarshalAs(UnmanagedType.U1)] bool value0)
		{
			UpdateRequestedDelegate temp = mUpdateRequestedHandlers;
			if (temp != null)
			{
				temp(value0);
			}
		}

		/// <summary>
		/// The public event name ends in Event while its delegate type does not, so subscribers
		/// write RigidBodyCreationStoppedEvent += handler. Renaming the event breaks every such
		/// subscription.
		/// </summary>
		public event RigidBodyCreationStoppedDelegate RigidBodyCreationStoppedEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mRigidBodyCreationStoppedEventHandlers = (RigidBodyCreationStoppedDelegate)Delegate.Combine(mRigidBodyCreationStoppedEventHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mRigidBodyCreationStoppedEventHandlers = (RigidBodyCreationStoppedDelegate)Delegate.Remove(mRigidBodyCreationStoppedEventHandlers, value);
			}
		}

		protected void raise_RigidBodyCreationStoppedEvent()
		{
			RigidBodyCreationStoppedDelegate temp = mRigidBodyCreationStoppedEventHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		/// <summary>
		/// OutOfMemory is an ordinary event of this form. Raising it neither throws nor catches an
		/// OutOfMemoryException here.
		/// </summary>
		public event OutOfMemoryDelegate OutOfMemory
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mOutOfMemoryHandlers = (OutOfMemoryDelegate)Delegate.Combine(mOutOfMemoryHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mOutOfMemoryHandlers = (OutOfMemoryDelegate)Delegate.Remove(mOutOfMemoryHandlers, value);
			}
		}

		protected void raise_OutOfMemory()
		{
			OutOfMemoryDelegate temp = mOutOfMemoryHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		/// <summary>
		/// Start and stop each have a request event with no argument and a completion event
		/// carrying a uint. A completion fires only when its own raise method is called, never as a
		/// side effect of raising the request.
		/// </summary>
		public event AiconStartRequestedDelegate AiconStartRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAiconStartRequestedHandlers = (AiconStartRequestedDelegate)Delegate.Combine(mAiconStartRequestedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAiconStartRequestedHandlers = (AiconStartRequestedDelegate)Delegate.Remove(mAiconStartRequestedHandlers, value);
			}
		}

		protected void raise_AiconStartRequested()
		{
			AiconStartRequestedDelegate temp = mAiconStartRequestedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event AiconStartCompletedDelegate AiconStartCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAiconStartCompletedHandlers = (AiconStartCompletedDelegate)Delegate.Combine(mAiconStartCompletedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAiconStartCompletedHandlers = (AiconStartCompletedDelegate)Delegate.Remove(mAiconStartCompletedHandlers, value);
			}
		}

		/// <summary>
		/// value0 is forwarded without inspection, so its meaning is left entirely to the
		/// AiconStartCompleted subscribers.
		/// </summary>
		protected void raise_AiconStartCompleted(uint value0)
		{
			AiconStartCompletedDelegate temp = mAiconStartCompletedHandlers;
			if (temp != null)
			{
				temp(value0);
			}
		}

		public event AiconStopRequestedDelegate AiconStopRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAiconStopRequestedHandlers = (AiconStopRequestedDelegate)Delegate.Combine(mAiconStopRequestedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAiconStopRequestedHandlers = (AiconStopRequestedDelegate)Delegate.Remove(mAiconStopRequestedHandlers, value);
			}
		}

		protected void raise_AiconStopRequested()
		{
			AiconStopRequestedDelegate temp = mAiconStopRequestedHandlers;
			if (temp != null)
			{
				temp();
			}
		}

		public event AiconStopCompletedDelegate AiconStopCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAiconStopCompletedHandlers = (AiconStopCompletedDelegate)Delegate.Combine(mAiconStopCompletedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAiconStopCompletedHandlers = (AiconStopCompletedDelegate)Delegate.Remove(mAiconStopCompletedHandlers, value);
			}
		}

		/// <summary>
		/// A handler removed while raise_AiconStopCompleted is running can still receive value0,
		/// because the removal replaces the field, not the snapshot already being called.
		/// </summary>
		protected void raise_AiconStopCompleted(uint value0)
		{
			AiconStopCompletedDelegate temp = mAiconStopCompletedHandlers;
			if (temp != null)
			{
				temp(value0);
			}
		}

		#endregion

	}
}
