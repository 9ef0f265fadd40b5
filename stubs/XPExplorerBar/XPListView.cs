// Stand-in for the outside task-pane library's XPListView: the list view set in the task panes, a plain ListView.
using System.Windows.Forms;

namespace XPExplorerBar
{
	public class XPListView : ListView
	{
	}
}
