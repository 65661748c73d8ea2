// Stand-in for DevExpress: DevExpress.Spreadsheet (Workbook, Worksheet, cells, ranges, formats) and the theme
// colours of DevExpress.Office. A workbook keeps its cells in memory and SaveDocument writes them: Xlsx as an
// Office Open XML package, Xls as an XML Spreadsheet 2003 file (values, fonts, fills, borders, alignment,
// number formats, column widths, merged and grouped rows).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using DevExpress.Office;

namespace DevExpress.Office
{
	/// <summary>The colours of a workbook theme (the default Office theme).</summary>
	public class ThemeColors
	{
		public Color Dark1 { get; set; } = Color.FromArgb(0, 0, 0);
		public Color Light1 { get; set; } = Color.FromArgb(255, 255, 255);
		public Color Dark2 { get; set; } = Color.FromArgb(0x44, 0x54, 0x6A);
		public Color Light2 { get; set; } = Color.FromArgb(0xE7, 0xE6, 0xE6);
		public Color Accent1 { get; set; } = Color.FromArgb(0x44, 0x72, 0xC4);
		public Color Accent2 { get; set; } = Color.FromArgb(0xED, 0x7D, 0x31);
		public Color Accent3 { get; set; } = Color.FromArgb(0xA5, 0xA5, 0xA5);
		public Color Accent4 { get; set; } = Color.FromArgb(0xFF, 0xC0, 0x00);
		public Color Accent5 { get; set; } = Color.FromArgb(0x5B, 0x9B, 0xD5);
		public Color Accent6 { get; set; } = Color.FromArgb(0x70, 0xAD, 0x47);
	}

	public class DocumentTheme
	{
		private readonly ThemeColors colors = new ThemeColors();

		public ThemeColors GetColors() { return colors; }
	}
}

namespace DevExpress.Office.Utils
{
	/// <summary>Unit conversions of the Office documents (points and pixels at 96 dpi).</summary>
	public static class Units
	{
		public static float PointsToPixelsF(float points) { return points * 96f / 72f; }
	}
}

namespace DevExpress.Spreadsheet
{
	public enum DocumentFormat { Undefined, Xlsx, Xls, Xlsm, Csv, Text, XmlSpreadsheet2003 }

	public enum SpreadsheetHorizontalAlignment { General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }

	public enum SpreadsheetVerticalAlignment { Top, Center, Bottom, Justify, Distributed }

	public enum BorderLineStyle { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot, DashDotDot, MediumDashDotDot, SlantDashDot }

	public struct CellValue
	{
		internal CellValue(object value) { Value = value; }

		internal object Value { get; }

		public bool IsEmpty { get { return Value == null; } }
		public bool IsText { get { return Value is string; } }
		public bool IsNumeric { get { return Value is double; } }
		public string TextValue { get { return Value as string; } }
		public double NumericValue { get { return Value is double ? (double)Value : 0; } }
		public DateTime DateTimeValue { get { return Value is DateTime ? (DateTime)Value : DateTime.MinValue; } }
		public bool BooleanValue { get { return Value is bool && (bool)Value; } }

		public static CellValue FromObject(object value)
		{
			if (value == null || value is DBNull)
				return new CellValue(null);
			if (value is string || value is DateTime || value is bool)
				return new CellValue(value);
			if (value is IConvertible)
			{
				try
				{
					return new CellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
				}
				catch (FormatException)
				{
				}
				catch (InvalidCastException)
				{
				}
			}
			return new CellValue(Convert.ToString(value, CultureInfo.CurrentCulture));
		}

		public static implicit operator CellValue(string value) { return new CellValue(value); }
		public static implicit operator CellValue(double value) { return new CellValue(value); }
		public static implicit operator CellValue(float value) { return new CellValue((double)value); }
		public static implicit operator CellValue(int value) { return new CellValue((double)value); }
		public static implicit operator CellValue(long value) { return new CellValue((double)value); }
		public static implicit operator CellValue(decimal value) { return new CellValue((double)value); }
		public static implicit operator CellValue(DateTime value) { return new CellValue(value); }
		public static implicit operator CellValue(bool value) { return new CellValue(value); }

		public override string ToString() { return Convert.ToString(Value, CultureInfo.CurrentCulture); }
	}

