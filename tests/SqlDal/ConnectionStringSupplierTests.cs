using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using PrilaDex.Common.SQL.DAL;
using Xunit;

namespace Backend.Tests.SqlDal
{
	/// <summary>
	/// 037's connection strings are built from the current parameters of the main DAL plugin (the
	/// session's first default plugin); no server is contacted.
	/// </summary>
	[Collection("sessions")]
	public class ConnectionStringSupplierTests
	{
		[Fact]
		public void UserAndAdministratorStringsComeFromTheMainPluginParameters()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("sqldal-connection-string", false, out tag).Success);
			try
			{
				var plugin = new ParametersOnlyPlugin();
				var registration = new CDALPluginRegistration(plugin, "main", "main", Guid.NewGuid(), DALPluginBehavior.ForceReplace, new string[0]) { DefaultPlugin = true };
				DALFRegistration.RegisterPlugin(registration);

				plugin.Set("Database", "");
				Assert.Null(ConnectionStringSupplier.ConnectionString);

				plugin.Set("SQLServer", @"SRV\SQL");
				plugin.Set("Database", "Firma1");
				plugin.Set("UserName", "operator");
				plugin.Set("Password", "haslo");
				plugin.Set("Integrated", false);
				plugin.Set("SAUser", "sa");
				plugin.Set("SAPwd", "haslo-sa");
				plugin.Set("SAIntegrated", true);

				var user = new SqlConnectionStringBuilder(ConnectionStringSupplier.ConnectionString);
				Assert.Equal(@"SRV\SQL", user.DataSource);
				Assert.Equal("Firma1", user.InitialCatalog);
				Assert.Equal("operator", user.UserID);
				Assert.Equal("haslo", user.Password);
				Assert.False(user.IntegratedSecurity);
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
				FCommonServer.CloseSession("sqldal-connection-string", tag);
			}
		}

		/// <summary>
		/// A DAL plugin that only holds the connection parameters of 089's MSSQL plugin.
		/// </summary>
		class ParametersOnlyPlugin : IDALPlugin
		{
			readonly DALPluginParameterHolderList parameters = new DALPluginParameterHolderList();

			public void Set(string name, object value)
			{
				int i = parameters.FindIndex(name);
				if (i < 0)
				{
					var attribute = new DALPluginParameterAttribute(name, name, value.GetType(), null, false,
						DALPluginParameterAttribute.DALPluginShareScope.Public, DALPluginParameterAttribute.DALPluginSearchScope.Global);
					parameters.Add(new DALPluginParameterHolder(attribute, nameof(ParametersOnlyPlugin)));
					i = parameters.Count - 1;
				}
				parameters[i].Value = value;
			}

			public string Name => nameof(ParametersOnlyPlugin);
			public DALPluginParameterHolderList RequiredParameters => parameters;
			public DALPluginParameterHolderList CurrentParameters => parameters;
			public IList<string> ServedCommands => new List<string>();
			public IResult IsInitialized() => CResult.New(nameof(IsInitialized));
			public IResult Initialize() => CResult.New(nameof(Initialize));
			public IResult Initialize(DALPluginParameterHolderList plugparams) => CResult.New(nameof(Initialize));
			public IResult SetParameters(DALPluginParameterHolderList plugparams) => CResult.New(nameof(SetParameters));
			public IResult ValidateParameters(DALPluginParameterHolderList plugparams) => CResult.New(nameof(ValidateParameters));
			public IResult GetDataAdapter(IDALInternalRequest req, out DbDataAdapter adapter) => throw new NotSupportedException();
			public IResult GetSelectCommand(IDALInternalRequest req, out DbCommand cmd) => throw new NotSupportedException();
			public IResult GetInsertCommand(IDALInternalRequest req, out DbCommand cmd) => throw new NotSupportedException();
			public IResult GetDeleteCommand(IDALInternalRequest req, out DbCommand cmd) => throw new NotSupportedException();
			public IResult GetUpdateCommand(IDALInternalRequest req, out DbCommand cmd) => throw new NotSupportedException();
			public IResult ManageException(IDALInternalRequest req, Exception ex) => throw new NotSupportedException();
			public IResult GetCommand(IDALInternalRequest req, out DbCommand command, out CommandExecution exec, out bool closeConnection) => throw new NotSupportedException();
			public IResult FormatDbValue(DbType type, object value, out string outValue) => throw new NotSupportedException();
		}
	}
}
