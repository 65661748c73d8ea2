/*
 * Builds a spreadsheet row by row around a row cursor. Init creates a workbook, takes its first
 * worksheet, sets the cursor to row 0 and opens a batch update. The Set methods then write at a
 * column of the current row, and NewRow advances the cursor. Each Set method passes a
 * RecExcelCellData record to Apply, which formats the cell before the value is written. Dis and
 * Ena toggle a flag that turns writes, merges, grouping and NewRow into no-ops. Apply and
 * SetColWidth check only that Init has run. Save ends the batch update and writes the file.
 */
using System;
using System.Drawing;
using DevExpress.Spreadsheet;
using DevExpress.Office;

namespace PrilaDex.Common.Application.Excel.SciWrappers.Excel;

/// <summary>
/// Formatting options for one cell. Apply treats 0, false, an empty or whitespace format and a tint
/// of -1 as "leave unchanged"; these are the values Init sets.
/// </summary>
public class RecExcelCellData
{
	public bool M_border;
	public bool M_bold;
	public int M_fontSize;
	public bool M_wrapText;
	/// <summary>
	/// Cast directly to SpreadsheetHorizontalAlignment, so it must be a value of that enum. The
	/// EX_ALIGN_ constants supply 1, 2 and 3.
	/// </summary>
	public int M_align;
	public int M_verticalAlign;
	public string M_format;
	/// <summary>
	/// Apply only checks whether this is nonzero. Any nonzero value draws thin borders in the
	/// theme's Dark1 color.
	/// </summary>
	public int M_colorIndex;
	public int M_themeColor;
	/// <summary>
	/// Values from 0 to 1 lighten toward white and values between -1 and 0 darken toward black. The
	/// tint is applied only together with a nonzero M_themeColor.
	/// </summary>
	public float M_tintAndShade;
	public void Init()
	{
		M_border = false;
		M_bold = false;
		M_fontSize = 0;
		M_wrapText = false;
		M_align = 0;
		M_verticalAlign = 0;
		M_format = "";
		M_colorIndex = 0;
		M_themeColor = 0;
		M_tintAndShade = -1;
	}
}

public class RecExcel
{
	public static int EX_COLWDTH_KWOTA = 15;
	public static int EX_COLWDTH_KONTO = 25;
	public static int EX_COLWDTH_NAZWAKONTA = 40;
	public static int EX_COLWDTH_NREWID = 30;
	public static int EX_COLWDTH_NRDOK = 30;
	public static int EX_COLWDTH_DATA = 15;
	public static int EX_COLWDTH_OPISZAP = 40;
	public static int EX_COLWDTH_ZRODLO = 5;
	public static int EX_COLWDTH_NAZWAKTH = 40;
	public static int EX_ALIGN_LEFT = 1;
	public static int EX_ALIGN_CENTER = 2;
	public static int EX_ALIGN_RIGHT = 3;

	#region Definicja zmiennych prywatnych
	private Workbook _m_wb;
	private Worksheet _m_ws;
	private int _m_row;
	private bool _m_dis;
	#endregion

	#region Kontrola włączenia
	public void Dis()
	{
		_m_dis = true;
	}
	public void Ena()
	{
		_m_dis = false;
	}
	public bool IsEnabled()
	{
		return !(_m_dis);
	}
	#endregion

	#region Operacje na pliku EXCEL
	/// <summary>
	/// Writes stay disabled while the workbook is built, so a failure returns false and leaves the
	/// object disabled. On success the cursor is at row 0 and writes are enabled.
	/// </summary>
	public bool Init()
	{
		Dis();
		_m_wb = new Workbook();

		if (_m_wb == null)
		{
			return false;
		}

		_m_ws = _m_wb.Worksheets[0];

		if (_m_ws == null)
		{
			return false;
		}

		_m_row = 0;

		// Paired with EndUpdate in Save, which closes this update before the document is written.
		_m_wb.BeginUpdate();
		Ena();

		return true;
	}

	public void Save(string path, bool oldFormat = true)
	{
		if (_m_wb == null)
		{
			return;
		}

		_m_wb.EndUpdate();
		_m_wb.SaveDocument(path, oldFormat ? DocumentFormat.Xls : DocumentFormat.Xlsx);
	}

