using System;
using System.Drawing;

namespace UtilitiesGui
{
	public partial class VxToolBarButton
	{
		/// <summary>
		/// Measures the current text (one or two lines) in the button's font.
		/// </summary>
		private void UpdateTextDimension()
		{
			SizeF TextSize = Utilities.MeasureString(this.mpCurrentText, this.Font);
			this.mTextWidth = (int)Math.Ceiling(TextSize.Width);
			this.mTextHeight = (int)Math.Ceiling(TextSize.Height);
		}
	}
}
