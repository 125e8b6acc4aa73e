/*
 * A plain DataGridView subclass with nothing added, used as TableForm's grid.
 */
using System.Windows.Forms;

namespace Fireplus_DATA_Editer_GROMJC75_PRO
{
	public class DataGridViewUserControl : DataGridView
	{
	}
}
