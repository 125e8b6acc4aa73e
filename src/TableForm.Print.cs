/*
 * Draws one printed page of a map. The page has a title line with the file name and time, then a
 * header row of column values, then one row per percentage step with its label. Each cell is
 * filled by its value's colour and shows the value cut to one decimal, and the comment text
 * follows in a framed box. With more than one cell selected, only the bounding rectangle of the
 * selection prints. The font shrinks until a full map's width fits the margins. The file also
 * holds the CSV export handler and a row header cell that draws its own text.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Fireplus_DATA_Editer_GROMJC75_PRO
{
	public partial class TableForm : Form
	{
		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			// FocusCell
			DataGridViewUserControl dgv = this.DataGridViewUserControl1;

			//カラム最大
			int col_len = Appsetting.SPDCOLUM[dataType];

			// Without a multi-cell selection the whole table prints: rows 0–20 and every column of
			// this data type. A single selected cell does not narrow it.
			int row_min = 0;
			int col_min = 0;
			int row_max = 20;
			int col_max = col_len - 1;
			if (dgv.SelectedCells.Count > 1)
			{			

				// 当初の行列番号
				row_min = dgv.SelectedCells[0].RowIndex;
				col_min = dgv.SelectedCells[0].ColumnIndex;
				// Bounds start at the first selected cell and widen with every other one. The
				// selection need not be rectangular, so unselected cells inside the box print too.
				// For example, cells [2,3] and [4,5] give columns 2–4 and rows 3–5.
				row_max = row_min;
				col_max = col_min;

				// フォーカスエリアの行列番号例)999
				//[0,5][0,6][0,7][0,8][0,9][1,5][1,6][1,7]...[3,9]
				for (int i = 1; i < dgv.SelectedCells.Count; i++)
				{
					//行Min値
					if (dgv.SelectedCells[i].RowIndex < row_min)
					{
						row_min = dgv.SelectedCells[i].RowIndex;
					}
					//列Min値
					if(dgv.SelectedCells[i].ColumnIndex < col_min)
					{
						col_min = dgv.SelectedCells[i].ColumnIndex;
					}
					//行Max値
					if(dgv.SelectedCells[i].RowIndex > row_max)
					{
						row_max = dgv.SelectedCells[i].RowIndex;
					}
					//列Max値
					if(dgv.SelectedCells[i].ColumnIndex > col_max)
					{
						col_max = dgv.SelectedCells[i].ColumnIndex;
					}
				}
				// col_len now counts only the selected columns and sets the printed column width
				// below; rows need no such count because each has a fixed height.
				col_len = col_max - col_min + 1;
			}

			Font title_font = new Font(My.Resources.Resources.graph_title_fonttype, 10);

			Font griddraw_font = new Font("Calibri", 10);

			//Height
			float height;

			//下地余白のWidth
			SizeF grdBaseSize;
			float grdColumnHeaderWidth;
			float grdRowHeaderWidth;
			float grdCellWidth;

			//grdCell幅をPrintページ幅に適合
			float font_size = 10;

			// Starts at 10 pt and steps down by 0.1 pt until the width of "00000" times (columns +
			// 1, the extra one for the row header) fits the margin width. It stops near 1 pt even
			// if that still overflows. It always uses the full map's column count, so a selection
			// prints in the same font as the whole map.
			do
			{
				griddraw_font.Dispose();
				griddraw_font = new Font("Calibri", font_size);
				grdBaseSize = e.Graphics.MeasureString("00000", griddraw_font);
				grdCellWidth = grdBaseSize.Width;
				grdCellWidth = grdCellWidth * (1 + Appsetting.SPDCOLUM[dataType]);
				if (grdCellWidth <= e.MarginBounds.Width)
				{
					break;
				}
				font_size -= 0.1f;
			} while (font_size >= 1f);

			grdBaseSize = e.Graphics.MeasureString("100%", griddraw_font);

			// The row header column is as wide as "100%", the widest label. The rest of the margin
			// width is split evenly among the printed columns, so fewer columns give wider cells
			// in the same font.
			grdRowHeaderWidth = grdBaseSize.Width;

			//カラム幅
			grdColumnHeaderWidth = (e.MarginBounds.Width - grdRowHeaderWidth) / col_len;

			//下地余白Height
			grdBaseSize = e.Graphics.MeasureString("100%", griddraw_font);
			// Each row is 1.5 times the text height, leaving room to centre the text vertically.
			height = (float)(grdBaseSize.Height * 1.5);

			//描画Top位置
			float top = e.MarginBounds.Top;

			//描画Left位置
			float left = e.MarginBounds.Left;

			// The title is the map name plus the file name from the last CSV import, with the date
			// right-aligned on the same line. The table starts 40 units lower.
			e.Graphics.DrawString(Appsetting.MAPFORM_TITLE[dataType] + ":" + filename, title_font, Brushes.Black, left, top);
			DateTime dt = DateTime.Now;
			string dateString = dt.ToString("yyyy/MM/dd HH:mm");
			grdBaseSize = e.Graphics.MeasureString(dateString, title_font);
			float dateWidth = grdBaseSize.Width;
			e.Graphics.DrawString(dateString, title_font, Brushes.Black, left + e.MarginBounds.Width - dateWidth, top);
			top += 40;

			//cell左位置
			float mapLeft;

			//cell右位置
			float mapRight;

			//下地余白描画寸法
			mapLeft = left + grdRowHeaderWidth;

			// mapLeft and mapRight step one column width at a time, starting just right of the row
			// header column.
			mapRight = mapLeft + grdColumnHeaderWidth;

			for (int col = col_min; col <= col_max; col++)
			{
				Color fCellColor = Color.Black;
				Pen gridPen = new Pen(fCellColor, 0.1f);

				//背景色
				Color bCellColor = Color.PaleGoldenrod;
				SolidBrush cellBackBrush = new SolidBrush(bCellColor);
				Point[] gPoint = new Point[4];
				gPoint[0] = new Point((int)Math.Round(mapLeft), (int)Math.Round(top));
				gPoint[1] = new Point((int)Math.Round(mapRight), (int)Math.Round(top));
				gPoint[2] = new Point((int)Math.Round(mapRight), (int)Math.Round(top + height));
				gPoint[3] = new Point((int)Math.Round(mapLeft), (int)Math.Round(top + height));
				//背景色塗潰
				e.Graphics.FillPolygon(cellBackBrush, gPoint);
				e.Graphics.DrawPolygon(gridPen, gPoint);
				gridPen.Dispose();
				cellBackBrush.Dispose();
				// Header text is the column index times the type's resolution, matching the grid
				// headers; for example, column 3 at 500 gives 1500, right-aligned in its cell.
				string rpmString = (col * Appsetting.SPDRESOLUTION[dataType]).ToString().PadLeft(6);
				grdBaseSize = e.Graphics.MeasureString(rpmString, griddraw_font);
				float rpmWidth = grdBaseSize.Width;
				grdBaseSize = e.Graphics.MeasureString(rpmString, griddraw_font);
				float rpmHeight = grdBaseSize.Height;
				e.Graphics.DrawString(rpmString, griddraw_font, Brushes.Black, mapLeft + (grdColumnHeaderWidth - rpmWidth), top + (height - rpmHeight) / 2);
				mapLeft = mapRight;
				mapRight += grdColumnHeaderWidth;
			}
			top += height;

			// Tpsデータ
			int row;

			for (row = row_min; row <= row_max; row++)
			{
				mapLeft = left;
				mapRight = mapLeft + grdRowHeaderWidth;
				Color fCellColor = Color.Black;
				Pen gridPen = new Pen(fCellColor, 0.1f);
				Color bCellColor = Color.PaleGoldenrod;
				SolidBrush headerBackBrush = new SolidBrush(bCellColor);
				Point[] gPoint = new Point[4];
				gPoint[0] = new Point((int)Math.Round(mapLeft), (int)Math.Round(top));
				gPoint[1] = new Point((int)Math.Round(mapRight), (int)Math.Round(top));
				gPoint[2] = new Point((int)Math.Round(mapRight), (int)Math.Round(top + height));
				gPoint[3] = new Point((int)Math.Round(mapLeft), (int)Math.Round(top + height));
				//背景色塗潰
				e.Graphics.FillPolygon(headerBackBrush, gPoint);
				e.Graphics.DrawPolygon(gridPen, gPoint);
				headerBackBrush.Dispose();

				//TPS範囲出力
				string tpsString = ((20 - row) * 5).ToString().PadLeft(3) + "%";
				grdBaseSize = e.Graphics.MeasureString(tpsString, griddraw_font);
				float tpsWidth = grdBaseSize.Width;
				grdBaseSize = e.Graphics.MeasureString(tpsString, griddraw_font);
				float tpsHeight = grdBaseSize.Height;

				e.Graphics.DrawString(tpsString, griddraw_font, Brushes.Black, mapLeft + grdRowHeaderWidth - tpsWidth,
				top + (height - tpsHeight) / 2);

				mapLeft = mapRight;
				mapRight = mapLeft + grdColumnHeaderWidth;

				int col;
				for (col = col_min; col <= col_max; col++)
				{
					//背景色
					bCellColor = Appsetting.igtocolor(Conversions.ToDecimal(dgv[col, row].Value), Appsetting.graphColor_saturation, dataType);
					SolidBrush cellBackBrush = new SolidBrush(bCellColor);
					Point[] cellBound = new Point[4];
					cellBound[0] = new Point((int)Math.Round(mapLeft), (int)Math.Round(top));
					cellBound[1] = new Point((int)Math.Round(mapRight), (int)Math.Round(top));
					cellBound[2] = new Point((int)Math.Round(mapRight), (int)Math.Round(top + height));
					cellBound[3] = new Point((int)Math.Round(mapLeft), (int)Math.Round(top + height));

					//背景色塗潰
					e.Graphics.FillPolygon(cellBackBrush, cellBound);
					e.Graphics.DrawPolygon(gridPen, cellBound);
					cellBackBrush.Dispose();

					//cell出力
					string valueString = Conversions.ToString(Conversion.Int(Conversions.ToDecimal(dgv[col, row].Value) * 10) / 10);
					grdBaseSize = e.Graphics.MeasureString(valueString, griddraw_font);
					float valueWidth = grdBaseSize.Width;
					grdBaseSize = e.Graphics.MeasureString(valueString, griddraw_font);
					float valueHeight = grdBaseSize.Height;

					e.Graphics.DrawString(valueString, griddraw_font, Brushes.Black, mapLeft + grdColumnHeaderWidth - valueWidth,
					top + (height - valueHeight) / 2);

					mapLeft = mapRight;
					mapRight += grdColumnHeaderWidth;
				}
				gridPen.Dispose();
				top += height;
			}

			top += 40;

			//備考
			Rectangle rect = new Rectangle((int)Math.Round(left), (int)Math.Round(top), 500, 100);

			// DrawString wraps the comment inside the fixed 500×100 rectangle and clips whatever
			// does not fit.
			e.Graphics.DrawRectangle(Pens.Black, rect);
			e.Graphics.DrawString(comment, title_font, Brushes.Black, rect);
			title_font.Dispose();
			griddraw_font.Dispose();

			//次のページは印刷しない
			e.HasMorePages = false;
		}

		/// <summary>
		/// Export runs through the shared Form1, which writes this form's grid to the chosen file.
		/// </summary>
		private void ExportCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			My.MyProject.Forms.Form1.exportCsvAsfile(this);
		}


		/// <summary>
		/// A row header cell that draws its value itself. It paints the background over the cell
		/// widened 20 pixels to the left, then the remaining base parts, then the text placed by
		/// the cell style's alignment.
		/// </summary>
		public class myDataGridViewRowHeaderCell : DataGridViewRowHeaderCell
		{
			public myDataGridViewRowHeaderCell() : base()
			{ }
			protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
				{
					Rectangle rect = new Rectangle(cellBounds.X - 20, cellBounds.Y, cellBounds.Width + 20, cellBounds.Height);
					base.Paint(graphics, clipBounds, rect, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Background);
				}
				// Background and both content parts are removed so the base call draws only the
				// other parts, such as the border, leaving the value text to the code below.
				paintParts = (paintParts & ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground));
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

				Brush brush = SystemBrushes.ControlText;
				if (value != null)
				{
					string val = Conversions.ToString(value);
					SizeF size = graphics.MeasureString(val, cellStyle.Font);
					Point location = cellBounds.Location;
					// ANDing with all nine alignment values returns the style's alignment
					// unchanged when it is one of them, so the switch picks horizontal placement.
					// NotSet matches no case and leaves the text at the top-left.
					DataGridViewContentAlignment valign = (cellStyle.Alignment & DataGridViewContentAlignment.TopLeft | cellStyle.Alignment & DataGridViewContentAlignment.MiddleLeft | cellStyle.Alignment & DataGridViewContentAlignment.BottomLeft | cellStyle.Alignment & DataGridViewContentAlignment.TopCenter | cellStyle.Alignment & DataGridViewContentAlignment.MiddleCenter | cellStyle.Alignment & DataGridViewContentAlignment.BottomCenter | cellStyle.Alignment & DataGridViewContentAlignment.TopRight | cellStyle.Alignment & DataGridViewContentAlignment.MiddleRight | cellStyle.Alignment & DataGridViewContentAlignment.BottomRight);
					switch (valign)
					{
						case DataGridViewContentAlignment.TopLeft:
						case DataGridViewContentAlignment.MiddleLeft:
						case DataGridViewContentAlignment.BottomLeft:
						{
							//左寄せ
							break;
						}
						case DataGridViewContentAlignment.TopCenter:
						case DataGridViewContentAlignment.MiddleCenter:
						case DataGridViewContentAlignment.BottomCenter:
						{
							location.X = (int)Math.Round(cellBounds.Left + (cellBounds.Width - size.Width) / 2f);
							//中央寄せ
							break;
						}
						case DataGridViewContentAlignment.TopRight:
						case DataGridViewContentAlignment.MiddleRight:
						case DataGridViewContentAlignment.BottomRight:
						{
							// Right alignment keeps a 2 px gap from the edge; in a 60 px header,
							// text 30 px wide starts at Left + 28.
							location.X = (int)Math.Round(cellBounds.Right - size.Width-2);
							//右寄せ
							break;
						}
					}
					// The same mask again, here for vertical placement; the middle case sits 1 px
					// below true centre.
					valign = (cellStyle.Alignment & DataGridViewContentAlignment.TopLeft | cellStyle.Alignment & DataGridViewContentAlignment.TopCenter | cellStyle.Alignment & DataGridViewContentAlignment.TopRight | cellStyle.Alignment & DataGridViewContentAlignment.MiddleLeft | cellStyle.Alignment & DataGridViewContentAlignment.MiddleCenter | cellStyle.Alignment & DataGridViewContentAlignment.MiddleRight | cellStyle.Alignment & DataGridViewContentAlignment.BottomLeft | cellStyle.Alignment & DataGridViewContentAlignment.BottomCenter | cellStyle.Alignment & DataGridViewContentAlignment.BottomRight);
					switch (valign)
					{
						case DataGridViewContentAlignment.TopLeft:
						case DataGridViewContentAlignment.TopCenter:
						case DataGridViewContentAlignment.TopRight:
						{
							//TOP
							break;
						}
						case DataGridViewContentAlignment.MiddleLeft:
						case DataGridViewContentAlignment.MiddleCenter:
						case DataGridViewContentAlignment.MiddleRight:
						{
							location.Y = (int)Math.Round((float)(location.Y + (cellBounds.Height - size.Height) / 2f + 1.0));
							break;
						}
						case DataGridViewContentAlignment.BottomLeft:
						case DataGridViewContentAlignment.BottomCenter:
						case DataGridViewContentAlignment.BottomRight:
						{
							location.Y = (int)Math.Round(cellBounds.Bottom - size.Height);
							break;
						}
					}
					// value.ToString() is drawn rather than formattedValue, so the style's Format
					// does not apply.
					graphics.DrawString(value.ToString(), cellStyle.Font, brush, location);
            	}

			}
		}
	}
}
