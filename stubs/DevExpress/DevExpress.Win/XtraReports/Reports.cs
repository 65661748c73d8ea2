// Stand-in for DevExpress: DevExpress.XtraReports.UI (XtraReport, ReportPrintTool). A report keeps its saved
// layout (the template bytes, not interpreted) and its data source; printing and the preview lay the data out as
// a plain list (the report's name, then one line per data row with the row's property values) through a
// Windows Forms PrintDocument.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraReports.UI
{
	public class XtraReport : Component
	{
		public object DataSource { get; set; }
		public string DataMember { get; set; }
		public string Name { get; set; } = string.Empty;
		public string DisplayName { get; set; }
		public bool RequestParameters { get; set; } = true;

		/// <summary>The layout the report was loaded from.</summary>
		public byte[] LayoutData { get; private set; }

		/// <summary>
		/// The bytes are kept but not read, and loadState is ignored: DevExpress builds the
		/// report's bands and controls from this layout, which the stub's report never has.
		/// </summary>
		public static XtraReport FromStream(Stream stream, bool loadState)
		{
			XtraReport report = new XtraReport();
			using (MemoryStream ms = new MemoryStream())
			{
				stream.CopyTo(ms);
				report.LayoutData = ms.ToArray();
			}
			return report;
		}

		public static XtraReport FromFile(string path, bool loadState)
		{
			using (FileStream fs = File.OpenRead(path))
			{
				XtraReport report = FromStream(fs, loadState);
				report.Name = Path.GetFileNameWithoutExtension(path);
				return report;
			}
		}

		public void SaveLayout(Stream stream)
		{
			if (LayoutData != null)
				stream.Write(LayoutData, 0, LayoutData.Length);
		}

		public void SaveLayout(string path)
		{
			using (FileStream fs = File.Create(path))
				SaveLayout(fs);
		}

		/// <summary>Shows the print dialog and prints the report when it is confirmed; true when printed.</summary>
		public bool? PrintDialog()
		{
			using (PrintDocument doc = CreatePrintDocument())
			using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog { Document = doc, UseEXDialog = true })
			{
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;
				doc.Print();
				return true;
			}
		}

		public void Print()
		{
			using (PrintDocument doc = CreatePrintDocument())
				doc.Print();
		}

		/// <summary>The report's text lines: the name, then the data rows.</summary>
		internal string[] GetLines()
		{
			System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
			lines.Add(string.IsNullOrEmpty(DisplayName) ? Name : DisplayName);
			lines.Add(string.Empty);
			object list = DataSource == null ? null : DevExpress.Data.ListHelper.GetList(DataSource, DataMember);
			IEnumerable rows = list as IEnumerable ?? (list == null ? new object[0] : new[] { list });
			if (list is string)
				rows = new[] { list };
			foreach (object row in rows)
			{
				if (row == null)
					continue;
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(row);
				string line = props.Count == 0 || row is string || row.GetType().IsPrimitive ? Convert.ToString(row)
					: string.Join("; ", props.Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).Select(p => p.DisplayName + ": " + SafeValue(p, row)));
				lines.Add(line);
			}
			return lines.ToArray();
		}

		private static string SafeValue(PropertyDescriptor p, object row)
		{
			try
			{
				object v = p.GetValue(row);
				return v == null ? string.Empty : v is IEnumerable && !(v is string) ? "(...)" : Convert.ToString(v);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Prints the report name and one line per data row instead of a designed layout, so the
		/// pages here look nothing like the ones DevExpress renders.
		/// </summary>
		internal PrintDocument CreatePrintDocument()
		{
			string[] lines = GetLines();
			int next = 0;
			PrintDocument doc = new PrintDocument { DocumentName = string.IsNullOrEmpty(Name) ? "Report" : Name };
			doc.BeginPrint += (s, e) => next = 0;
			doc.PrintPage += (s, e) =>
			{
				using (Font title = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
				using (Font body = new Font(FontFamily.GenericSansSerif, 9))
				{
					float y = e.MarginBounds.Top;
					while (next < lines.Length)
					{
						Font f = next == 0 ? title : body;
						SizeF size = e.Graphics.MeasureString(lines[next], f, e.MarginBounds.Width);
						if (y + size.Height > e.MarginBounds.Bottom && y > e.MarginBounds.Top)
							break;
						e.Graphics.DrawString(lines[next], f, Brushes.Black, new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, size.Height));
						y += size.Height + 2;
						next++;
					}
					e.HasMorePages = next < lines.Length;
				}
			};
			return doc;
		}
	}

	public class ReportPrintTool : IDisposable
	{
		public ReportPrintTool(XtraReport report) : this(report, true) { }

		/// <summary>
		/// createDocument is ignored; a new print document is built at each preview or print.
		/// </summary>
		public ReportPrintTool(XtraReport report, bool createDocument)
		{
			Report = report;
		}

		public XtraReport Report { get; }

		/// <summary>Shows the report in a print preview window, modally.</summary>
		public void ShowPreviewDialog()
		{
			using (PrintDocument doc = Report.CreatePrintDocument())
			using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = doc, Text = Report.Name, Width = 900, Height = 700 })
				preview.ShowDialog();
		}

		public void ShowPreview()
		{
			PrintDocument doc = Report.CreatePrintDocument();
			PrintPreviewDialog preview = new PrintPreviewDialog { Document = doc, Text = Report.Name, Width = 900, Height = 700 };
			preview.FormClosed += (s, e) => doc.Dispose();
			preview.Show();
		}

		public bool? PrintDialog() { return Report.PrintDialog(); }

		public void Print() { Report.Print(); }

		public void Dispose() { }
	}
}
