/*
 * Checks that the user and administration connection strings follow the MSSQL plugin's properties
 * once that plugin is registered as the default in a fresh session. With no database the user
 * string is null. After the server, the database and both sets of credentials are filled in, each
 * string is parsed back so its parts can be compared.
 */
using System;
using System.Data.SqlClient;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Modules.DALPlugin.MSSQL;
using PrilaDex.Common.SQL.DAL;
using Xunit;

namespace Backend.Tests.SqlDal
{
	/// <summary>
	/// PrilaDex.Common.SQL.DAL's connection strings are built from the current parameters of the main DAL plugin (the
	/// session's first default plugin, here Lorvomex.Modules.DALPlugin.MSSQL's MSSQL plugin); no server is contacted.
	/// </summary>
	[Collection("sessions")]
	public class ConnectionStringSupplierTests
	{
		[Fact]
		public void UserAndAdministratorStringsComeFromTheMainPluginParameters()
		{
			string tag;
			// A unique session name keeps this session apart from any other session opened in the
			// same process.
			string session = "sqldal-" + Guid.NewGuid();
			Assert.True(FCommonServer.OpenSession(session, false, out tag).Success);
			try
			{
				var plugin = new MSSQLServerDALPluginDefault();
				// DefaultPlugin is set, so this instance is the main plugin whose parameters the
				// supplier reads in this session.
				var registration = new CDALPluginRegistration(plugin, "MSSQL", "MSSQL", Guid.NewGuid(), DALPluginBehavior.ForceReplace, new string[0]) { DefaultPlugin = true };
				DALFRegistration.RegisterPlugin(registration);

				plugin.Database = "";
				// An empty database name yields no string at all, rather than a string without a
				// catalog.
				Assert.Null(ConnectionStringSupplier.ConnectionString);

				plugin.SQLServer = @"SRV\SQL";
				plugin.Database = "Firma1";
				plugin.UserName = "operator";
				plugin.Password = "haslo";
				plugin.Integrated = false;
				plugin.SAUser = "sa";
				plugin.SAPwd = "haslo-sa";
				plugin.SAIntegrated = true;

				var user = new SqlConnectionStringBuilder(ConnectionStringSupplier.ConnectionString);
				Assert.Equal(@"SRV\SQL", user.DataSource);
				Assert.Equal("Firma1", user.InitialCatalog);
				Assert.Equal("operator", user.UserID);
				Assert.Equal("haslo", user.Password);
				Assert.False(user.IntegratedSecurity);
				// Encryption, certificate trust, multiple result sets, a pool size of 20, no
				// enlistment and the application name are set by the supplier, since none of them
				// is a property set on the plugin.
				Assert.True(user.Encrypt && user.TrustServerCertificate && user.MultipleActiveResultSets);
				Assert.Equal(20, user.MaxPoolSize);
				Assert.False(user.Enlist);
				Assert.Equal("Sage.Common", user.ApplicationName);

				var admin = new SqlConnectionStringBuilder(new ConnectionStringProvider().AdministrationConnectionString);
				Assert.Equal("Firma1", admin.InitialCatalog);
				Assert.Equal("sa", admin.UserID);
				Assert.Equal("haslo-sa", admin.Password);
				Assert.True(admin.IntegratedSecurity);
			}
			finally
			{
				FCommonServer.CloseSession(session, tag);
			}
		}
	}
}
