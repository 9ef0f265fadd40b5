/*
 * Base class for image-processing GUI panels that load from separate assemblies. CreateObject
 * loads an assembly by name, creates its "Creator" type and returns what that type's CreateObject
 * gives back. Subclasses must implement AttachProcess. The other virtual members default to no
 * control, zeroed statistics and no action.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ProcessGui
{
	/// <summary>
	/// Summary description for ImageProcessingGuiBase.
	/// </summary>
	public abstract class ImageProcessingGuiBase : ProcessGuiBase
	{
		public abstract unsafe void AttachProcess(void* ppProcess);

		/// <summary>
		/// Assembly.Load throws if the assembly is not found. A missing "Creator" type leaves
		/// lGuiType null, so GetMethod throws, and a result of the wrong type fails the cast.
		/// </summary>
		public static ImageProcessingGuiBase CreateObject(String ppDllName)
		{
			System.Reflection.Assembly lGuiDll = System.Reflection.Assembly.Load( ppDllName);
			System.Type lGuiType = lGuiDll.GetType("Creator");
			System.Reflection.MethodInfo lMethod = lGuiType.GetMethod("CreateObject");
			Object lCreatorObj = Activator.CreateInstance(lGuiType);
			return (ImageProcessingGuiBase)lMethod.Invoke(lCreatorObj, null);
		}

		public ImageProcessingGuiBase()
		{
		}

		virtual public Control GetSensorConfigurationControl()
		{
			return null;
		}

		/// <summary>
		/// The default writes zero to all four outputs, so every pointer must be valid.
		/// </summary>
		virtual unsafe public void GetLaserStatistics(int*prReliable, int*prUnderExposed, int*prSaturated, int*prUndetected)
		{
			*prReliable = 0;
			*prUnderExposed = 0;
			*prSaturated = 0;
			*prUndetected = 0;
		}

		virtual public void EnableOptimizingParametersMessage()
		{
		}

		virtual public void DisableOptimizingParametersMessage()
		{
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}
