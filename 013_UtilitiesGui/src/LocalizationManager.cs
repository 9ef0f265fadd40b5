/*
 * Chooses the user-interface language from an integer stored in the registry and applies its
 * culture to the calling thread. The single shared instance builds a fixed table of nine
 * languages. It picks the entry whose code matches the registry value, falling back to the first
 * (Default) entry, and sets CurrentUICulture. It then loads each entry's display name from the
 * "UtilitiesGui.StringTable" resources in that culture. GetSupportedLanguagesNames offers Default,
 * English and any language whose satellite resource folder exists. SetLanguage stores a choice
 * back into the registry.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.Win32;

namespace UtilitiesGui
{
	/// <summary>
	/// Takes care of the selction of the User interface/prompt language based on the information
	/// stored in the registry.
	/// 
	/// </summary>
	public class LocalizationManager : IDisposable
	{
		/// <summary>
		/// Values are Windows locale identifiers saved as integers in the registry; Default (0) is
		/// the fallback entry.
		/// </summary>
		public enum Language
		{
			Default		= 0x0000,
			English		= 0x0409,
			German		= 0x0407,
			Spanish		= 0x040A,
			French		= 0x040C,
			Japanese	= 0x0411,
			Polish		= 0x0415,
			Portuguese	= 0x0416,
			Chinese		= 0x0804
		}

		/// <summary>
		/// Pairs a Language value with an English key name, a culture string and the CultureInfo
		/// built from it; the shown name starts as the key until TranslateLanguageName replaces it.
		/// </summary>
		private class SupportedLanguage : IDisposable
		{
			private Language mLanguageType;
			private string mpLanguageName;
			private string mpDefaultLanguageName;
			private string mpCultureString;
			private System.Globalization.CultureInfo mpCultureInfo;

			public SupportedLanguage( Language pLanguageType, string ppDefaultLanguageName, string ppCultureString )
			{
				mLanguageType = pLanguageType;
				mpLanguageName = ppDefaultLanguageName;
				mpDefaultLanguageName = ppDefaultLanguageName;
				mpCultureString = ppCultureString;
				// The CultureInfo constructor throws on an unknown culture name, so every table
				// entry needs a name the runtime accepts.
				mpCultureInfo = new System.Globalization.CultureInfo( ppCultureString );
			}

			public Language GetLanguageType()
			{
				return mLanguageType;
			}

			public string GetLanguageName()
			{
				return mpLanguageName;
			}

			public string GetCultureString()
			{
				return mpCultureString;
			}

			public System.Globalization.CultureInfo GetCultureInfo()
			{
				return mpCultureInfo;
			}

			public void TranslateLanguageName( ResourceManager ppRessourceManager )
			{
				// The resource key joins a prefix and the English key, e.g. "LanguageNameGerman";
				// the text comes from the thread's CurrentUICulture at the time of the call.
				mpLanguageName = ppRessourceManager.GetString("LanguageName" + mpDefaultLanguageName );
			}

			protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)]bool disposing )
			{
			}

			#region IDisposable Members

			public void Dispose()
			{
				Dispose( true );
				GC.SuppressFinalize( this );
			}

			#endregion
		}

		/// The member variable that will hold the single instance for globally use by forms.
		private static LocalizationManager spInstance = null;

		private SupportedLanguage[] mpSupportedLanguageArray;
		private SupportedLanguage mpCurrentLanguage;


		/// <summary>
		/// The first call builds the instance, which reads the registry and sets the calling
		/// thread's UI culture; later calls return the same object.
		/// </summary>
		public static LocalizationManager Instance()
		{
			if( spInstance == null )
			{
				spInstance = new LocalizationManager();
			}
			return spInstance; 
		}

		#region IDisposable Members

		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)]bool disposing )
		{
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion

		private LocalizationManager()
		{
			mpCurrentLanguage = null;

			ArrayList langList = new ArrayList();
			langList.Add( new SupportedLanguage( Language.Default, "Default", "en" ) );
			langList.Add( new SupportedLanguage( Language.English, "English", "en" ) );
			langList.Add( new SupportedLanguage( Language.German, "German", "de" ) );
			langList.Add( new SupportedLanguage( Language.Spanish, "Spanish", "es" ) );
			langList.Add( new SupportedLanguage( Language.French, "French", "fr" ) );
			langList.Add( new SupportedLanguage( Language.Japanese, "Japanese", "ja" ) );
			langList.Add( new SupportedLanguage( Language.Polish, "Polish", "pl" ) );
			langList.Add( new SupportedLanguage( Language.Portuguese, "Portuguese", "pt" ) );
			langList.Add( new SupportedLanguage( Language.Chinese, "Chinese", "zh-CHS" ) );
			// Order matters: index 0 (Default) is the fallback and indexes 0 and 1 are always
			// offered by GetSupportedLanguagesNames.
			mpSupportedLanguageArray = (SupportedLanguage[])langList.ToArray( typeof(SupportedLanguage) ); 

			Language curLang;
			// GetInt uses Int32.Parse, so a non-numeric registry value throws here; a number
			// matching no entry, such as 0x0410, falls back to Default.
			curLang = (Language)RegistryManager.Instance.Language.GetInt();
			foreach ( SupportedLanguage supportedLanguages in mpSupportedLanguageArray )
			{
				if( supportedLanguages.GetLanguageType() == curLang )
				{
					mpCurrentLanguage = supportedLanguages;
					break;
				}
			}
			if( mpCurrentLanguage == null )
			{
				mpCurrentLanguage = mpSupportedLanguageArray[0];
			}

			// The culture is set before the resource lookup so that the translated names come out
			// in the chosen language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = mpCurrentLanguage.GetCultureInfo();
			System.Resources.ResourceManager resManager = new System.Resources.ResourceManager( "UtilitiesGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly() );

			foreach ( SupportedLanguage supportedLanguages in mpSupportedLanguageArray )
			{
				supportedLanguages.TranslateLanguageName( resManager );
			}
		}
	
		/// <summary>
		/// Sets the UI culture of the current thread to the culture of
		/// the current language.
		/// </summary>
		public void AttachRegistryLanguage()
		{
			// UI culture belongs to each thread, so threads other than the one that built the
			// instance need this call.
			System.Threading.Thread.CurrentThread.CurrentUICulture = mpCurrentLanguage.GetCultureInfo();
		} 

		public Language GetLanguage()
		{
			return mpCurrentLanguage.GetLanguageType();
		}

		public string GetLanguageName()
		{
			return mpCurrentLanguage.GetLanguageName();
		}

		public string GetCurrentCulture()
		{
			return mpCurrentLanguage.GetCultureString();
		}

		/// <summary>
		/// This functions will return the supported language names as string array.
		/// </summary>
		/// <returns>all supported language names</returns>
		public string[] GetSupportedLanguagesNames()
		{
			ArrayList supportedLanguagesGlobalizedNames = new ArrayList();

			//Default and English are always supported
			supportedLanguagesGlobalizedNames.Add( mpSupportedLanguageArray[0].GetLanguageName() );
			supportedLanguagesGlobalizedNames.Add( mpSupportedLanguageArray[1].GetLanguageName() );

			// However, other languages are only supported if there exist localized assemblies
			// that can be loaded by System.Reflection.Assembly.Load.
			// look for assembly manifest based on string resource names in source:
			// *.resources.dll that implements the ResourceSet class

			string assemblyPath = RegistryManager.Instance.ExecutionPath.Get();
			// The loop starts at index 1, so English is also checked for an "en" folder.
			for( int i = 1; i < mpSupportedLanguageArray.Length; ++i )
			{
				// For example, execution path C:\App and culture "de" give C:\App\de.
				string localizedAssemblyFolder = assemblyPath + @"\" + mpSupportedLanguageArray[i].GetCultureString();
				if( Directory.Exists( localizedAssemblyFolder ) && Directory.GetFiles( localizedAssemblyFolder, "*.resources.dll" ).Length > 0)
				{
					supportedLanguagesGlobalizedNames.Add( mpSupportedLanguageArray[i].GetLanguageName() );
				}
			}

			return supportedLanguagesGlobalizedNames.ToArray( typeof(String) ) as string[];
		}

		public void SetLanguage( string ppLanguageName )
		{
			for( int i = 0; i < mpSupportedLanguageArray.Length; ++i )
			{
				// Matches the translated display name, so the argument should be a name returned
				// by GetSupportedLanguagesNames. A match only writes the registry and leaves
				// mpCurrentLanguage as it is.
				if( mpSupportedLanguageArray[i].GetLanguageName().Equals( ppLanguageName ) )
				{
					RegistryManager.Instance.Language.SetInt( (int)mpSupportedLanguageArray[i].GetLanguageType() );
					return;
				}
			}
			// An unknown name resets to Default and deletes the registry value.
			mpCurrentLanguage = mpSupportedLanguageArray[0];
			RegistryManager.Instance.Language.Clear();
		}

		public void SetLanguage( Language pLanguage )
		{
			for( int i = 0; i < mpSupportedLanguageArray.Length; ++i )
			{
				if( mpSupportedLanguageArray[i].GetLanguageType() == pLanguage )
				{
					// Unlike the string overload, this one also switches the current entry; the
					// thread culture is changed only by AttachRegistryLanguage.
					mpCurrentLanguage = mpSupportedLanguageArray[i];
					RegistryManager.Instance.Language.SetInt( (int)mpSupportedLanguageArray[i].GetLanguageType() );
					return;
				}
			}
			// No match selects Default and removes the registry value.
			mpCurrentLanguage = mpSupportedLanguageArray[0];
			RegistryManager.Instance.Language.Clear();
		}
	}
}
