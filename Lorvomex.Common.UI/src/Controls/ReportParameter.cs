/*
 * Read-only name and value pairs for reports.
 */
namespace Lorvomex.Common.UI.Controls
{
	public class ReportParameter
	{
		private string name;
		private object parameter;

		public string Name
		{
			get { return name; }
		}

		public object Value
		{
			get { return parameter; }
		}

		public ReportParameter(string name, object value)
		{
			this.name = name;
			this.parameter = value;
		}
	}

	/// <summary>
	/// Adds nothing to its base; the type alone marks the value as a data source rather than a
	/// plain parameter.
	/// </summary>
	public class ReportDataSource : ReportParameter
	{
		public ReportDataSource(string name, object value)
			: base(name, value)
		{
		}
	}
}