	/// <summary>The format of one cell.</summary>
	internal sealed class CellStyle
	{
		public bool Bold, Italic;
		public double FontSize;
		public Color FontColor = Color.Empty, Fill = Color.Empty, BorderColor = Color.Empty;
		public BorderLineStyle Border;
		public SpreadsheetHorizontalAlignment Horizontal;
		public SpreadsheetVerticalAlignment Vertical = SpreadsheetVerticalAlignment.Bottom;
		public bool Wrap;
		public string NumberFormat = string.Empty;

		public string Key
		{
			get
			{
				return string.Join("|", Bold, Italic, FontSize, FontColor.ToArgb(), Fill.ToArgb(), BorderColor.ToArgb(), Border, Horizontal, Vertical, Wrap, NumberFormat);
			}
		}
	}

	internal sealed class CellData
	{
		public object Value;
		public CellStyle Style = new CellStyle();
	}

	public class SpreadsheetFont
	{
		private readonly CellRange range;

		internal SpreadsheetFont(CellRange range) { this.range = range; }

		public bool Bold { get { return range.First.Style.Bold; } set { range.Each(d => d.Style.Bold = value); } }
		public bool Italic { get { return range.First.Style.Italic; } set { range.Each(d => d.Style.Italic = value); } }
		public double Size { get { return range.First.Style.FontSize; } set { range.Each(d => d.Style.FontSize = value); } }
		public Color Color { get { return range.First.Style.FontColor; } set { range.Each(d => d.Style.FontColor = value); } }
	}

	public class Alignment
	{
		private readonly CellRange range;

		internal Alignment(CellRange range) { this.range = range; }

		public SpreadsheetHorizontalAlignment Horizontal { get { return range.First.Style.Horizontal; } set { range.Each(d => d.Style.Horizontal = value); } }
		public SpreadsheetVerticalAlignment Vertical { get { return range.First.Style.Vertical; } set { range.Each(d => d.Style.Vertical = value); } }
		public bool WrapText { get { return range.First.Style.Wrap; } set { range.Each(d => d.Style.Wrap = value); } }
	}

	public class Borders
	{
		private readonly CellRange range;

		internal Borders(CellRange range) { this.range = range; }

		/// <summary>Puts a line of the given colour and style on every side of every cell of the range.</summary>
		public void SetAllBorders(Color color, BorderLineStyle style)
		{
			range.Each(d =>
			{
				d.Style.Border = style;
				d.Style.BorderColor = color;
			});
		}
	}

	/// <summary>A rectangle of cells (zero-based rows and columns).</summary>
	public class CellRange
	{
		internal CellRange(Worksheet sheet, int left, int top, int right, int bottom)
		{
			Worksheet = sheet;
			LeftColumnIndex = Math.Min(left, right);
			RightColumnIndex = Math.Max(left, right);
			TopRowIndex = Math.Min(top, bottom);
			BottomRowIndex = Math.Max(top, bottom);
		}

		public Worksheet Worksheet { get; }
		public int LeftColumnIndex { get; }
		public int RightColumnIndex { get; }
		public int TopRowIndex { get; }
		public int BottomRowIndex { get; }

		internal CellData First { get { return Worksheet.Data(TopRowIndex, LeftColumnIndex); } }

		internal void Each(Action<CellData> action)
		{
			for (int r = TopRowIndex; r <= BottomRowIndex; r++)
				for (int c = LeftColumnIndex; c <= RightColumnIndex; c++)
					action(Worksheet.Data(r, c));
		}

		public CellValue Value
		{
			get { return new CellValue(First.Value); }
			set { Each(d => d.Value = value.Value); }
		}

		public string NumberFormat
		{
			get { return First.Style.NumberFormat; }
			set { Each(d => d.Style.NumberFormat = value ?? string.Empty); }
		}

		public Color FillColor
		{
			get { return First.Style.Fill; }
			set { Each(d => d.Style.Fill = value); }
		}

		public SpreadsheetFont Font { get { return new SpreadsheetFont(this); } }
		public Alignment Alignment { get { return new Alignment(this); } }
		public Borders Borders { get { return new Borders(this); } }

		public void Merge()
		{
			Worksheet.Merges.RemoveAll(m => m.LeftColumnIndex == LeftColumnIndex && m.TopRowIndex == TopRowIndex);
			if (LeftColumnIndex != RightColumnIndex || TopRowIndex != BottomRowIndex)
				Worksheet.Merges.Add(this);
		}

