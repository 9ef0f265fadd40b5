using System;
using System.Reflection;
using System.Resources;
using System.Drawing;

namespace UtilitiesGui
{
	public class GlobalDefinitionsVXelements : GlobalDefinitionsBase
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
		
		public GlobalDefinitionsVXelements()
        {
            try
            {
                
                spManufacturerName = "Zennofen";
                spSoftwareName = "VXelements";
                // Concatenating the two digits gives "Software\Zennofen\VXelements11". Changing
                // them relocates all saved settings.
                spRegistryPath = @"Software\Zennofen\VXelements" + Convert.ToString(1) + Convert.ToString(1);
                // Each subkey is the root plus a backslash and a leaf name, so all four move
                // together with the root.
                spOptionRegistryPath = spRegistryPath + "\\Options";
                spColorRegistryPath = spRegistryPath + "\\Color";
                spSetupRegistryPath = spRegistryPath + "\\Setup";
                spConfigurationRegistryPath = spRegistryPath + "\\Configuration";
                spSoftwareIconName =  "VXelements.ico";
                spCopyrightName = "VXelements";
                spGradientColor1 = Color.White;
                spGradientColor2 = Color.FromArgb(176, 18, 26);

            }
            catch (System.Exception)
            {
                // On failure the partly built object is released through Dispose(true), and the
                // exception is then rethrown unchanged.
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
		/// A non-null override wins over the edition. Otherwise Full gives the bare name and
		/// Express appends " Express". Any other edition value leaves the switch and also gets the
		/// bare name.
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
					return spSoftwareName + " Express";
			}

			return spSoftwareName;
		}


		/// <summary>
		/// Ignores both the override and the edition. GetSoftwareIcon uses it as the icon key, so
		/// the icon lookup does not follow the displayed name.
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

			// A null return means the icon is hidden or loading failed, so callers must handle
			// null.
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
				// Icons are looked up in the UtilitiesGui.IconTable resources of the executing
				// assembly.
				lResourceManager = new ResourceManager("UtilitiesGui.IconTable", Assembly.GetExecutingAssembly());

				Icon lIcon = Utilities.GetIconFromStringTable(GetDefaultSoftwareName(), lResourceManager);
				return lIcon;
			}
			catch(Exception myE)
			{
				// A failure is written to the console and becomes a null icon instead of
				// propagating.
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
			// Replaces whatever spInstance held, and the constructor resets every static value
			// above.
			spInstance = new GlobalDefinitionsVXelements();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // FinalRelease runs first, and the finally block makes sure the base cleanup still
                // runs if it throws.
                try
                {
                    // dispose of once-managed objects here
                    FinalRelease();
                }

                finally
                {
                    // call dispose on base class
                    base.Dispose(true);
                }
            }
            else
            {
                // destructor has been called
                base.Dispose(false);
            }


        }
        
        


	}
}
