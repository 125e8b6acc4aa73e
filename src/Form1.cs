/*
 * Main window with one menu item per map title; each item opens a new TableForm for that data
 * type, owned by this form. It also holds the CSV import and export that every TableForm reaches
 * through the shared MyProject.Forms.Form1 instance. The dialog wrappers only pick a path and hand
 * it to the worker methods.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Fireplus_DATA_Editer_GROMJC75_PRO
{
	public class Form1 : Form
	{
		internal MenuStrip MenuStrip1;

		public Form1()
		{
			MenuStrip1 = new MenuStrip();
			for (int i = 0; i < Appsetting.MAPFORM_TITLE.Length; i++)
			{
				ToolStripMenuItem MapToolStripMenuItem = new ToolStripMenuItem(Appsetting.MAPFORM_TITLE[i]);
				// The Tag carries the item's index, which becomes the TableForm's data type on
				// click.
				MapToolStripMenuItem.Tag = i;
				MapToolStripMenuItem.Click += new EventHandler(MapToolStripMenuItem_Click);
				MenuStrip1.Items.Add(MapToolStripMenuItem);
			}
			Controls.Add(MenuStrip1);
			MainMenuStrip = MenuStrip1;
			ClientSize = new System.Drawing.Size(640, 120);
			Text = ModelSetting.ENIGMA_NAME;
		}

		private void MapToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new TableForm(Conversions.ToInteger(((ToolStripMenuItem)sender).Tag)).Show(this);
		}

		public void importCsvFromfile(TableForm form)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "CSV (*.csv)|*.csv";
			if (ofd.ShowDialog(form) == DialogResult.OK)
			{
				importCsv(form, ofd.FileName);
			}
		}

		public void importCsv(TableForm form, string path)
		{
			DataGridViewUserControl dgv = form.DataGridViewUserControl1;
			string[] lines = File.ReadAllLines(path);
			for (int row = 0; row < dgv.RowCount && row + 1 < lines.Length; row++)
			{
				string[] values = lines[row + 1].Split(',');
				for (int col = 0; col < dgv.ColumnCount && col + 1 < values.Length; col++)
				{
					// An empty field keeps the cell's current value; any other text that is not a
					// number makes ToDecimal throw.
					if (values[col + 1] != "")
					{
						dgv[col, row].Value = Conversions.ToDecimal(values[col + 1]);
					}
				}
			}
			form.filename = Path.GetFileName(path);
		}

		public void exportCsvAsfile(TableForm form)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "CSV (*.csv)|*.csv";
			if (sfd.ShowDialog(form) == DialogResult.OK)
			{
				exportCsv(form, sfd.FileName);
			}
		}

		public void exportCsv(TableForm form, string path)
		{
			DataGridViewUserControl dgv = form.DataGridViewUserControl1;
			StringBuilder sb = new StringBuilder();
			foreach (DataGridViewColumn column in dgv.Columns)
			{
				sb.Append("," + column.HeaderText);
			}
			sb.AppendLine();
			foreach (DataGridViewRow row in dgv.Rows)
			{
				sb.Append(Conversions.ToString(row.HeaderCell.Value));
				foreach (DataGridViewCell cell in row.Cells)
				{
					sb.Append("," + Conversions.ToString(cell.Value));
				}
				sb.AppendLine();
			}
			File.WriteAllText(path, sb.ToString());
		}
	}
}
