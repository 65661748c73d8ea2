/*
 * Settable description of a subreport: its name, definition stream and data sources, plus an
 * optional ID parameter whose name and value pick which data sources apply when several subreports
 * share a name.
 */
using System.Collections.Generic;
using System.IO;
namespace Lorvomex.Common.UI.Controls
{
	public class SubReport
	{
		private string name;
		private Stream data;
		private ICollection<ReportParameter> dataSources;
		private ReportParameter id;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public Stream Data
		{
			get { return data; }
			set { data = value; }
		}

		public ICollection<ReportParameter> DataSources
		{
			get { return dataSources; }
			set { dataSources = value; }
		}

		public ReportParameter ID
		{
			get { return id; }
			set { id = value; }
		}
	}
}
