using System;
using System.Reflection;
using System.Resources;
using System.Drawing;

namespace UtilitiesGui
{
	public class GlobalDefinitionsZScan : GlobalDefinitionsBase
	{
		// Software internal information
		private static string spManufacturerName;
		private static string spSoftwareName;
		private static string spRegistryPath;
		private static string spOptionRegistryPath;
		private static string spColorRegistryPath;
		private static string spSetupRegistryPath;
		private static string spConfigurationRegistryPath;

		private static string spSoftwareIconName;
		private static string spCopyrightName;
		private static Color spGradientColor1;
		private static Color spGradientColor2;

		public GlobalDefinitionsZScan()
        {
            try
            {
                spManufacturerName = "ElsaLia";
                spSoftwareName = "ZScan";
                // Concatenating the two digits gives "Software\ElsaLia\ZScan51". Changing either
                // digit moves every stored setting to a new key.
                spRegistryPath = @"Software\ElsaLia\ZScan" + Convert.ToString(5) + Convert.ToString(1);
                // The subkeys are formed by appending a leaf name to the root, so changing the
                // root relocates all of them.
                spOptionRegistryPath = spRegistryPath + "\\Options";
                spColorRegistryPath = spRegistryPath + "\\Color";
                spSetupRegistryPath = spRegistryPath + "\\Setup";
                spConfigurationRegistryPath = spRegistryPath + "\\Configuration";
                spSoftwareIconName = "ZScan.ico";
                spCopyrightName = "ZScan";
                spGradientColor1 = Color.FromArgb(255, 165, 43);
                spGradientColor2 = Color.FromArgb(67,57,66);

            }
            catch (System.Exception)
            {
                // Dispose(true) releases the half-built object, and the original exception is
                // rethrown to the caller.
                Dispose(true);
                throw;
            }
        }

        // Destructor
        private void FinalRelease()
        {
        }

		public override string GetManufacturerName()
		{

			return spManufacturerName;
		}

		/// <summary>
		/// A non-null override is returned as is. Otherwise the Express edition maps to the name
		/// plus " Lite", and Full or any unmatched edition gives the plain name.
		/// </summary>
		public override string GetSoftwareName()
		{
			if (spOverwrittenSoftwareName != null)
			{
				return spOverwrittenSoftwareName;
			}

			switch (sSoftwareEdition)
			{
				case SoftwareEdition.Full:
					return spSoftwareName;
				case SoftwareEdition.Express:
					return spSoftwareName + " Lite";
			}

			return spSoftwareName;
		}


		/// <summary>
		/// Unaffected by override or edition. It is the key GetSoftwareIcon uses for its resource
		/// lookup.
		/// </summary>
		public override string GetDefaultSoftwareName()
		{
			return spSoftwareName;

		}


		public override string GetRegistryPath()
		{
			return spRegistryPath;
		}

		public override string GetOptionRegistryPath()
		{
			return spOptionRegistryPath;
		}

		public override string GetColorRegistryPath()
		{
			return spColorRegistryPath;
		}

		public override string GetSetupRegistryPath()
		{
			return spSetupRegistryPath;
		}
		
		public override string GetConfigurationRegistryPath()
		{
			return spConfigurationRegistryPath;
		}

		public override  Icon GetSoftwareIcon()
		{
			Exception e = null;
			ResourceManager lResourceManager = null;

			// A hidden icon yields null before any override or resource lookup.
			if (sSoftwareIconVisible == false)
			{
				return null;
			}

			if (spOverwrittenSoftwareIcon != null)
			{
				return spOverwrittenSoftwareIcon;
			}

			try
			{
				// The icon is resolved from UtilitiesGui.IconTable in the executing assembly using
				// the default name.
				lResourceManager = new ResourceManager("UtilitiesGui.IconTable", Assembly.GetExecutingAssembly());

				Icon lIcon = Utilities.GetIconFromStringTable(GetDefaultSoftwareName(), lResourceManager);
				return lIcon;
			}
			catch(Exception myE)
			{
				// Errors are logged to the console, and null is returned in place of an icon.
				e = myE;
				Console.WriteLine("" +
							  "An error occured while loading software icon from resource");
				Console.WriteLine(e.ToString());
				return null;
			}
		}

		public override string GetCopyrightName()
		{
			return spCopyrightName;
		}

		public override Color GetGradientColor1()
        {
			return spGradientColor1;
        }


        public override Color GetGradientColor2()
        {
			return spGradientColor2;
        }


		public static void Create()
		{
			// Publishes a new instance in spInstance, and constructing it rewrites the static
			// values.
			spInstance = new GlobalDefinitionsZScan();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block runs the base Dispose(true) even when FinalRelease throws.
                try
                {
                    FinalRelease();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }

        }
        

	}
}
