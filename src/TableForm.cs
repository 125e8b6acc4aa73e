/*
 * Editor window for one map type. It builds a grid of that type's column count by 21 rows, with
 * every cell a decimal 0, and a comment box below. Menu items import or export CSV through the
 * shared Form1 and open a print preview of pd, whose page pd_PrintPage draws. The preview
 * toolbar's first button starts a separate job that prints the page as an image.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Fireplus_DATA_Editer_GROMJC75_PRO
{
	public partial class TableForm : Form
	{
		internal DataGridViewUserControl DataGridViewUserControl1;
		internal MenuStrip MenuStrip1;
		internal ToolStripMenuItem ImportCSVToolStripMenuItem;
		internal ToolStripMenuItem ExportCSVToolStripMenuItem;
		internal ToolStripMenuItem PrintToolStripMenuItem;
		internal PrintDocument pd;
		internal TextBox CommentTextBox;
		/// <summary>
		/// Index 0–3 into the Appsetting tables, set before InitializeComponent, which reads it for
		/// the window title.
		/// </summary>
		private int dataType;
		/// <summary>
		/// Set by CSV import and shown in the printed title; empty until then.
		/// </summary>
		internal string filename = "";

		private string comment
		{
			get { return CommentTextBox.Text; }
		}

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
			// Rows 0–20 give 21 rows labelled 100% down to 0% in steps of 5, the same rows and
			// labels the print code assumes.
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

		private void ImportCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			My.MyProject.Forms.Form1.importCsvFromfile(this);
		}

		private void PrintToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//Monoのプレビューは前回のPrintControllerを使い回すため
			pd.PrintController = null;
			PrintPreviewDialog ppd = new PrintPreviewDialog();
			ppd.Document = pd;
			ppd.ClientSize = new Size(600, 800);
			//Monoのプレビューの印刷ボタンは印刷しないため
			foreach (Control c in ppd.Controls)
			{
				if (c is ToolBar)
				{
					((ToolBar)c).ButtonClick += new ToolBarButtonClickEventHandler(PrintButton_Click);
				}
			}
			ppd.ShowDialog(this);
			ppd.Dispose();
		}

		private void PrintButton_Click(object sender, ToolBarButtonClickEventArgs e)
		{
			// Only the first toolbar button triggers this extra print job, which copies pd's page
			// settings.
			if (e.Button == ((ToolBar)sender).Buttons[0])
			{
				//Monoの印刷は文字位置がずれるため画像にして印刷
				PrintDocument imagePd = new PrintDocument();
				imagePd.DefaultPageSettings = pd.DefaultPageSettings;
				imagePd.PrintPage += new PrintPageEventHandler(imagePd_PrintPage);
				imagePd.Print();
			}
		}

		private void imagePd_PrintPage(object sender, PrintPageEventArgs e)
		{
			// The page is drawn at three times page size under a matching scale, so pd_PrintPage's
			// coordinates are unchanged, then shrunk onto the real page.
			using (Bitmap bmp = new Bitmap(e.PageBounds.Width * 3, e.PageBounds.Height * 3))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					g.ScaleTransform(3f, 3f);
					pd_PrintPage(sender, new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings));
				}
				e.Graphics.DrawImage(bmp, e.PageBounds);
			}
		}

		private void InitializeComponent()
		{
			DataGridViewUserControl1 = new DataGridViewUserControl();
			MenuStrip1 = new MenuStrip();
			ImportCSVToolStripMenuItem = new ToolStripMenuItem();
			ExportCSVToolStripMenuItem = new ToolStripMenuItem();
			PrintToolStripMenuItem = new ToolStripMenuItem();
			pd = new PrintDocument();
			CommentTextBox = new TextBox();
			MenuStrip1.Items.AddRange(new ToolStripItem[] { ImportCSVToolStripMenuItem, ExportCSVToolStripMenuItem, PrintToolStripMenuItem });
			ImportCSVToolStripMenuItem.Text = "Import CSV...";
			ImportCSVToolStripMenuItem.Click += new EventHandler(ImportCSVToolStripMenuItem_Click);
			ExportCSVToolStripMenuItem.Text = "Export CSV...";
			ExportCSVToolStripMenuItem.Click += new EventHandler(ExportCSVToolStripMenuItem_Click);
			PrintToolStripMenuItem.Text = "Print...";
			PrintToolStripMenuItem.Click += new EventHandler(PrintToolStripMenuItem_Click);
			pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
			DataGridViewUserControl1.Dock = DockStyle.Fill;
			DataGridViewUserControl1.AllowUserToAddRows = false;
			DataGridViewUserControl1.AllowUserToDeleteRows = false;
			DataGridViewUserControl1.RowHeadersWidth = 60;
			CommentTextBox.Multiline = true;
			CommentTextBox.Dock = DockStyle.Bottom;
			CommentTextBox.Height = 80;
			ClientSize = new Size(1160, 610);
			Controls.Add(DataGridViewUserControl1);
			Controls.Add(CommentTextBox);
			Controls.Add(MenuStrip1);
			MainMenuStrip = MenuStrip1;
			Text = Appsetting.MAPFORM_TITLE[dataType];
		}
	}
}
