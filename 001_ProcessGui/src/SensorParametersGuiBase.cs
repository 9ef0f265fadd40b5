/*
 * Defines the abstract base for sensor parameter GUIs that are loaded from separate assemblies,
 * where CreateObject builds a concrete instance through a Creator type found by reflection. The
 * constructor creates four ManagedCallback objects and routes each one's notification through a
 * handler to an overridable method, converting the unsigned payload to int. Subclasses override
 * the virtual hooks, which by default return null or do nothing, and call raise_CalibrationChanged
 * or raise_CalibrationOptimal to notify listeners. Dispose(true) unsubscribes and disposes the
 * callbacks before disposing the base.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using Microsoft.VisualBasic;

namespace ProcessGui
{
	public abstract class SensorParametersGuiBase : ParametersGuiBase
	{
		public delegate void CalibrationChangedDelegate();
		public event CalibrationChangedDelegate CalibrationChanged;

		public delegate void CalibrationOptimalDelegate();
		public event CalibrationOptimalDelegate CalibrationOptimal;

		protected ManagedCallback mpTagRecordedCallback = null;
		protected ManagedCallback mpTagProcessedCallback = null;
		protected ManagedCallback mpRecordCompletedCallback = null;
		protected ManagedCallback mpProcessCompletedCallback = null;

		/// <summary>
		/// Stored by SetMouseMode for subclasses to read; zero until set.
		/// </summary>
		protected int mMouseMode = 0;



		/// <summary>
		/// Loads the named assembly, finds its type named Creator (no namespace), creates it with
		/// its parameterless constructor and invokes its parameterless CreateObject; the cast
		/// throws InvalidCastException if the returned object is not a SensorParametersGuiBase.
		/// </summary>
		public static ProcessGui.SensorParametersGuiBase CreateObject (String ppDllName)
		{
			Type vType = Assembly.Load (ppDllName).GetType ("Creator");
			MethodInfo vInfo = vType.GetMethod ("CreateObject");
			Object vObject = Activator.CreateInstance (vType);
			return (ProcessGui.SensorParametersGuiBase)vInfo.Invoke (vObject, null);
		}



		public SensorParametersGuiBase ()
		{
			// Set only after all four callbacks are created and subscribed; if any step throws,
			// the finally block disposes the base before the exception leaves the constructor.
			Boolean vDisposeFlag = false;
			try
			{
				mpTagRecordedCallback = new ManagedCallback ();
				mpTagProcessedCallback = new ManagedCallback ();
				mpRecordCompletedCallback = new ManagedCallback ();
				mpProcessCompletedCallback = new ManagedCallback ();

				mpTagRecordedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate (mpTagRecordedCallback_Notification);
				mpTagProcessedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate (mpTagProcessedCallback_Notification);
				mpRecordCompletedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate (mpRecordCompletedCallback_Notification);
				mpProcessCompletedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate (mpProcessCompletedCallback_Notification);

				vDisposeFlag = true;
			}
			finally
			{
				if (!vDisposeFlag)
				{
					base.Dispose (true);
				}
			}
		}



		/// <summary>
		/// Removing a newly built delegate works because delegates compare equal by target and
		/// method, so each line detaches the handler added in the constructor before that callback
		/// is disposed.
		/// </summary>
		private void _Dispose ()
		{
			mpTagRecordedCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate (mpTagRecordedCallback_Notification);
			mpTagProcessedCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate (mpTagProcessedCallback_Notification);
			mpRecordCompletedCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate (mpRecordCompletedCallback_Notification);
			mpProcessCompletedCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate (mpProcessCompletedCallback_Notification);

			if (mpTagRecordedCallback != null){((IDisposable)(mpTagRecordedCallback)).Dispose();}
			if (mpTagProcessedCallback != null){((IDisposable)(mpTagProcessedCallback)).Dispose();}
			if (mpRecordCompletedCallback != null){((IDisposable)(mpRecordCompletedCallback)).Dispose();}
			if (mpProcessCompletedCallback != null){((IDisposable)(mpProcessCompletedCallback)).Dispose();}
		}

		protected void raise_CalibrationChanged ()
		{
			// With no subscribers the event field is null, so raising does nothing.
			if (CalibrationChanged != null)
			{
				CalibrationChanged ();
			}
		}

		protected void raise_CalibrationOptimal ()
		{
			if (CalibrationOptimal != null)
			{
				CalibrationOptimal ();
			}
		}



		/// <summary>
		/// These default hooks return null or do nothing, so a subclass overrides only what its
		/// sensor supports.
		/// </summary>
		public virtual String GetSensorId ()
		{
			return null;
		}

		public virtual String GetRecalibrationTargetId ()
		{
			return null;
		}


		public virtual Control GetCalibrationControl ()
		{
			return null;
		}


		public virtual void ActivateCalibration (Boolean pAnalyzeEnabled)
		{}

		public virtual void DeactivateCalibration ()
		{}



		public virtual void AttachStatusControl (UtilitiesGui.VxGenericToolControl ppScannerStatusControl, UtilitiesGui.VxGenericToolControl ppCalibrationStatusControl)
		{}

		abstract public unsafe void AttachParameters (void* ppParameters);

		public virtual unsafe void AttachProcess (void* ppProcess)
		{}



		public virtual void TagRecordedNotification (int pTag)
		{}

		public virtual void TagProcessedNotification (int pTag)
		{}

		public virtual void RecordCompletedNotification (int pTag)
		{}

		public virtual void ProcessCompletedNotification (int pTag)
		{}



		public virtual void ShowSensorAnalyseForm ()
		{}

		public virtual void SetMouseMode (int pMouseMode)
		{
			mMouseMode = pMouseMode;
		}



		public virtual void SpecialKeyDown (SpecialKey pSpecialKey)
		{}

		public virtual void SpecialKeyUp (SpecialKey pSpecialKey)
		{}



		/// <summary>
		/// In the default unchecked context, payloads above int.MaxValue wrap to negative tags,
		/// e.g. 4294967295 becomes -1.
		/// </summary>
		protected void mpTagRecordedCallback_Notification (uint pData)
		{
			TagRecordedNotification ((int)pData);
		} 

		protected void mpTagProcessedCallback_Notification (uint pData)
		{
			TagProcessedNotification ((int)pData);
		} 

		protected void mpRecordCompletedCallback_Notification (uint pData)
		{
			RecordCompletedNotification ((int)pData);
		} 

		protected void mpProcessCompletedCallback_Notification (uint pData)
		{
			ProcessCompletedNotification ((int)pData);
		} 



		/// <summary>
		/// Cleanup content of this object.
		/// </summary>
		/// <param name="pDisposing">Indicates if this method is called in context of "destructor". </param>
		protected override void Dispose (Boolean pDisposing)
		{
			// Callbacks are released only on explicit disposal, and the finally still disposes the
			// base if _Dispose throws; the finalizer path only calls base.Dispose(false).
			if (pDisposing)
			{
				try
				{
					_Dispose ();
				}
				finally
				{
					base.Dispose (true);
				}
			}
			else
			{
				base.Dispose (false);
			}
		}
	}
}
