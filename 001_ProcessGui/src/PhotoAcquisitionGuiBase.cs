/*
 * Abstract base for acquisition GUIs that are loaded from other assemblies. CreateObject loads the
 * named assembly, creates its type named Creator through a parameterless constructor, calls that
 * type's CreateObject with no arguments and casts the result. Instance turns a GCHandle value
 * passed as an integer back into the object it targets.
 */
using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Reflection;

namespace ProcessGui
{
	/// <summary>
	/// Summary description for PhotoAcquisitionGuiBase.
	/// </summary>
	public abstract class PhotoAcquisitionGuiBase : IDisposable
	{
		public static PhotoAcquisitionGuiBase CreateObject(String ppDllName)
		{
			Assembly lpAssembly = Assembly.Load( ppDllName); 
			// GetType returns null when no type with that exact, namespace-free name exists, and
			// the GetMethod call on the next line then throws NullReferenceException.
			Type lpType = lpAssembly.GetType("Creator");
			MethodInfo lpMethod = lpType.GetMethod("CreateObject");
			Object lpCreator;
			lpCreator = Activator.CreateInstance(lpType);
			Object lpObject = lpMethod.Invoke(lpCreator, null);
			return (PhotoAcquisitionGuiBase) (lpObject);
		}

		public PhotoAcquisitionGuiBase()
		{
		}

		//***************
		// this section dedicated to Camera Parameter Gui

		public abstract unsafe void AttachProcess(void* ppProcess);
		public abstract System.Windows.Forms.Control  GetControl();

		public static PhotoAcquisitionGuiBase Instance(Int32 pHandle)
		{
			IntPtr lHandlePtr = new IntPtr(pHandle);
			GCHandle lHandle = GCHandle.FromIntPtr(lHandlePtr);
			PhotoAcquisitionGuiBase lpObject;
			lpObject = (PhotoAcquisitionGuiBase) lHandle.Target;
			return lpObject;
		}

		//***************
		// this section dedicated to ImageAcquistion
		public abstract unsafe void* GetProcess();
		public abstract void UpdateInterface();
		public abstract void UpdateParameters();
		public abstract void ResetResults();
		public abstract void UpdateResults();

		//***************
		// Other Functions
		protected virtual void Dispose(bool pDispose)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
