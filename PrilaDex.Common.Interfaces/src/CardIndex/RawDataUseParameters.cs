/*
 * Value-type bundle of column, header, format and sort arrays, a Where string and an export flag.
 * Assigning the struct copies it, but the copied arrays remain shared references.
 */
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Lists;

namespace PrilaDex.Common.Interfaces.CardIndex
{
	public struct RawDataUseParameters
	{
		public string[] Columns;
		public string[] ColumnHeaders;
		public string[] ColumnFormats;
		public string Where;
		public string[] ColumnsToSort;
		public bool[] ColumnsSortedDescending;
		public bool UseExportDefaultNumericValueInsteadOfNull { get; set; }
	}
}