		/// <summary>Puts the rows of the range in one outline group (collapsed when asked).</summary>
		public void GroupRows(bool collapse)
		{
			for (int r = TopRowIndex; r <= BottomRowIndex; r++)
			{
				int level;
				Worksheet.RowOutline.TryGetValue(r, out level);
				Worksheet.RowOutline[r] = Math.Min(7, level + 1);
				if (collapse)
					Worksheet.HiddenRows.Add(r);
			}
		}

		public string GetReferenceA1()
		{
			string a = Worksheet.A1(TopRowIndex, LeftColumnIndex);
			return LeftColumnIndex == RightColumnIndex && TopRowIndex == BottomRowIndex ? a : a + ":" + Worksheet.A1(BottomRowIndex, RightColumnIndex);
		}
	}

	public class Cell : CellRange
	{
		internal Cell(Worksheet sheet, int row, int column) : base(sheet, column, row, column, row) { }

		public int RowIndex { get { return TopRowIndex; } }
		public int ColumnIndex { get { return LeftColumnIndex; } }
		public string DisplayText { get { return Convert.ToString(First.Value, CultureInfo.CurrentCulture); } }
	}

	public class CellCollection
	{
		private readonly Worksheet sheet;

		internal CellCollection(Worksheet sheet) { this.sheet = sheet; }

		public Cell this[int rowIndex, int columnIndex] { get { return new Cell(sheet, rowIndex, columnIndex); } }

		public Cell this[string reference]
		{
			get
			{
				int col = 0, i = 0;
				while (i < reference.Length && char.IsLetter(reference[i]))
					col = col * 26 + (char.ToUpperInvariant(reference[i++]) - 'A' + 1);
				// The reference must be letters followed directly by a row number. "$A$1" ends in
				// a FormatException from int.Parse, and a sheet-qualified reference fails the same
				// way. DevExpress accepts absolute A1 references with $.
				return new Cell(sheet, int.Parse(reference.Substring(i), CultureInfo.InvariantCulture) - 1, col - 1);
			}
		}
	}

	public class Column
	{
		private readonly Worksheet sheet;
		private readonly int index;

		internal Column(Worksheet sheet, int index)
		{
			this.sheet = sheet;
			this.index = index;
		}

		public int Index { get { return index; } }

		public double ColumnWidthInCharacters
		{
			get { double w; return sheet.ColumnWidths.TryGetValue(index, out w) ? w : 8.43; }
			set { sheet.ColumnWidths[index] = value; }
		}
	}

	public class ColumnCollection
	{
		private readonly Worksheet sheet;

		internal ColumnCollection(Worksheet sheet) { this.sheet = sheet; }

		public Column this[int index] { get { return new Column(sheet, index); } }
	}

	public class RangeProvider
	{
		private readonly Worksheet sheet;

		internal RangeProvider(Worksheet sheet) { this.sheet = sheet; }

		public CellRange FromLTRB(int leftColumnIndex, int topRowIndex, int rightColumnIndex, int bottomRowIndex)
		{
			return new CellRange(sheet, leftColumnIndex, topRowIndex, rightColumnIndex, bottomRowIndex);
		}

		public CellRange this[string reference]
		{
			get
			{
				string[] parts = reference.Split(':');
				Cell a = sheet.Cells[parts[0]], b = sheet.Cells[parts.Length > 1 ? parts[1] : parts[0]];
				return new CellRange(sheet, a.ColumnIndex, a.RowIndex, b.ColumnIndex, b.RowIndex);
			}
		}
	}

	public class Worksheet
	{
		private readonly Dictionary<long, CellData> cells = new Dictionary<long, CellData>();

		internal Worksheet(Workbook workbook, string name)
		{
			Workbook = workbook;
			Name = name;
			Cells = new CellCollection(this);
			Columns = new ColumnCollection(this);
			Range = new RangeProvider(this);
		}

		public Workbook Workbook { get; }
		public string Name { get; set; }
		public CellCollection Cells { get; }
		public ColumnCollection Columns { get; }
		public RangeProvider Range { get; }

		internal Dictionary<int, double> ColumnWidths { get; } = new Dictionary<int, double>();
		internal List<CellRange> Merges { get; } = new List<CellRange>();
		internal Dictionary<int, int> RowOutline { get; } = new Dictionary<int, int>();
		internal HashSet<int> HiddenRows { get; } = new HashSet<int>();

