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
	}
}
