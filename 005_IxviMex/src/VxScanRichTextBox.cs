using System.Windows.Forms;

namespace IxviMex
{
	public class VxScanRichTextBox : RichTextBox
	{

		public VxScanRichTextBox()
		{
		}

		protected override void Dispose(bool disposing)
		{
			// The try body holds nothing, so both branches just pass the flag to the base Dispose.
			if (disposing)
				try
				{

				}
				finally
				{
					base.Dispose( true );
				}
			else
				base.Dispose( false );
		}
	}
}