		internal CellData Data(int row, int column)
		{
			long key = ((long)row << 20) | (uint)column;
			CellData d;
			if (!cells.TryGetValue(key, out d))
				cells[key] = d = new CellData();
			return d;
		}

		/// <summary>The cells that hold a value or a format, by row and column.</summary>
		internal IEnumerable<KeyValuePair<Point, CellData>> UsedCells
		{
			get
			{
				return cells.Select(kv => new KeyValuePair<Point, CellData>(new Point((int)(kv.Key & 0xFFFFF), (int)(kv.Key >> 20)), kv.Value))
					.OrderBy(kv => kv.Key.Y).ThenBy(kv => kv.Key.X);
			}
		}

		internal string A1(int row, int column)
		{
			StringBuilder sb = new StringBuilder();
			for (int c = column + 1; c > 0; c = (c - 1) / 26)
				sb.Insert(0, (char)('A' + (c - 1) % 26));
			return sb.ToString() + (row + 1).ToString(CultureInfo.InvariantCulture);
		}
	}

	public class WorksheetCollection : IEnumerable<Worksheet>
	{
		private readonly Workbook workbook;
		private readonly List<Worksheet> sheets = new List<Worksheet>();

		internal WorksheetCollection(Workbook workbook)
		{
			this.workbook = workbook;
			sheets.Add(new Worksheet(workbook, "Sheet1"));
		}

		public int Count { get { return sheets.Count; } }
		public Worksheet this[int index] { get { return sheets[index]; } }
		public Worksheet this[string name] { get { return sheets.FirstOrDefault(s => s.Name == name); } }

		public Worksheet Add(string name)
		{
			Worksheet s = new Worksheet(workbook, name);
			sheets.Add(s);
			return s;
		}

		public Worksheet Add() { return Add("Sheet" + (sheets.Count + 1)); }

		public IEnumerator<Worksheet> GetEnumerator() { return sheets.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return sheets.GetEnumerator(); }
	}

	public class Workbook : IDisposable
	{
		public Workbook()
		{
			Worksheets = new WorksheetCollection(this);
		}

		public WorksheetCollection Worksheets { get; }
		public DocumentTheme Theme { get; } = new DocumentTheme();

		private int updateCount;

		/// <summary>
		/// BeginUpdate and EndUpdate only move a counter here, and nothing reads it, so every
		/// change takes effect at once. In DevExpress, changes made between the calls are batched
		/// until the outermost EndUpdate.
		/// </summary>
		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() { if (updateCount > 0) updateCount--; }

		public void SaveDocument(string fileName, DocumentFormat format)
		{
			using (FileStream fs = File.Create(fileName))
				SaveDocument(fs, format);
		}

		public void SaveDocument(Stream stream, DocumentFormat format)
		{
			// Xls is written as an XML Spreadsheet 2003 file, not in the binary Excel 97-2003
			// format DevExpress writes for it. Xlsm, Csv, Text and Undefined all fall through to
			// the Xlsx package, whereas DevExpress writes Csv and Text as delimited text.
			if (format == DocumentFormat.Xls || format == DocumentFormat.XmlSpreadsheet2003)
				SpreadsheetWriter.WriteXml2003(this, stream);
			else
				SpreadsheetWriter.WriteXlsx(this, stream);
		}

		/// <summary>
		/// Dispose has an empty body in this stub, since the workbook holds only in-memory lists
		/// and dictionaries. DevExpress's Workbook releases its document's resources here.
		/// </summary>
		public void Dispose() { }
	}

	/// <summary>Writes a workbook as .xlsx (Office Open XML) or as an XML Spreadsheet 2003 file.</summary>
	internal static class SpreadsheetWriter
	{
		private const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
		private const string RelNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

