/*
 * Defines the abstract base for acquisition GUIs. It adds camera, laser, shutter, trigger and
 * diagnostic members on top of ProcessGuiBase, with neutral defaults that derived classes
 * override. CreateObject builds a derived implementation by assembly name through a factory type.
 * Dispose runs this class's cleanup before passing control to the base, which closes the window
 * and tears down the callbacks.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace ProcessGui
{
	abstract public class AcquisitionGuiBase : ProcessGuiBase
	{
		public event PreviewModeChangedDelegate PreviewModeChanged;
		/// <summary>
		/// The local copy means a handler removed between the null check and the call cannot turn
		/// the invocation into a call on null.
		/// </summary>
		protected void raise_PreviewModeChanged(bool pPreviewActive){
			PreviewModeChangedDelegate temp = PreviewModeChanged;
			if(temp!=null)
				temp(pPreviewActive);
		}

		abstract unsafe public void AttachProcess(void* ppProcess);

		/**
		 * Dynamic object creation
		 */
		public static AcquisitionGuiBase CreateObject(String ppDllName)
		{
			// The named assembly must hold a type called exactly "Creator" with no namespace and a
			// public parameterless constructor. That type needs a public CreateObject method
			// taking no arguments whose result is an AcquisitionGuiBase. An exception thrown
			// inside that method arrives wrapped in TargetInvocationException.
			Type pType = Assembly.Load(ppDllName).GetType("Creator");
			MethodInfo pMethodInfo = pType.GetMethod("CreateObject");
			Object pCreator = Activator.CreateInstance(pType);
			return (AcquisitionGuiBase)pMethodInfo.Invoke(pCreator, null);
		}
		/**
		 * Newly defined query members
		 */
		public virtual Int32 GetNumberOfCameras()
		{
			return 0;
		}
		public virtual string GetSensorKey()
		{
			return null;
		}
		public virtual UInt32 GetCameraSerialNumber(Int32 pCamera)
		{
			return 0;
		}
		public virtual Double GetLaserPower()
		{
			return (Double)0;
		}
		public virtual void SetLaserPower(Double pLaserPower)
		{
		}
		public virtual void SetDefaultLaserPower()
		{
		}

		public virtual Double GetShutter()
		{
			return (Double)0;
		}
		public virtual void SetShutter(Double pShutter)
		{
		}
		public virtual void SetDefaultShutter()
		{
		}
		/// <summary>
		/// Both pointers must be writable. The default reports a 0 to 0 range.
		/// </summary>
		unsafe public virtual void GetShutterRange(Double* prMinimum, Double* prMaximum)
		{
			*prMinimum = (Double)0;
			*prMaximum = (Double)0;
		}
		public virtual bool GetLastTriggerState()
		{
			return false;
		}

		public virtual void EnableDiagnosticMode(String pPath)
		{
		}
		public virtual void DisableDiagnosticMode()
		{
		}


		public virtual Control GetSensorConfigurationControl()
		{
			return null;
		}

		/**
		 * Implementation for IDisposable
		 */
		protected override void Dispose(bool disposing)
		{
			if (disposing == true)
			{
				DisposePointers();
				base.Dispose(true);
			}
			else
			{
				base.Dispose(false);
			}
		}

		/**
		 * Dispose target pointers
		 */
		void DisposePointers()
		{
		}

		public AcquisitionGuiBase()
		{
		}
	}
}
