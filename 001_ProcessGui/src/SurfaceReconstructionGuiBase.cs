/*
 * Defines the abstract base for surface reconstruction GUIs, created from a named assembly through
 * the same reflection-based Creator factory. Subclasses must implement AttachProcess, while the
 * volume size and resolution level accessors default to 0 or do nothing. Dispose(true) runs the
 * empty _Dispose and then disposes the base.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using Microsoft.VisualBasic;

namespace ProcessGui
{
	public abstract class SurfaceReconstructionGuiBase : ProcessGuiBase
	{
		public static ProcessGui.SurfaceReconstructionGuiBase CreateObject (String ppDllName)
		{
			Type vType = Assembly.Load (ppDllName).GetType ("Creator");
			MethodInfo vInfo = vType.GetMethod ("CreateObject");
			Object vObject = Activator.CreateInstance (vType);
			return (ProcessGui.SurfaceReconstructionGuiBase)vInfo.Invoke (vObject, null);
		}



		public SurfaceReconstructionGuiBase ()
		{}



		private void _Dispose ()
		{}



		public virtual uint GetTag ()
		{
			return 0;
		}



		public virtual Double GetVolumeSize ()
		{
			return 0.0;
		}

		public virtual void SetVolumeSize (Double pVolumeSize)
		{}

		public virtual void SetDefaultVolumeSize ()
		{}



		public virtual Int32 GetResolutionLevel ()
		{
			return 0;
		}

		public virtual void SetResolutionLevel (Int32 pResolutionLevel)
		{}

		public virtual void SetDefaultResolutionLevel ()
		{}



		/// <summary>
		/// Declared abstract, unlike the other hooks, so every concrete subclass must accept the
		/// raw process pointer.
		/// </summary>
		abstract public unsafe void AttachProcess (void* ppProcess);



		/// <summary>
		/// Cleanup content of this object.
		/// </summary>
		/// <param name="pDisposing">Indicates if this method is called in context of "destructor". </param>
		protected override void Dispose (Boolean pDisposing)
		{
			if (pDisposing)
			{
				try
				{
					_Dispose ();
				}
				finally
				{
					// In finally so base cleanup runs even if _Dispose throws.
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
