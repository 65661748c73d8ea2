/*
 * Writes a simple spreadsheet through one workbook and its first worksheet. ExStart creates both
 * and opens a batch update. The cell methods then write values with alignment, borders and number
 * formats. Save closes the update and writes the file. The cell methods do nothing until ExStart
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Spreadsheet;

namespace PrilaDex.Common.Application.Excel.SciWrappers.Ekspex;

public class ExDisp
{
	/// <summary>
	/// Keys are the caller's alignment code plus two: ExPrint and ExPrintBox pass -1, 0 or 1, which
	/// become keys 1, 2 and 3 for left, center and right. Any other code has no key, so the
	/// dictionary lookup throws.
	/// </summary>
	private readonly Dictionary<int, SpreadsheetHorizontalAlignment> _exTabAlignment = new()
	{
		[1] = SpreadsheetHorizontalAlignment.Left,
		[2] = SpreadsheetHorizontalAlignment.Center,
		[3] = SpreadsheetHorizontalAlignment.Right
	};

	private Workbook _m_wb = default!;
	private Worksheet _m_ws = default!;

	public void ExStart()
	{
		_m_wb = new Workbook();

		if (_m_wb == null)
		{
			return;
		}

		_m_ws = _m_wb.Worksheets[0];

		if (_m_ws == null)
		{
			return;
		}

		_m_wb.BeginUpdate();
	}

	public void Save(string path, bool oldFormat = true)
	{
		if (_m_wb == null)
		{
			return;
		}

		// Closes the batch update opened in ExStart before writing. oldFormat true writes .xls and
		// false writes .xlsx.
		_m_wb.EndUpdate();
		_m_wb.SaveDocument(path, oldFormat ? DocumentFormat.Xls : DocumentFormat.Xlsx);
	}

	public void ExStop()
	{ }

	public void ExColumnWidth(int col, int width)
	{
		if (_m_ws == null)
		{
			return;
		}

		_m_ws.Columns[col].ColumnWidthInCharacters = width;
	}

	public void ExPrint(int row, int col, string s, int algn)
	{
		if (_m_ws == null)
		{
			return; ;
		}

		_m_ws.Cells[row, col].Value = s;
		_m_ws.Cells[row, col].Alignment.Horizontal = _exTabAlignment[algn + 2];
	}

	public void ExPrintBox(int row, int col, string s, int algn)
	{
		if (_m_ws == null)
		{
			return;
		}

		_m_ws.Cells[row, col].Value = s;
		_m_ws.Cells[row, col].BorderAround();
		_m_ws.Cells[row, col].Alignment.Horizontal = _exTabAlignment[algn + 2];
	}

	public void ExCurr(int row, int col, double s)
	{
		if (_m_ws == null)
		{
			return;
		}

		_m_ws.Cells[row, col].Value = s;
		_m_ws.Cells[row, col].BorderAround();
		_m_ws.Cells[row, col].NumberFormat = "0.00";
	}

	public void ExMerge(int row, int col, int i)
	{
		if (_m_ws == null)
		{
			return;
		}

		// Covers i + 1 cells on one row, from col to col + i. For example, col 2 and i 3 span
		// columns 2 to 5.
		CellRange range = _m_ws.Range.FromLTRB(col, row, col + i, row);

		if (range is null)
		{
			return;
		}

		range.Merge();
		range.BorderAround();
	}
}

internal static class ExDispExt
{
	internal static void BorderAround(this CellRange range) => range.Borders.SetAllBorders(Color.Black, BorderLineStyle.Thin);
}
