using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace UtilitiesGui
{
	/// <summary>
	/// This base class provides functionality to write settings to the 
	/// registry. From outside it can be used like a string.
	/// </summary >
	public abstract class RegistryEntryBase
	{
		protected string mpEntry;
		protected string mpDefault;
		protected RegistryKey mpKey;

		/// <summary >
		/// Write new registry value. ppValue will be always converted into 
		/// a string.
		/// </summary>
		/// <param name="ppValue">value to write into registry</param>
		///
		protected abstract void Write( string ppValue );

		/// <summary >
		/// Read val.
		/// </summary>
		/// <returns>value as string</returns>
		///
		protected abstract string Read();

		/// <summary >
		/// Constructor
		/// </summary >
		///
		public RegistryEntryBase( string ppEntry, string  ppDefault )
		{
			mpKey = null;        
			mpEntry = ppEntry;
			mpDefault = ppDefault;
		}

		/// <summary >
		/// Writes the value in the registry as string.
		/// </summary>
		public void Set( string ppValue )
		{
			Write( ppValue );
		}

		/// <summary >
		/// Writes the value in the registry as Bool (True/False).
		/// </summary>
		public void SetBool( [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool pValue )
		{
			if( pValue )
			{
				// Booleans are stored as the text "True" or "False"; GetBool reads them back
				// ignoring case.
				Write( "True" );
			} 
			else
			{
				Write( "False" );
			}
		}

		/// <summary >
		/// Writes the value in the registry as integer.
		/// </summary>
		public void SetInt( Int32 pValue )
		{
			Int32 value = pValue;
			Write( value.ToString() );
		}

		/// <summary >
		/// Gets the value in the registry as string.
		/// </summary>
		public string Get()
		{ 
			return Read();
		}

		/// <summary >
		/// Gets the value in the registry as bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
			public bool GetBool()
		{
			string value = Read();
			// Any stored text other than true or false, compared ignoring case, falls back to the
			// default, which throws when the default itself is neither.
			if ( string.Compare( value, "True", true) == 0 )
			{
				return true;
			}else if ( string.Compare( value, "False", true) == 0 )
			{
				return false;
			}else
			{
				return DefaultBool();
			}
		}

		/// <summary >
		/// Gets the value in the registry as integer.
		/// </summary>
		public Int32 GetInt()
		{ 
			// Int32.Parse throws on empty or non-numeric stored text, for example when Read
			// returns a default that is not a number.
			return Int32.Parse( Read() );
		}

		/// <summary >
		/// Returns the default value without touching the registry.
		/// </summary >
		///
		public string Default()
		{	  
			return mpDefault;
		}

		/// <summary >
		/// Returns the default value as bool without touching the registry.
		/// </summary >
		///
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			public bool DefaultBool()
		{	  
			if( string.Compare( mpDefault, "True", true ) == 0 )
			{
				return true;
			}else if( string.Compare( mpDefault, "False", true ) == 0 )
			{
				return false;
			}else
			{
				throw new System.Exception( "Exception in RegistryManager : Cannot convert value of " + mpEntry + " to Bool" );
			}
		}

		/// <summary >
		/// Check if there is an entry in the registry at all. If not, the
		/// default value is used.
		/// </summary >
		///
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			public bool IsAvailable()
		{
			// Checked against mpKey, which this class sets to null; a subclass is expected to
			// assign it.
			if( RegistryManager.IsAvailable( mpKey, mpEntry ) )
			{
				return true;
			}else
			{
				return false;
			}
		}

		/// <summary >
		/// Deletes the registry entry.
		/// </summary>
		///
		public void Clear()
		{
			// Deleting only when present keeps Clear harmless on an entry that was never written.
			if( RegistryManager.IsAvailable( mpKey, mpEntry ) )
			{
				RegistryManager.DeleteEntry( mpKey, mpEntry );
			}
		}

		/// <summary >
		/// Reset the registry entry. Writes back default value.
		/// </summary>
		///
		public void Reset()
		{
			// Unlike Clear, this leaves an entry in storage holding the default text.
			Write( mpDefault );
		}
	}
}
