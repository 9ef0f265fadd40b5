using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ConfigurationGui
{
	public partial class ConfigurationGuiForm : System.Windows.Forms.Form
	{
		#region XYZ

		/// <summary>
		/// Every event in this region follows one pattern: the add and remove accessors are marked
		/// Synchronized, so for an instance member they run under a lock on this form instance, and
		/// concurrent subscribe or unsubscribe calls cannot lose a handler through an interleaved
		/// read-combine-write of the backing field.
		/// </summary>
		public event ResumeRequestedDelegate ResumeRequested
		{
			// Because the lock is the form object itself, any other code that locks on this
			// instance contends with subscription; keep that in mind before adding lock(this)
			// elsewhere in the class.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine returns a new invocation list and never mutates the old one, so
				// a raise already in progress on another thread keeps its own snapshot. Combining
				// with a null value leaves the field unchanged, and subscribing the same handler
				// twice adds it twice, so it is then invoked twice per raise.
				bbc = (ResumeRequestedDelegate)Delegate.Combine(bbc, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove drops only the last occurrence of the handler, so a handler
				// added twice must be removed twice. Removing a handler that was never added
				// leaves the field as it was, and removing the final one sets the field back to
				// null.
				bbc = (ResumeRequestedDelegate)Delegate.Remove(bbc, value);
			}
		}

		/// <summary>
		/// Raise methods take no lock; they rely on copying the field once so that the null check
		/// and the call see the same invocation list.
		/// </summary>
		protected void raise_ResumeRequested()
		{
			// Reading the field into a local is what makes the null test valid: if the field were
			// read again after the check, a remove on another thread could set it to null in
			// between and the call would throw NullReferenceException.
			ResumeRequestedDelegate temp = bbc;
			if (temp != null)
			{
				// Handlers run synchronously on the calling thread in subscription order. If one
				// throws, the exception propagates to the caller of the raise method and later
				// handlers in the list are not invoked. A handler that unsubscribes during the
				// call does not affect the list being invoked.
				temp();
			}
		}

		public event ResumeCompletedDelegate ResumeCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bbd = (ResumeCompletedDelegate)Delegate.Combine(bbd, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbd = (ResumeCompletedDelegate)Delegate.Remove(bbd, value);
			}
		}

		protected void raise_ResumeCompleted()
		{
			ResumeCompletedDelegate temp = bbd;
			if (temp != null)
			{
				temp();
			}
		}

		public event ExceptionCaughtDelegate ExceptionCaught
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bbe = (ExceptionCaughtDelegate)Delegate.Combine(bbe, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbe = (ExceptionCaughtDelegate)Delegate.Remove(bbe, value);
			}
		}

		/// <summary>
		/// The uint argument is passed to handlers unchanged; this method neither interprets nor
		/// validates it.
		/// </summary>
		protected void raise_ExceptionCaught(uint value0)
		{
			ExceptionCaughtDelegate temp = bbe;
			if (temp != null)
			{
				temp(value0);
			}
		}

		public event SensorPluggedDelegate SensorPlugged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bbf = (SensorPluggedDelegate)Delegate.Combine(bbf, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbf = (SensorPluggedDelegate)Delegate.Remove(bbf, value);
			}
		}

		/// <summary>
		/// Same pattern as the other raise methods; the uint is forwarded unchanged to each
		/// subscriber.
		/// </summary>
		protected void raise_SensorPlugged(uint value0)
		{
			SensorPluggedDelegate temp = bbf;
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
				bbg = (SensorUnpluggedDelegate)Delegate.Combine(bbg, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbg = (SensorUnpluggedDelegate)Delegate.Remove(bbg, value);
			}
		}

		/// <summary>
		/// Forwards the uint argument unchanged, exactly as the plugged notification does.
		/// </summary>
		protected void raise_SensorUnplugged(uint value0)
		{
			SensorUnpluggedDelegate temp = bbg;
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
				bbh = (AcquisitionDataReadyDelegate)Delegate.Combine(bbh, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbh = (AcquisitionDataReadyDelegate)Delegate.Remove(bbh, value);
			}
		}

		protected void raise_AcquisitionDataReady()
		{
			AcquisitionDataReadyDelegate temp = bbh;
			if (temp != null)
			{
				temp();
			}
		}

		public event AiconDataReadyDelegate AiconDataReady
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bbi = (AiconDataReadyDelegate)Delegate.Combine(bbi, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbi = (AiconDataReadyDelegate)Delegate.Remove(bbi, value);
			}
		}

		protected void raise_AiconDataReady()
		{
			AiconDataReadyDelegate temp = bbi;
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
				bbj = (ScanDataReadyDelegate)Delegate.Combine(bbj, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbj = (ScanDataReadyDelegate)Delegate.Remove(bbj, value);
			}
		}

		protected void raise_ScanDataReady()
		{
			ScanDataReadyDelegate temp = bbj;
			if (temp != null)
			{
				temp();
			}
		}

		public event AcquisitionPreviewStartedDelegate AcquisitionPreviewStarted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bbk = (AcquisitionPreviewStartedDelegate)Delegate.Combine(bbk, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbk = (AcquisitionPreviewStartedDelegate)Delegate.Remove(bbk, value);
			}
		}

		protected void raise_AcquisitionPreviewStarted()
		{
			AcquisitionPreviewStartedDelegate temp = bbk;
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
				bbl = (AcquisitionPreviewStoppedDelegate)Delegate.Combine(bbl, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbl = (AcquisitionPreviewStoppedDelegate)Delegate.Remove(bbl, value);
			}
		}

		protected void raise_AcquisitionPreviewStopped()
		{
			AcquisitionPreviewStoppedDelegate temp = bbl;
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
				bbm = (ScanChangedDelegate)Delegate.Combine(bbm, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbm = (ScanChangedDelegate)Delegate.Remove(bbm, value);
			}
		}

		protected void raise_ScanChanged()
		{
			ScanChangedDelegate temp = bbm;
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
				bbn = (ProcessModeChangedDelegate)Delegate.Combine(bbn, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbn = (ProcessModeChangedDelegate)Delegate.Remove(bbn, value);
			}
		}

		protected void raise_ProcessModeChanged()
		{
			ProcessModeChangedDelegate temp = bbn;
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
				bbo = (ScanInvalidDelegate)Delegate.Combine(bbo, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbo = (ScanInvalidDelegate)Delegate.Remove(bbo, value);
			}
		}

		protected void raise_ScanInvalid()
		{
			ScanInvalidDelegate temp = bbo;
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
				bbp = (ParametersChangedDelegate)Delegate.Combine(bbp, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbp = (ParametersChangedDelegate)Delegate.Remove(bbp, value);
			}
		}

		protected void raise_ParametersChanged()
		{
			ParametersChangedDelegate temp = bbp;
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
				bbq = (VirtualizationChangeCompletedDelegate)Delegate.Combine(bbq, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbq = (VirtualizationChangeCompletedDelegate)Delegate.Remove(bbq, value);
			}
		}

		protected void raise_VirtualizationChangeCompleted()
		{
			VirtualizationChangeCompletedDelegate temp = bbq;
			if (temp != null)
			{
				temp();
			}
		}

		public event SensorConfigurationFormOpenedDelegate SensorConfigurationFormOpened
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bbr = (SensorConfigurationFormOpenedDelegate)Delegate.Combine(bbr, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbr = (SensorConfigurationFormOpenedDelegate)Delegate.Remove(bbr, value);
			}
		}

		protected void raise_SensorConfigurationFormOpened()
		{
			SensorConfigurationFormOpenedDelegate temp = bbr;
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
				bbs = (SensorConfigurationFormClosedDelegate)Delegate.Combine(bbs, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbs = (SensorConfigurationFormClosedDelegate)Delegate.Remove(bbs, value);
			}
		}

		protected void raise_SensorConfigurationFormClosed()
		{
			SensorConfigurationFormClosedDelegate temp = bbs;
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
				bbt = (SensorCalibrationFormOpenedDelegate)Delegate.Combine(bbt, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbt = (SensorCalibrationFormOpenedDelegate)Delegate.Remove(bbt, value);
			}
		}

		protected void raise_SensorCalibrationFormOpened()
		{
			SensorCalibrationFormOpenedDelegate temp = bbt;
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
				bbu = (SensorCalibrationFormClosedDelegate)Delegate.Combine(bbu, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbu = (SensorCalibrationFormClosedDelegate)Delegate.Remove(bbu, value);
			}
		}

		protected void raise_SensorCalibrationFormClosed()
		{
			SensorCalibrationFormClosedDelegate temp = bbu;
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
				bbv = (AiconFormOpenedDelegate)Delegate.Combine(bbv, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbv = (AiconFormOpenedDelegate)Delegate.Remove(bbv, value);
			}
		}

		protected void raise_AiconFormOpened()
		{
			AiconFormOpenedDelegate temp = bbv;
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
				bbw = (AiconFormClosedDelegate)Delegate.Combine(bbw, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbw = (AiconFormClosedDelegate)Delegate.Remove(bbw, value);
			}
		}

		/// <summary>
		/// MarshalAs U1 describes the bool as a single byte for marshalling. It only matters when
		/// this signature crosses a native boundary; managed callers pass an ordinary bool, which
		/// reaches handlers unchanged.
		/// </summary>
		protected void raise_AiconFormClosed([MarshalAs(UnmanagedType.U1)] bool value0)
		{
			AiconFormClosedDelegate temp = bbw;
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
				bbx = (ViewTextureFormOpenedDelegate)Delegate.Combine(bbx, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbx = (ViewTextureFormOpenedDelegate)Delegate.Remove(bbx, value);
			}
		}

		protected void raise_ViewTextureFormOpened()
		{
			ViewTextureFormOpenedDelegate temp = bbx;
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
				bby = (ViewTextureFormClosedDelegate)Delegate.Combine(bby, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bby = (ViewTextureFormClosedDelegate)Delegate.Remove(bby, value);
			}
		}

		protected void raise_ViewTextureFormClosed()
		{
			ViewTextureFormClosedDelegate temp = bby;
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
				bbz = (GuiStateChangedDelegate)Delegate.Combine(bbz, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bbz = (GuiStateChangedDelegate)Delegate.Remove(bbz, value);
			}
		}

		protected void raise_GuiStateChanged()
		{
			GuiStateChangedDelegate temp = bbz;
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
				bca = (UpdateRequestedDelegate)Delegate.Combine(bca, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bca = (UpdateRequestedDelegate)Delegate.Remove(bca, value);
			}
		}

		/// <summary>
		/// The bool goes to every subscriber as given, with the same one-byte marshalling note as
		/// the closed-form notification above.
		/// </summary>
		protected void raise_UpdateRequested([MarshalAs(UnmanagedType.U1)] bool value0)
		{
			UpdateRequestedDelegate temp = bca;
			if (temp != null)
			{
				temp(value0);
			}
		}

		/// <summary>
		/// Unlike the other events in this region, this one carries an Event suffix that its
		/// delegate type does not, so the raise method is named after the event name, not after the
		/// delegate.
		/// </summary>
		public event RigidBodyCreationStoppedDelegate RigidBodyCreationStoppedEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bcb = (RigidBodyCreationStoppedDelegate)Delegate.Combine(bcb, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bcb = (RigidBodyCreationStoppedDelegate)Delegate.Remove(bcb, value);
			}
		}

		protected void raise_RigidBodyCreationStoppedEvent()
		{
			RigidBodyCreationStoppedDelegate temp = bcb;
			if (temp != null)
			{
				temp();
			}
		}

		public event OutOfMemoryDelegate OutOfMemory
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bcc = (OutOfMemoryDelegate)Delegate.Combine(bcc, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bcc = (OutOfMemoryDelegate)Delegate.Remove(bcc, value);
			}
		}

		protected void raise_OutOfMemory()
		{
			OutOfMemoryDelegate temp = bcc;
			if (temp != null)
			{
				temp();
			}
		}

		public event AiconStartRequestedDelegate AiconStartRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bcd = (AiconStartRequestedDelegate)Delegate.Combine(bcd, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bcd = (AiconStartRequestedDelegate)Delegate.Remove(bcd, value);
			}
		}

		protected void raise_AiconStartRequested()
		{
			AiconStartRequestedDelegate temp = bcd;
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
				bce = (AiconStartCompletedDelegate)Delegate.Combine(bce, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bce = (AiconStartCompletedDelegate)Delegate.Remove(bce, value);
			}
		}

		/// <summary>
		/// The uint reaches handlers unchanged; this class attaches no meaning to it.
		/// </summary>
		protected void raise_AiconStartCompleted(uint value0)
		{
			AiconStartCompletedDelegate temp = bce;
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
				bcf = (AiconStopRequestedDelegate)Delegate.Combine(bcf, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bcf = (AiconStopRequestedDelegate)Delegate.Remove(bcf, value);
			}
		}

		protected void raise_AiconStopRequested()
		{
			AiconStopRequestedDelegate temp = bcf;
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
				bcg = (AiconStopCompletedDelegate)Delegate.Combine(bcg, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bcg = (AiconStopCompletedDelegate)Delegate.Remove(bcg, value);
			}
		}

		/// <summary>
		/// The uint reaches handlers unchanged, matching the start-completed notification.
		/// </summary>
		protected void raise_AiconStopCompleted(uint value0)
		{
			AiconStopCompletedDelegate temp = bcg;
			if (temp != null)
			{
				temp(value0);
			}
		}

		#endregion

	}
}
