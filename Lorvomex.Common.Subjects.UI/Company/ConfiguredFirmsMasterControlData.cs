using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Subjects.UI.Company
{
	/// <summary>
	/// Wiersz listy skonfigurowanych firm (ConfiguredFirmsMasterControl): firma opisana konfiguracją bazy danych.
	/// </summary>
	public class ConfiguredFirmsMasterControlData
	{
		private readonly IConfiguredDatabaseInfo m_ConfiguredDatabaseInfo;

		public ConfiguredFirmsMasterControlData(IConfiguredDatabaseInfo configuredDatabaseInfo)
		{
			m_ConfiguredDatabaseInfo = configuredDatabaseInfo;
		}

		public IConfiguredDatabaseInfo ConfiguredDatabaseInfo
		{
			get { return m_ConfiguredDatabaseInfo; }
		}
	}
}
