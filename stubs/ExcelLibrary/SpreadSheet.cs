// Replacement for ExcelLibrary.SpreadSheet (not available as a package): only Workbook, Worksheet and Cell
// as this program uses them; Workbook.Save writes a real .xls through NPOI's HSSF.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
	public class Cell
	{
		public object Value;
		public string Format;

		public Cell(object value) { Value = value; }
		public Cell(object value, string format) { Value = value; Format = format; }
	}

	public class CellCollection
	{
		internal readonly SortedDictionary<long, Cell> cells = new SortedDictionary<long, Cell>();

		public Cell this[int row, int col]
		{
			// Only a setter here; the ExcelLibrary indexer also has a getter, so code that reads a
			// cell back through it does not compile against this stub.
			set { cells[((long)row << 16) | (uint)col] = value; }
		}
	}

	public class Worksheet
	{
		public string Name;
		public CellCollection Cells = new CellCollection();

		public Worksheet(string name) { Name = name; }
	}

	public class Workbook
	{
		public List<Worksheet> Worksheets = new List<Worksheet>();

		public void Save(string path)
		{
			HSSFWorkbook book = new HSSFWorkbook();
			Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
			foreach (Worksheet ws in Worksheets)
			{
				ISheet sheet = book.CreateSheet(ws.Name);
				foreach (KeyValuePair<long, Cell> pair in ws.Cells.cells)
				{
					int r = (int)(pair.Key >> 16), c = (int)(pair.Key & 0xFFFF);
					IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
					ICell cell = row.CreateCell(c);
					object v = pair.Value == null ? null : pair.Value.Value;
					if (v == null)
						continue;
					if (v is string || v is char || v is bool || v is DateTime)
						cell.SetCellValue(v.ToString());
					else
						cell.SetCellValue(Convert.ToDouble(v));
					string format = pair.Value.Format;
					if (!string.IsNullOrEmpty(format))
					{
						ICellStyle style;
						if (!styles.TryGetValue(format, out style))
						{
							style = book.CreateCellStyle();
							style.DataFormat = book.CreateDataFormat().GetFormat(format);
							styles[format] = style;
						}
						cell.CellStyle = style;
					}
				}
			}
			using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
				book.Write(fs);
		}
	}
}
