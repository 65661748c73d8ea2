/*
 * Exports grid data to Excel or PDF, or into a DataTable. The parameterless ExportGridDataToExcel
 * sits beside an overload whose parameters all have defaults. A call with no arguments binds to
 * the parameterless one, because C# prefers the candidate that needs no default arguments.
 */
using System;
using PrilaDex.App.Interfaces.Lists;
using System.Data;

namespace PrilaDex.Common.Interfaces
{
	public interface IExport
	{
		void ExportGridDataToExcel();

		void ExportGridDataToExcel(string fileName = "", bool exportSelectedRowsOnly = false);

		void ExportGridDataToPdf(bool smallFontSize = false);

		void ExportGridDataToPdf(string[] parameters, bool smallFontSize = false, bool exportSelectedRowsOnly = false, DateTime? companyDate = null);

		DataTable ExportGridDataToDataTable();
	}
}
