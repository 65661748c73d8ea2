/*
 * Reads a database's stored connection settings from the main plugin's parameters and maps them
 * into an SQLDatabaseConnectionParameters holding a normal user and an admin user. The result is
 * returned only when the stored server and database match the requested indicator; otherwise the
 * method returns null. The set and save operations have empty bodies.
 */
using System;
using PrilaDex.Database.Interfaces;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace PrilaDex.Database.SQL.DAL
{
	public class SERPDatabaseConnectionParametersRepository : PrilaDex.Database.ApplicationLayer.IDatabaseConnectionParametersRepository
	{
		public Interfaces.IDatabaseConnectionParameters GetDatabaseConnectionParameters(Interfaces.IDatabaseIndicator databaseIndicator)
		{
			try
			{
                            // ref. pattern FDALPlugin.SaveMainPlugin()
                            //         ==> FDALPlugin.GetPluginConfiguredDatabasesInfos(pluginGuid, out root)
				DALPluginParameterHolderList pluginParams;
				// Looks up the parameters for the database identified by the indicator's location,
				// database name and unique name, and passes EncryptString to the lookup as a
				// callback.
				CResult.Verify(FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(
                                        new CConfiguredDatabaseInfo(databaseIndicator.Location,
                                                                    databaseIndicator.DatabaseName,
                                                                    databaseIndicator.UniqueName,
                                                                    false),
                                                                    out pluginParams, EncryptString));


                                if (pluginParams == null)
                                {
                                   // Pusta lista parametrów, wskazujące, że nie znaleziono parametrów wymaganych przez tą wtyczkę.
                                   return null;
				}

				// The SQLServer and Database keys fill the location and name. UserName, Password
				// and Integrated fill User, while SAUser, SAPwd and SAIntegrated fill AdminUser.
				var par = new SQLDatabaseConnectionParameters
				{
				    Location = pluginParams.GetHoldedStringValue("SQLServer"),
				    DatabaseName = pluginParams.GetHoldedStringValue("Database"),
				    User = new DatabaseUser { LoginName = pluginParams.GetHoldedStringValue("UserName"), Password = pluginParams.GetHoldedStringValue("Password"), IntegratedLogin = pluginParams.GetHoldedBoolValue("Integrated") },
				    AdminUser = new DatabaseUser { LoginName = pluginParams.GetHoldedStringValue("SAUser"), Password = pluginParams.GetHoldedStringValue("SAPwd"), IntegratedLogin = pluginParams.GetHoldedBoolValue("SAIntegrated") }
				};

				// Ta sprawdzenia są konieczne bo DatabaseConnectionParametersRepository wystawia gettery dzięki którem mozna i tak się odwołac do wszystkich firm tylko na bazie serwera nazwy firmy (ścieżka) ... i w dodatku połączyc a powinna być walidacja zwracanego wyniku
				if (!AreSQLNamesEqual(par.Location, databaseIndicator.Location) || !AreSQLNamesEqual(par.DatabaseName, databaseIndicator.DatabaseName))
				{
					// A mismatch gives the same null result as finding no parameters at all.
					return null;
				}

				return par;
			}
			catch
			{
				throw;
			}
		}

		private bool AreSQLNamesEqual(string name1, string name2)
		{
			// Square brackets are stripped before a case-insensitive invariant comparison, so
			// "[SRV01]" equals "srv01". Neither argument may be null, because Replace is called on
			// both.
			return name1.Replace("[", "").Replace("]", "").Equals(name2.Replace("[", "").Replace("]", ""), StringComparison.InvariantCultureIgnoreCase);
		}

		private IResult EncryptString(string toCode, out string coded)
		{
			// The output starts as a copy of the input and is then encrypted in place through the
			// ref call.
			coded = toCode;
			FCrypt.Symmetric.EncryptString(ref coded);			
			return CResult.New(nameof(EncryptString));
		}

		public void SetDatabaseConnectionParameters(PrilaDex.Database.Interfaces.IDatabaseConnectionParameters databaseParams)
		{
		}

		public void SaveDatabaseConnectionParameters(PrilaDex.Database.Interfaces.IDatabaseConnectionParameters databaseParams)
		{
		}
	}



}