		private static string Hex(Color c) { return "FF" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2"); }

		private static string Num(double d) { return d.ToString("R", CultureInfo.InvariantCulture); }

		private static void Entry(ZipArchive zip, string name, Action<XmlWriter> write)
		{
			ZipArchiveEntry e = zip.CreateEntry(name);
			using (Stream s = e.Open())
			using (XmlWriter w = XmlWriter.Create(s, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
			{
				w.WriteStartDocument(true);
				write(w);
				w.WriteEndDocument();
			}
		}

		public static void WriteXlsx(Workbook book, Stream stream)
		{
			List<CellStyle> styles = new List<CellStyle> { new CellStyle() };
			Dictionary<string, int> styleIndex = new Dictionary<string, int> { { styles[0].Key, 0 } };
			foreach (Worksheet sheet in book.Worksheets)
				foreach (var kv in sheet.UsedCells)
					if (!styleIndex.ContainsKey(kv.Value.Style.Key))
					{
						styleIndex[kv.Value.Style.Key] = styles.Count;
						styles.Add(kv.Value.Style);
					}
			using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
			{
				Entry(zip, "[Content_Types].xml", w =>
				{
					w.WriteStartElement("Types", "http://schemas.openxmlformats.org/package/2006/content-types");
					Default(w, "rels", "application/vnd.openxmlformats-package.relationships+xml");
					Default(w, "xml", "application/xml");
					Override(w, "/xl/workbook.xml", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml");
					Override(w, "/xl/styles.xml", "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml");
					for (int i = 0; i < book.Worksheets.Count; i++)
						Override(w, "/xl/worksheets/sheet" + (i + 1) + ".xml", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml");
					w.WriteEndElement();
				});
				Entry(zip, "_rels/.rels", w =>
				{
					w.WriteStartElement("Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
					Rel(w, "rId1", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument", "xl/workbook.xml");
					w.WriteEndElement();
				});
				Entry(zip, "xl/_rels/workbook.xml.rels", w =>
				{
					w.WriteStartElement("Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
					for (int i = 0; i < book.Worksheets.Count; i++)
						Rel(w, "rId" + (i + 1), "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet", "worksheets/sheet" + (i + 1) + ".xml");
					Rel(w, "rId" + (book.Worksheets.Count + 1), "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles", "styles.xml");
					w.WriteEndElement();
				});
				Entry(zip, "xl/workbook.xml", w =>
				{
					w.WriteStartElement("workbook", MainNs);
					w.WriteAttributeString("xmlns", "r", null, RelNs);
					w.WriteStartElement("sheets", MainNs);
					for (int i = 0; i < book.Worksheets.Count; i++)
					{
						w.WriteStartElement("sheet", MainNs);
						w.WriteAttributeString("name", book.Worksheets[i].Name);
						w.WriteAttributeString("sheetId", (i + 1).ToString(CultureInfo.InvariantCulture));
						w.WriteAttributeString("id", RelNs, "rId" + (i + 1));
						w.WriteEndElement();
					}
					w.WriteEndElement();
					w.WriteEndElement();
				});
				Entry(zip, "xl/styles.xml", w => WriteStyles(w, styles));
				for (int i = 0; i < book.Worksheets.Count; i++)
				{
					Worksheet sheet = book.Worksheets[i];
					Entry(zip, "xl/worksheets/sheet" + (i + 1) + ".xml", w => WriteSheet(w, sheet, styleIndex));
				}
			}
		}

		private static void Default(XmlWriter w, string ext, string type)
		{
			w.WriteStartElement("Default", "http://schemas.openxmlformats.org/package/2006/content-types");
			w.WriteAttributeString("Extension", ext);
			w.WriteAttributeString("ContentType", type);
			w.WriteEndElement();
		}

		private static void Override(XmlWriter w, string part, string type)
		{
			w.WriteStartElement("Override", "http://schemas.openxmlformats.org/package/2006/content-types");
			w.WriteAttributeString("PartName", part);
			w.WriteAttributeString("ContentType", type);
			w.WriteEndElement();
		}

		private static void Rel(XmlWriter w, string id, string type, string target)
		{
			w.WriteStartElement("Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
			w.WriteAttributeString("Id", id);
			w.WriteAttributeString("Type", type);
			w.WriteAttributeString("Target", target);
			w.WriteEndElement();
		}

		private static string BorderName(BorderLineStyle s)
		{
			string n = s.ToString();
			return char.ToLowerInvariant(n[0]) + n.Substring(1);
		}

		private static void WriteStyles(XmlWriter w, List<CellStyle> styles)
		{
			List<string> numFmts = styles.Select(s => s.NumberFormat).Where(f => f.Length > 0).Distinct().ToList();
			w.WriteStartElement("styleSheet", MainNs);
			if (numFmts.Count > 0)
			{
				w.WriteStartElement("numFmts", MainNs);
				w.WriteAttributeString("count", numFmts.Count.ToString(CultureInfo.InvariantCulture));
				for (int i = 0; i < numFmts.Count; i++)
				{
					w.WriteStartElement("numFmt", MainNs);
					w.WriteAttributeString("numFmtId", (164 + i).ToString(CultureInfo.InvariantCulture));
					w.WriteAttributeString("formatCode", numFmts[i]);
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			w.WriteStartElement("fonts", MainNs);
			foreach (CellStyle s in styles)
			{
				w.WriteStartElement("font", MainNs);
				if (s.Bold) w.WriteElementString("b", MainNs, null);
				if (s.Italic) w.WriteElementString("i", MainNs, null);
				w.WriteStartElement("sz", MainNs);
				w.WriteAttributeString("val", Num(s.FontSize > 0 ? s.FontSize : 11));
				w.WriteEndElement();
				if (!s.FontColor.IsEmpty)
				{
					w.WriteStartElement("color", MainNs);
					w.WriteAttributeString("rgb", Hex(s.FontColor));
					w.WriteEndElement();
				}
				w.WriteStartElement("name", MainNs);
				w.WriteAttributeString("val", "Calibri");
				w.WriteEndElement();
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteStartElement("fills", MainNs);
			WriteFill(w, "none", Color.Empty);
			WriteFill(w, "gray125", Color.Empty);
			foreach (CellStyle s in styles)
				WriteFill(w, s.Fill.IsEmpty || s.Fill.A == 0 ? "none" : "solid", s.Fill);
			w.WriteEndElement();
			w.WriteStartElement("borders", MainNs);
			foreach (CellStyle s in styles)
			{
				w.WriteStartElement("border", MainNs);
				foreach (string side in new[] { "left", "right", "top", "bottom" })
				{
					w.WriteStartElement(side, MainNs);
					if (s.Border != BorderLineStyle.None)
					{
						w.WriteAttributeString("style", BorderName(s.Border));
						w.WriteStartElement("color", MainNs);
						w.WriteAttributeString("rgb", Hex(s.BorderColor.IsEmpty ? Color.Black : s.BorderColor));
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteElementString("diagonal", MainNs, null);
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteStartElement("cellXfs", MainNs);
			for (int i = 0; i < styles.Count; i++)
			{
				CellStyle s = styles[i];
				w.WriteStartElement("xf", MainNs);
				int fmt = s.NumberFormat.Length > 0 ? 164 + numFmts.IndexOf(s.NumberFormat) : 0;
				w.WriteAttributeString("numFmtId", fmt.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("fontId", i.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("fillId", (i + 2).ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("borderId", i.ToString(CultureInfo.InvariantCulture));
				w.WriteAttributeString("applyNumberFormat", fmt > 0 ? "1" : "0");
				w.WriteStartElement("alignment", MainNs);
				if (s.Horizontal != SpreadsheetHorizontalAlignment.General)
					w.WriteAttributeString("horizontal", BorderNameOf(s.Horizontal.ToString()));
				w.WriteAttributeString("vertical", BorderNameOf(s.Vertical.ToString()));
				if (s.Wrap)
					w.WriteAttributeString("wrapText", "1");
				w.WriteEndElement();
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteEndElement();
		}

		private static string BorderNameOf(string n) { return char.ToLowerInvariant(n[0]) + n.Substring(1); }

		private static void WriteFill(XmlWriter w, string pattern, Color color)
		{
			w.WriteStartElement("fill", MainNs);
			w.WriteStartElement("patternFill", MainNs);
			w.WriteAttributeString("patternType", pattern);
			if (pattern == "solid")
			{
				w.WriteStartElement("fgColor", MainNs);
				w.WriteAttributeString("rgb", Hex(color));
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteEndElement();
		}

		private static void WriteSheet(XmlWriter w, Worksheet sheet, Dictionary<string, int> styleIndex)
		{
			w.WriteStartElement("worksheet", MainNs);
			if (sheet.ColumnWidths.Count > 0)
			{
				w.WriteStartElement("cols", MainNs);
				foreach (var kv in sheet.ColumnWidths.OrderBy(k => k.Key))
				{
					w.WriteStartElement("col", MainNs);
					w.WriteAttributeString("min", (kv.Key + 1).ToString(CultureInfo.InvariantCulture));
					w.WriteAttributeString("max", (kv.Key + 1).ToString(CultureInfo.InvariantCulture));
					w.WriteAttributeString("width", Num(kv.Value));
					w.WriteAttributeString("customWidth", "1");
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			w.WriteStartElement("sheetData", MainNs);
			List<int> rows = sheet.UsedCells.Select(kv => kv.Key.Y).Concat(sheet.RowOutline.Keys).Distinct().OrderBy(r => r).ToList();
			var byRow = sheet.UsedCells.GroupBy(kv => kv.Key.Y).ToDictionary(g => g.Key, g => g.ToList());
			foreach (int r in rows)
			{
				w.WriteStartElement("row", MainNs);
				w.WriteAttributeString("r", (r + 1).ToString(CultureInfo.InvariantCulture));
				int level;
				if (sheet.RowOutline.TryGetValue(r, out level))
					w.WriteAttributeString("outlineLevel", level.ToString(CultureInfo.InvariantCulture));
				if (sheet.HiddenRows.Contains(r))
					w.WriteAttributeString("hidden", "1");
				List<KeyValuePair<Point, CellData>> cells;
				if (byRow.TryGetValue(r, out cells))
					foreach (var kv in cells)
					{
						w.WriteStartElement("c", MainNs);
						w.WriteAttributeString("r", sheet.A1(r, kv.Key.X));
						int si = styleIndex[kv.Value.Style.Key];
						if (si > 0)
							w.WriteAttributeString("s", si.ToString(CultureInfo.InvariantCulture));
						object v = kv.Value.Value;
						if (v is string)
						{
							w.WriteAttributeString("t", "inlineStr");
							w.WriteStartElement("is", MainNs);
							w.WriteStartElement("t", MainNs);
							w.WriteAttributeString("xml", "space", null, "preserve");
							w.WriteString((string)v);
							w.WriteEndElement();
							w.WriteEndElement();
						}
						else if (v is bool)
						{
							w.WriteAttributeString("t", "b");
							w.WriteElementString("v", MainNs, (bool)v ? "1" : "0");
						}
						else if (v is DateTime)
							w.WriteElementString("v", MainNs, Num(((DateTime)v).ToOADate()));
						else if (v is double)
							w.WriteElementString("v", MainNs, Num((double)v));
						w.WriteEndElement();
					}
				w.WriteEndElement();
			}
			w.WriteEndElement();
			if (sheet.Merges.Count > 0)
			{
				w.WriteStartElement("mergeCells", MainNs);
				foreach (CellRange m in sheet.Merges)
				{
					w.WriteStartElement("mergeCell", MainNs);
					w.WriteAttributeString("ref", m.GetReferenceA1());
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		private const string SsNs = "urn:schemas-microsoft-com:office:spreadsheet";

		public static void WriteXml2003(Workbook book, Stream stream)
		{
			using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false }))
			{
				w.WriteStartDocument();
				w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				w.WriteStartElement("Workbook", SsNs);
				w.WriteAttributeString("xmlns", "ss", null, SsNs);
				Dictionary<string, string> ids = new Dictionary<string, string>();
				w.WriteStartElement("Styles", SsNs);
				foreach (Worksheet sheet in book.Worksheets)
					foreach (var kv in sheet.UsedCells)
					{
						CellStyle s = kv.Value.Style;
						if (ids.ContainsKey(s.Key))
							continue;
						string id = "s" + (ids.Count + 1);
						ids[s.Key] = id;
						w.WriteStartElement("Style", SsNs);
						w.WriteAttributeString("ID", SsNs, id);
						w.WriteStartElement("Alignment", SsNs);
						if (s.Horizontal != SpreadsheetHorizontalAlignment.General)
							w.WriteAttributeString("Horizontal", SsNs, s.Horizontal.ToString());
						w.WriteAttributeString("Vertical", SsNs, s.Vertical.ToString());
						if (s.Wrap)
							w.WriteAttributeString("WrapText", SsNs, "1");
						w.WriteEndElement();
						if (s.Border != BorderLineStyle.None)
						{
							w.WriteStartElement("Borders", SsNs);
							foreach (string side in new[] { "Left", "Right", "Top", "Bottom" })
							{
								w.WriteStartElement("Border", SsNs);
								w.WriteAttributeString("Position", SsNs, side);
								w.WriteAttributeString("LineStyle", SsNs, "Continuous");
								w.WriteAttributeString("Weight", SsNs, s.Border == BorderLineStyle.Thick ? "3" : s.Border == BorderLineStyle.Medium ? "2" : "1");
								w.WriteAttributeString("Color", SsNs, "#" + Hex(s.BorderColor.IsEmpty ? Color.Black : s.BorderColor).Substring(2));
								w.WriteEndElement();
							}
							w.WriteEndElement();
						}
						w.WriteStartElement("Font", SsNs);
						if (s.Bold) w.WriteAttributeString("Bold", SsNs, "1");
						if (s.Italic) w.WriteAttributeString("Italic", SsNs, "1");
						if (s.FontSize > 0) w.WriteAttributeString("Size", SsNs, Num(s.FontSize));
						if (!s.FontColor.IsEmpty) w.WriteAttributeString("Color", SsNs, "#" + Hex(s.FontColor).Substring(2));
						w.WriteEndElement();
						if (!s.Fill.IsEmpty && s.Fill.A != 0)
						{
							w.WriteStartElement("Interior", SsNs);
							w.WriteAttributeString("Color", SsNs, "#" + Hex(s.Fill).Substring(2));
							w.WriteAttributeString("Pattern", SsNs, "Solid");
							w.WriteEndElement();
						}
						if (s.NumberFormat.Length > 0)
						{
							w.WriteStartElement("NumberFormat", SsNs);
							w.WriteAttributeString("Format", SsNs, s.NumberFormat);
							w.WriteEndElement();
						}
						w.WriteEndElement();
					}
				w.WriteEndElement();
				foreach (Worksheet sheet in book.Worksheets)
				{
					w.WriteStartElement("Worksheet", SsNs);
					w.WriteAttributeString("Name", SsNs, sheet.Name);
					w.WriteStartElement("Table", SsNs);
					int maxCol = sheet.ColumnWidths.Count == 0 ? -1 : sheet.ColumnWidths.Keys.Max();
					for (int c = 0; c <= maxCol; c++)
					{
						w.WriteStartElement("Column", SsNs);
						w.WriteAttributeString("Index", SsNs, (c + 1).ToString(CultureInfo.InvariantCulture));
						double width;
						if (sheet.ColumnWidths.TryGetValue(c, out width))
							w.WriteAttributeString("Width", SsNs, Num(width * 7 * 0.75));
						w.WriteEndElement();
					}
					foreach (var row in sheet.UsedCells.GroupBy(kv => kv.Key.Y))
					{
						w.WriteStartElement("Row", SsNs);
						w.WriteAttributeString("Index", SsNs, (row.Key + 1).ToString(CultureInfo.InvariantCulture));
						foreach (var kv in row)
						{
							w.WriteStartElement("Cell", SsNs);
							w.WriteAttributeString("Index", SsNs, (kv.Key.X + 1).ToString(CultureInfo.InvariantCulture));
							w.WriteAttributeString("StyleID", SsNs, ids[kv.Value.Style.Key]);
							CellRange merge = sheet.Merges.FirstOrDefault(m => m.TopRowIndex == kv.Key.Y && m.LeftColumnIndex == kv.Key.X);
							if (merge != null)
							{
								if (merge.RightColumnIndex > merge.LeftColumnIndex)
									w.WriteAttributeString("MergeAcross", SsNs, (merge.RightColumnIndex - merge.LeftColumnIndex).ToString(CultureInfo.InvariantCulture));
								if (merge.BottomRowIndex > merge.TopRowIndex)
									w.WriteAttributeString("MergeDown", SsNs, (merge.BottomRowIndex - merge.TopRowIndex).ToString(CultureInfo.InvariantCulture));
							}
							object v = kv.Value.Value;
							if (v != null)
							{
								w.WriteStartElement("Data", SsNs);
								if (v is double)
								{
									w.WriteAttributeString("Type", SsNs, "Number");
									w.WriteString(Num((double)v));
								}
								else if (v is DateTime)
								{
									w.WriteAttributeString("Type", SsNs, "DateTime");
									w.WriteString(((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
								}
								else if (v is bool)
								{
									w.WriteAttributeString("Type", SsNs, "Boolean");
									w.WriteString((bool)v ? "1" : "0");
								}
								else
								{
									w.WriteAttributeString("Type", SsNs, "String");
									w.WriteString(Convert.ToString(v, CultureInfo.CurrentCulture));
								}
								w.WriteEndElement();
							}
							w.WriteEndElement();
						}
						w.WriteEndElement();
					}
					w.WriteEndElement();
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndDocument();
			}
		}
	}
}