	public bool IsInited()
	{
		return _m_ws != null;
	}

	public void NewRow()
	{
		if (IsInited() && IsEnabled())
		{
			_m_row++;
		}
	}
	#endregion

	#region SET DATA
	public void SetColWidth(int col, int width)
	{
		if (IsInited())
		{
			_m_ws.Columns[col].ColumnWidthInCharacters = width;
		}
	}

	/// <summary>
	/// Sets only the options that differ from their defaults, so any other existing formatting on
	/// the cell stays. If both M_border and M_colorIndex are set, the theme-colored border replaces
	/// the black one.
	/// </summary>
	public void Apply(int col, RecExcelCellData exd)
	{
		if (IsInited())
		{
			if (!string.IsNullOrWhiteSpace(exd.M_format))
			{
				_m_ws.Cells[_m_row, col].NumberFormat = exd.M_format;
			}

			if (exd.M_bold)
			{
				_m_ws.Cells[_m_row, col].Font.Bold = true;
			}

			if (exd.M_fontSize != 0)
			{
				_m_ws.Cells[_m_row, col].Font.Size = exd.M_fontSize;
			}

			if (exd.M_border)
			{
				_m_ws.Cells[_m_row, col].Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
			}

			if (exd.M_align != 0)
			{
				_m_ws.Cells[_m_row, col].Alignment.Horizontal = (SpreadsheetHorizontalAlignment)exd.M_align;
			}

			if (exd.M_wrapText)
			{
				_m_ws.Cells[_m_row, col].Alignment.WrapText = true;
			}

			if (exd.M_verticalAlign != 0)
			{
				_m_ws.Cells[_m_row, col].Alignment.Vertical = (SpreadsheetVerticalAlignment)exd.M_verticalAlign;
			}

			if (exd.M_colorIndex != 0 ||
				exd.M_themeColor != 0 ||
				exd.M_tintAndShade != -1)
			{
				var cell = _m_ws.Cells[_m_row, col];
				if (exd.M_colorIndex != 0)
				{
					cell.Borders.SetAllBorders(GetColorBasedOnThemeIndex(2), BorderLineStyle.Thin);
				}
				if (exd.M_themeColor != 0)
				{
					cell.FillColor = GetColorBasedOnThemeIndex(exd.M_themeColor);
					if (exd.M_tintAndShade != -1)
					{
						cell.FillColor = GetColorLuminanceMod(cell.FillColor, exd.M_tintAndShade);
					}
				}
			}
		}
	}

	/// <summary>
	/// A negative value scales each channel by 1 + value; for example, -0.25 turns R 200 into 150.
	/// A positive value moves each channel toward 255; for example, 0.5 turns R 100 into 177 after
	/// truncation. Values above 1 or at most -1 return the color unchanged. Alpha is always kept.
	/// </summary>
	private Color GetColorLuminanceMod(Color c, float value)
	{
		if (value > 1.0f || value <= -1.0f)
			return c;
		float red = c.R;
		float green = c.G;
		float blue = c.B;

		if (value < 0)
		{
			value = 1 + value;
			red *= value;
			green *= value;
			blue *= value;
		}
		else
		{
			red = (255 - red) * value + red;
			green = (255 - green) * value + green;
			blue = (255 - blue) * value + blue;
		}

		return Color.FromArgb(c.A, (int)red, (int)green, (int)blue);
	}

	/// <summary>
	/// Indices 1 to 10 select theme slots. Any other index returns black with zero alpha.
	/// </summary>
	private Color GetColorBasedOnThemeIndex(int index)
	{
		var themeColors = _m_wb.Theme.GetColors();
		switch (index)
		{
			case 1:
				return themeColors.Light1;
			case 2:
				return themeColors.Dark1;
			case 3:
				return themeColors.Light2;
			case 4:
				return themeColors.Dark2;

			case 5:
				return themeColors.Accent1;
			case 6:
				return themeColors.Accent2;
			case 7:
				return themeColors.Accent3;
			case 8:
				return themeColors.Accent4;
			case 9:
				return themeColors.Accent5;
			case 10:
				return themeColors.Accent6;
			default:
				return Color.FromArgb(0, 0, 0, 0);
		}
	}


