/*
 * A ListView that turns on double buffering when it is constructed.
 */
using System.Windows.Forms;

namespace PhotogrammetryGui
{
	public class DoubleBufferListView: ListView
	{
		public DoubleBufferListView()
		{
			DoubleBuffered = true;
		}
	}
}
