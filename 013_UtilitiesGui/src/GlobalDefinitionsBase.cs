using System;
using Microsoft.Win32;
using System.Drawing;

namespace UtilitiesGui
{
	/// <summary>
	/// typical definitions that are required for a graphical user interface
	/// </summary>
		
	public abstract class GlobalDefinitionsBase : IDisposable
	{
		/// <summary>
		/// Set only by a derived class. Instance() relies on GlobalDefinitionsVXelements.Create()
		/// to fill it.
		/// </summary>
		protected static GlobalDefinitionsBase spInstance = null;
	
		/// <summary>
		/// Null means no override has been set. How a null override affects the reported name is
		/// left to derived classes.
		/// </summary>
		protected static string spOverwrittenSoftwareName = null;
	
		protected static Icon spOverwrittenSoftwareIcon = null;

		protected static bool sSoftwareIconVisible = true;

		protected static SoftwareEdition sSoftwareEdition = SoftwareEdition.Default;

		/// <summary>
		/// Default is 0, so an uninitialized SoftwareEdition field reads as Default.
		/// </summary>
		public enum SoftwareEdition : int
		{
			Express = 1,
			Full = 2,
			Default = 0,
		};

		/// <summary>
		/// A static event, so subscribers stay referenced for the life of the process unless they
		/// unsubscribe.
		/// </summary>
		public static event SoftwareDefinitionChangedDelegate SoftwareDefinitionChanged;

		public delegate void SoftwareDefinitionChangedDelegate();

		abstract public String GetManufacturerName();
		
		abstract public String GetSoftwareName();
	
		abstract public String GetDefaultSoftwareName();
	
		abstract public String GetRegistryPath();
	
		abstract public String GetOptionRegistryPath();
	
		abstract public String GetColorRegistryPath();
	
		abstract public String GetSetupRegistryPath();

		abstract public String GetConfigurationRegistryPath();
	
		abstract public Icon GetSoftwareIcon();

		abstract public String GetCopyrightName();

		abstract public Color GetGradientColor1();

		abstract public Color GetGradientColor2();

		public GlobalDefinitionsBase()
		{
		}

		private void CleanUpResources()
		{
			
		}

		/// <summary>
		/// Sets the overwritten software name
		/// </summary>
		public static void SetSoftwareName( string ppOverwrittenName )
		{
			// The new value is stored before listeners are raised, so handlers already see it. The
			// event fires even when the value is unchanged.
			spOverwrittenSoftwareName = ppOverwrittenName;
			if(SoftwareDefinitionChanged!=null)
			{
				SoftwareDefinitionChanged();
			}
		}

		/// <summary>
		/// Sets the overwritten software icon
		/// </summary>
		public static void SetSoftwareIcon( Icon ppOverwrittenIcon )
		{
			spOverwrittenSoftwareIcon = ppOverwrittenIcon;
			if(SoftwareDefinitionChanged!=null)
			{
				SoftwareDefinitionChanged();
			}
		}
	
		/// <summary>
		/// Sets the visibility of the software icon
		/// </summary>
		public static void SetSoftwareIconVisible( bool pVisible )
		{
			sSoftwareIconVisible = pVisible;
			if(SoftwareDefinitionChanged!=null)
			{
				SoftwareDefinitionChanged();
			}
		}
	
		/// <summary>
		/// Sets the software edition
		/// </summary>
		public static void SetSoftwareEdition( SoftwareEdition pEdition )
		{
			sSoftwareEdition = pEdition;
			if(SoftwareDefinitionChanged!=null)
			{
				SoftwareDefinitionChanged();
			}
		}

		/// <summary>
		/// Returns whatever Create() left in spInstance. If Create() does not set it, this returns
		/// null and later calls try again.
		/// </summary>
		public static GlobalDefinitionsBase Instance()
		{
			if(spInstance == null)
			{
				GlobalDefinitionsVXelements.Create();
			}

			return spInstance;
		}

		protected virtual void Dispose (bool disposing)
		{
			if (disposing) 
			{
				// get rid of managed resources
				this.CleanUpResources();
			}
		}

		#region IDisposable-Member

		/// <summary>
		/// GC.SuppressFinalize is called even though this class declares no finalizer. Derived
		/// classes may add one.
		/// </summary>
		public void Dispose()
		{
			// Dispose(bool disposing) executes in two distinct scenarios.
			// If disposing equals true, the method has been called directly
			// or indirectly by a user's code. Managed and unmanaged resources
			// can be disposed.
			// If disposing equals false, the method has been called by the
			// runtime from inside the finalizer and you should not reference (access)
			// other managed objects, as they already have been garbage collected.
			// Only unmanaged resources can be disposed.

			Dispose(true);

			// Take yourself off the Finalization queue
			// to prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
