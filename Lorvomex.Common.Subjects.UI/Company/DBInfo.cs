using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Subjects.UI.Company
{
	/// <summary>
	/// A company database as the company screens name it: company, database and server, with the configured
	/// database it stands for.
	/// </summary>
	public class DBInfo
	{
		public string CompanyName { get; set; }

		public string DatabaseName { get; set; }

		public string ServerName { get; set; }

		public IConfiguredDatabaseInfo DatabaseInfo { get; set; }
	}
}
