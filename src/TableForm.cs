using System.Drawing;
using System.Windows.Forms;

namespace Fireplus_DATA_Editer_GROMJC75_PRO
{
	public partial class TableForm : Form
	{
		internal DataGridViewUserControl DataGridViewUserControl1;
		internal MenuStrip MenuStrip1;
		internal ToolStripMenuItem ExportCSVToolStripMenuItem;
		private int dataType;
		internal string filename = "";
		private string comment = "";

		public TableForm(int dataType)
		{
			this.dataType = dataType;
			InitializeComponent();
			DataGridViewUserControl dgv = DataGridViewUserControl1;
			for (int col = 0; col < Appsetting.SPDCOLUM[dataType]; col++)
			{
				dgv.Columns.Add("Column" + col, (col * Appsetting.SPDRESOLUTION[dataType]).ToString());
				dgv.Columns[col].ValueType = typeof(decimal);
				dgv.Columns[col].Width = 50;
				dgv.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			for (int row = 0; row <= 20; row++)
			{
				dgv.Rows.Add();
				dgv.Rows[row].HeaderCell = new myDataGridViewRowHeaderCell();
				dgv.Rows[row].HeaderCell.Value = ((20 - row) * 5).ToString() + "%";
				dgv.Rows[row].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
				foreach (DataGridViewCell cell in dgv.Rows[row].Cells)
				{
					cell.Value = 0m;
				}
			}
		}

		private void InitializeComponent()
		{
			DataGridViewUserControl1 = new DataGridViewUserControl();
			MenuStrip1 = new MenuStrip();
			ExportCSVToolStripMenuItem = new ToolStripMenuItem();
			MenuStrip1.Items.AddRange(new ToolStripItem[] { ExportCSVToolStripMenuItem });
			ExportCSVToolStripMenuItem.Text = "Export CSV...";
			ExportCSVToolStripMenuItem.Click += new System.EventHandler(ExportCSVToolStripMenuItem_Click);
			DataGridViewUserControl1.Dock = DockStyle.Fill;
			DataGridViewUserControl1.AllowUserToAddRows = false;
			DataGridViewUserControl1.AllowUserToDeleteRows = false;
			DataGridViewUserControl1.RowHeadersWidth = 60;
			ClientSize = new Size(1160, 600);
			Controls.Add(DataGridViewUserControl1);
			Controls.Add(MenuStrip1);
			MainMenuStrip = MenuStrip1;
			Text = Appsetting.MAPFORM_TITLE[dataType];
		}
	}
}
