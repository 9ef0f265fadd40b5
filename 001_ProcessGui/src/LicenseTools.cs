namespace ProcessGui
{
	/// <summary>
	/// Summary description for LicenseTools.
	/// </summary>
	public class LicenseTools
	{
		public LicenseTools()
		{
		}

		/// <summary>
		/// Whether the sensor licence file also licenses the Zenteno photogrammetry software.
		/// </summary>
		public static bool IsZentenoLicensePresent(string ppLicenseFileName)
		{
			return ZentenoLicense.IsPresent(ppLicenseFileName);
		}

		/// <summary>
		/// Installs the Zenteno licence held by the sensor licence file.
		/// </summary>
		public static void RunZentenoLicense(string ppLicenseFileName)
		{
			ZentenoLicense.Install(ppLicenseFileName);
		}
	}
}
