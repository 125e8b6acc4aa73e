/*
 * UI tests that drive the real menus: each opens a map through Form1's menu item and takes the
 * newest owned form. They check grid setup, CSV export text, an export/import round trip,
 * igtocolor's end and middle colours, and printed pixel colours. Parallel runs are off because
 * every test shares the one Form1.
 */
using Fireplus_DATA_Editer_GROMJC75_PRO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TableFormTests
{
	private static TableForm OpenMap(int dataType)
	{
		Form1 form1 = Fireplus_DATA_Editer_GROMJC75_PRO.My.MyProject.Forms.Form1;
		form1.Show();
		((ToolStripMenuItem)form1.MenuStrip1.Items[dataType]).PerformClick();
		// Each click adds an owned TableForm, so the last owned form is the one just opened.
		return (TableForm)form1.OwnedForms.Last();
	}

	[Fact]
	public void MenuOpensMapWithHeaders()
	{
		TableForm form = OpenMap(2);
		DataGridViewUserControl dgv = form.DataGridViewUserControl1;
		Assert.Equal(Appsetting.MAPFORM_TITLE[2], form.Text);
		Assert.Equal(new[] { "0", "500", "10000" }, new[] { dgv.Columns[0].HeaderText, dgv.Columns[1].HeaderText, dgv.Columns[20].HeaderText });
		Assert.Equal(21, dgv.RowCount);
		Assert.IsType<TableForm.myDataGridViewRowHeaderCell>(dgv.Rows[0].HeaderCell);
		Assert.Equal("100%", dgv.Rows[0].HeaderCell.Value);
		Assert.Equal("0%", dgv.Rows[20].HeaderCell.Value);
		Assert.Equal(0m, dgv[5, 5].Value);
		form.Close();
	}

	[Fact]
	public void ExportWritesTableLines()
	{
		TableForm form = OpenMap(0);
		form.DataGridViewUserControl1[3, 4].Value = 12.5m;
		string path = Path.GetTempFileName();
		Fireplus_DATA_Editer_GROMJC75_PRO.My.MyProject.Forms.Form1.exportCsv(form, path);
		string[] lines = File.ReadAllLines(path);
		Assert.Equal(22, lines.Length);
		Assert.StartsWith(",0,500,1000,", lines[0]);
		Assert.EndsWith(",9500,10000", lines[0]);
		Assert.Equal("80%,0,0,0,12.5" + string.Concat(Enumerable.Repeat(",0", 17)), lines[5]);
		Assert.StartsWith("0%,0,", lines[21]);
		form.Close();
	}

	[Fact]
	public void IgtocolorRunsFromBlueToRed()
	{
		Assert.Equal(Color.FromArgb(128, 128, 255), Appsetting.igtocolor(ModelSetting.COLOR_MIN[0], 0.5f, 0));
		Assert.Equal(Color.FromArgb(255, 128, 128), Appsetting.igtocolor(ModelSetting.COLOR_MAX[0], 0.5f, 0));
		// Values beyond the bounds clamp, so at saturation 1 the ends are pure red and blue; 30 is
		// expected to give pure green, the colour for rate 0.5.
		Assert.Equal(Color.FromArgb(255, 0, 0), Appsetting.igtocolor(ModelSetting.COLOR_MAX[2] + 10, 1f, 2));
		Assert.Equal(Color.FromArgb(0, 0, 255), Appsetting.igtocolor(ModelSetting.COLOR_MIN[2] - 10, 1f, 2));
		Assert.Equal(Color.FromArgb(0, 255, 0), Appsetting.igtocolor(30, 1f, 2));
	}

	[Fact]
	public void ImportReadsWhatExportWrote()
	{
		Form1 form1 = Fireplus_DATA_Editer_GROMJC75_PRO.My.MyProject.Forms.Form1;
		TableForm form = OpenMap(1);
		form.DataGridViewUserControl1[7, 2].Value = 2345.6m;
		// A negative value in the bottom row checks that the minus sign and the last line survive
		// the round trip.
		form.DataGridViewUserControl1[0, 20].Value = -12m;
		string path = Path.GetTempFileName();
		form1.exportCsv(form, path);
		TableForm imported = OpenMap(1);
		form1.importCsv(imported, path);
		for (int row = 0; row <= 20; row++)
		{
			for (int col = 0; col <= 20; col++)
			{
				Assert.Equal(form.DataGridViewUserControl1[col, row].Value, imported.DataGridViewUserControl1[col, row].Value);
			}
		}
		Assert.Equal(2345.6m, imported.DataGridViewUserControl1[7, 2].Value);
		Assert.Equal(Path.GetFileName(path), imported.filename);
		form.Close();
		imported.Close();
	}

	private static HashSet<int> PrintedColours(TableForm form)
	{
		// A PreviewPrintController renders the page to an image without a printer, so its pixels
		// can be read.
		PreviewPrintController controller = new PreviewPrintController();
		form.pd.PrintController = controller;
		form.pd.Print();
		return Colours((Bitmap)controller.GetPreviewPageInfo()[0].Image);
	}

	private static HashSet<int> Colours(Bitmap page)
	{
		HashSet<int> colours = new HashSet<int>();
		for (int x = 0; x < page.Width; x++)
		{
			for (int y = 0; y < page.Height; y++)
			{
				colours.Add(page.GetPixel(x, y).ToArgb());
			}
		}
		return colours;
	}

	[Fact]
	public void PrintPageFillsCellsAndKeepsToSelection()
	{
		TableForm form = OpenMap(0);
		DataGridViewUserControl dgv = form.DataGridViewUserControl1;
		dgv[3, 4].Value = 4000m;
		dgv[10, 15].Value = -7500m;
		// After selecting [2,3] and [4,5], only columns 2–4 and rows 3–5 print, which include cell
		// [3,4] but not [10,15].
		int red = Appsetting.igtocolor(4000m, Appsetting.graphColor_saturation, 0).ToArgb();
		int blue = Appsetting.igtocolor(-7500m, Appsetting.graphColor_saturation, 0).ToArgb();
		HashSet<int> colours = PrintedColours(form);
		Assert.Contains(red, colours);
		Assert.Contains(blue, colours);

		dgv.ClearSelection();
		dgv[2, 3].Selected = true;
		dgv[4, 5].Selected = true;
		colours = PrintedColours(form);
		Assert.Contains(red, colours);
		Assert.DoesNotContain(blue, colours);

		for (int i = 0; i < 2; i++)
		{
			colours = null;
			// The preview dialog is modal, so a timer queued before the click captures the shown
			// preview and closes it, letting PerformClick return. Running twice checks that a
			// later preview still draws the page once PrintController is reset.
			Timer timer = new Timer();
			timer.Tick += (sender, e) =>
			{
				timer.Stop();
				PrintPreviewDialog ppd = Application.OpenForms.OfType<PrintPreviewDialog>().First();
				Bitmap shown = new Bitmap(ppd.PrintPreviewControl.Width, ppd.PrintPreviewControl.Height);
				ppd.PrintPreviewControl.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
				colours = Colours(shown);
				ppd.Close();
			};
			timer.Start();
			form.PrintToolStripMenuItem.PerformClick();
			Assert.Contains(red, colours);
		}
		form.Close();
	}
}
