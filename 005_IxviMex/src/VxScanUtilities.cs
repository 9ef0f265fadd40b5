using System.Windows.Forms;
namespace IxviMex
{
	/// <summary>
	/// Summary description for VxScanUtilities.
	/// </summary>
	public class VxScanUtilities
	{
		/// <summary>
		/// Holds no state, and the constructor does nothing.
		/// </summary>
		public VxScanUtilities()
		{
		}
    }
}
