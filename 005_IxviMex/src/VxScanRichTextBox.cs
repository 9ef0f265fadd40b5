using System.Windows.Forms;

namespace IxviMex
{
	public class VxScanRichTextBox : RichTextBox
	{

		public VxScanRichTextBox()
		{
		}

		/// <summary>True when the text is taller than the box, so a vertical scroll bar is needed.</summary>
		public bool IsVerticalScrollBarEnable()
		{
			if (TextLength == 0)
				return false;
			return GetPositionFromCharIndex(0).Y < 0 || LastLineBottom() > ClientSize.Height;
		}

		/// <summary>True when the end of the text is in view (the box is scrolled to the bottom).</summary>
		public bool IsVerticalScrollAtBottom()
		{
			return TextLength == 0 || LastLineBottom() <= ClientSize.Height;
		}

		/// <summary>The bottom of the text's last line, in the box's client coordinates.</summary>
		private int LastLineBottom()
		{
			return GetPositionFromCharIndex(TextLength - 1).Y + Font.Height;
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