	public void SetStringF(int col, string s, RecExcelCellData exd)
	{
		if (IsInited() && IsEnabled())
		{
			Apply(col, exd);
			_m_ws.Cells[_m_row, col].Value = s;
		}
	}

	public void SetString(int col, string s)
	{
		RecExcelCellData exd = new RecExcelCellData();
		exd.Init();
		exd.M_align = EX_ALIGN_LEFT;
		// "@" is the text number format, so the string is stored as text.
		exd.M_format = "@";
		SetStringF(col, s, exd);
	}

	public void SetDateF(int col, string s, RecExcelCellData exd)
	{
		if (IsInited() && IsEnabled())
		{
			Apply(col, exd);
			_m_ws.Cells[_m_row, col].Value = s;
		}
	}

	public void SetDate(int col, string s)
	{
		RecExcelCellData exd = new RecExcelCellData();
		exd.Init();
		exd.M_align = EX_ALIGN_CENTER;
		SetDateF(col, s, exd);
	}

	public void SetFloatF(int col, float f, RecExcelCellData exd)
	{
		if (IsInited() && IsEnabled())
		{
			Apply(col, exd);
			_m_ws.Cells[_m_row, col].Value = f;
		}
	}

	public void SetFloat(int col, float f)
	{
		RecExcelCellData exd = new RecExcelCellData();
		exd.Init();
		exd.M_align = EX_ALIGN_RIGHT;
		SetFloatF(col, f, exd);
	}

	public void SetFloatF(int col, double f, RecExcelCellData exd)
	{
		if (IsInited() && IsEnabled())
		{
			Apply(col, exd);
			_m_ws.Cells[_m_row, col].Value = f;
		}
	}

	public void SetFloat(int col, double f)
	{
		RecExcelCellData exd = new RecExcelCellData();
		exd.Init();
		exd.M_align = EX_ALIGN_RIGHT;
		SetFloatF(col, f, exd);
	}

	/// <summary>
	/// Overwrites the alignment and format on the caller's record, then resets them to 0 and "".
	/// The caller's other options carry over, but their alignment and format are lost afterwards.
	/// </summary>
	public void SetAmountF(int col, float f, RecExcelCellData exd)
	{
		exd.M_align = EX_ALIGN_RIGHT;
		exd.M_format = "0.00";
		SetFloatF(col, f, exd);
		exd.M_align = 0;
		exd.M_format = "";
	}

	public void SetAmount(int col, float f)
	{
		RecExcelCellData exd = new RecExcelCellData();
		exd.Init();
		exd.M_align = EX_ALIGN_RIGHT;
		exd.M_format = "0.00";
		SetFloatF(col, f, exd);
	}

	public void SetAmountF(int col, double f, RecExcelCellData exd)
	{
		exd.M_align = EX_ALIGN_RIGHT;
		exd.M_format = "0.00";
		SetFloatF(col, f, exd);
		exd.M_align = 0;
		exd.M_format = "";
	}
	public void SetAmount(int col, double f)
	{
		RecExcelCellData exd = new RecExcelCellData();
		exd.Init();
		exd.M_align = EX_ALIGN_RIGHT;
		exd.M_format = "0.00";
		SetFloatF(col, f, exd);
	}

	public void SetExRate(int col, float f)
	{
		RecExcelCellData exd = new RecExcelCellData();
		exd.Init();
		exd.M_align = EX_ALIGN_RIGHT;
		exd.M_format = "0.00000000";
		SetFloatF(col, f, exd);
	}
	#endregion

	#region Pomocnicze
	public void Merge(int row1, int col1, int row2, int col2)
	{
		if (IsInited() && IsEnabled())
		{
			// FromLTRB takes the column before the row for each corner.
			_m_ws.Range.FromLTRB(col1, row1, col2, row2).Merge();
		}
	}

	public void GroupRows(int row1, int row2)
	{
		// Reversed bounds are ignored. Column 0 only serves to address the rows.
		if (row1 > row2)
		{
			return;
		}

		if (IsInited() && IsEnabled())
		{
			_m_ws.Range.FromLTRB(0, row1, 0, row2).GroupRows(false);
		}
	}

	public int GetCurrentRow()
	{
		return _m_row;
	}
	#endregion
}
