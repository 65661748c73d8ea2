/*
 * Checks whether a login exists for an authentication mode and whether that user has effective
 * permission for an operation given by its shortcut. The integrated-logon overload sends an empty
 * password, and the worker prefixes the login with the current domain. The standard-logon overload
 * sends the caller's password, which is checked against the stored encrypted one. Both overloads
 * validate the login and call the private worker, and they collect any exception into the returned
 * IResult instead of throwing it. The worker opens its own connection, runs the user lookup and
 * then the permission count, and closes the connection in finally.
 */
namespace Lorvomex.Common.Wires
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Security.Cryptography;
    using Users;
    using Defs;
    using Lorvomex.Common.DALWires;
    using UAM = Users.UserAuthenticationMode;

    /// <summary>
    /// Zestaw funkcji do wykorzystania w implementacji skryptow sql w gei(0.9.0.0)
    /// </summary>
    public static class FWires0_9_0_0
    {
        /// <summary>
        /// Determines whether [is user in role] [the specified login name].
        /// </summary>
        /// <param name="loginName">Name of the login.</param>
        /// <param name="operationShortcut">The operation shortcut.</param>
        /// <param name="userCorrect">if set to <c>true</c> [user correct].</param>
        /// <param name="conversionAllowed">if set to <c>true</c> [conversion allowed].</param>
        /// <returns></returns>
        public static IResult UserExistsAndHasRightsToOperation(string loginName, string operationShortcut, out bool userCorrect, out bool conversionAllowed)
        {
            // Both outputs are reset first, so they read false if the lookup never gets to set
            // them.
            conversionAllowed = false;
            userCorrect = false;

            // A validation failure is recorded in the result, but it does not stop the lookup
            // below.
            var result = EVRIVIKParamsValidator.Validate(
                "UserExistsAndHasRightsToOperation0900_A",
                new CParamValidator("loginName", loginName, !string.IsNullOrEmpty(loginName)));

            try
            {
                // Integrated logon sends the empty password, because the worker checks passwords
                // only for standard logon.
                _UserExistsAndHasRightsToOperation(loginName, CUserPassword.EmptyPassword, UAM.UsingIntegratedLogon, operationShortcut, out userCorrect, out conversionAllowed);
            }
            catch (Exception ex)
            {
                // Every exception, including WireException for a missing connection or a damaged
                // account, is added to the result. Out values assigned before the throw remain, so
                // userCorrect can be true when only the permission query failed.
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Determines whether [is user in role] [the specified login name].
        /// </summary>
        /// <param name="loginName">Name of the login.</param>
        /// <param name="password">User's password.</param>
        /// <param name="operationShortcut">The operation shortcut.</param>
        /// <param name="userCorrect">if set to <c>true</c> [user correct].</param>
        /// <param name="conversionAllowed">if set to <c>true</c> [conversion allowed].</param>
        /// <returns></returns>
        public static IResult UserExistsAndHasRightsToOperation(string loginName, CUserPassword password, string operationShortcut, out bool userCorrect, out bool conversionAllowed)
        {
            conversionAllowed = false;
            userCorrect = false;

            var result = EVRIVIKParamsValidator.Validate(
                "UserExistsAndHasRightsToOperation0900_B",
                new CParamValidator("loginName", loginName, !string.IsNullOrEmpty(loginName)));

            try
            {
                // Standard logon sends the caller's password, which the worker compares with the
                // stored one.
                _UserExistsAndHasRightsToOperation(loginName, password, UAM.UsingStandardLogon, operationShortcut, out userCorrect, out conversionAllowed);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The connection is opened only if it is not already open, so one connection serves both
        /// commands in the worker.
        /// </summary>
        private static SqlCommand _CreateCommand(SqlConnection conn, string sql, params SqlParameter[] parameters)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddRange(parameters);
            return cmd;
        }

        private static void _UserExistsAndHasRightsToOperation(string loginName, CUserPassword password, UAM mode, string operationShortcut, out bool userCorrect, out bool conversionAllowed)
        {
            conversionAllowed = false;
            userCorrect = false;

            if (mode == UAM.UsingIntegratedLogon)
            {
                loginName = Environment.UserDomainName + "\\" + loginName;
            }

            // The query filters on both login and authentication mode, so the same name registered
            // under the other mode does not match.
            const string sql =
                "select Id, Guid, LoginName as login, ConfigData as cd, LoginPwd as pwd from [SSCommon].[STUsers] u WHERE u.LoginName = @loginName AND u.Authentication = @mode";

            // Counts the effective-permission rows that link this login to an operation with the
            // given shortcut. Any count above zero grants the operation.
            const string sqlconverterExists = 
                "SELECT count(*) FROM [SSCommon].[STEKOperations] op INNER JOIN [SSCommon].[STEffPerm] ep ON op.[OperationId] = ep.[OperId] " +
                "INNER JOIN [SSCommon].[STUsers] us ON ep.[UserId] = us.[Id] INNER JOIN [SSCommon].[STElementKinds] ek ON op.[ElementKindId] = ek.[ElementKindId] " +
                "WHERE (op.[Shortcut] = @shortcut) AND (us.[LoginName] = @loginName)";

            // A null connection becomes a WireException, which the public overloads add to their
            // result.
            SqlConnection conn = FDALWires._PrepareIndependentConnection();
            if (conn == null)
            {
                throw new WireException("Nie można nawiązać połączenia bezpośredniego");
            }
            try
            {
                //sprawdzamy czy istnieje tabela konfiguracji
                FDALWires._ExecScalar<Int64>(conn, "select coalesce(object_id('SSCommon.STTablesConfig'), 0)");

                //uzytkownik istnieje?
                DataTable users = new DataTable();
                // A null login is sent as an empty string, and the mode is sent as the enum's
                // integer value to match the Authentication column.
                using (SqlCommand cmd = _CreateCommand(conn, sql,
                    new SqlParameter("@loginName", (object)loginName ?? string.Empty),
                    new SqlParameter("@mode", SqlDbType.Int) { Value = (int) mode }))
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(users);
                }
                // No matching row means an unknown login. The method returns with both outputs
                // false and skips the permission query.
                if (users.Rows.Count == 0)
                {
                    userCorrect = false;
                    return;
                }

                // Only standard logon checks a password. For integrated logon, the existence of
                // the row is enough to count the user as verified.
                if (mode == UAM.UsingStandardLogon)
                {
                    //wstepnie wypelniamy identyfikator i szczegoly
                    DataRow userRow = users.Rows[0];

                    Dictionary<string, object> userDetails;
                    // The config data is decoded with the current routine first. If that fails,
                    // the older routine is tried, and its result is passed to Verify.
                    if (!FConfig.UnPrepareConfigurationData(
                        Convert.ToInt32(userRow["id"]),
                        new Guid(Convert.ToString(userRow["guid"])),
                        Convert.ToString(userRow["login"]),
                        userRow["cd"] as Byte[], out userDetails).Success)
                        EVRIVIKUtility.Verify(FConfig.UnPrepareConfigurationDataOld(
                            Convert.ToInt32(userRow["id"]),
                            new Guid(Convert.ToString(userRow["guid"])),
                            Convert.ToString(userRow["login"]),
                            userRow["cd"] as Byte[], out userDetails));

                    // The decoded details must hold this entry as a byte array. If it is missing
                    // or holds something else, the account counts as damaged and a WireException
                    // is thrown.
                    if (!userDetails.ContainsKey("UPK_{5F6145CD-D4A0-4601-95AC-0A09EF4DD49B}"))
                        throw new WireException("Uszkodzenie konta użytkownika (1)");
                    Byte[] key = userDetails["UPK_{5F6145CD-D4A0-4601-95AC-0A09EF4DD49B}"] as Byte[];
                    if (key == null)
                        throw new WireException("Uszkodzenie konta użytkownika (2)");

                    // The stored pwd column is wrapped together with the user's key and the
                    // RijndaelManaged type, and then compared with the supplied password.
                    CUserPassword pwa = new CUserPassword(Convert.ToString(userRow["pwd"]), true, EVRIVIKDateTime.Now, typeof(RijndaelManaged), key);

                    // A mismatch returns with userCorrect false and skips the permission query.
                    if (!pwa.CompareWith(password))
                    {
                        userCorrect = false;
                        return;
                    }
                }

                //ok uzytkownik zweryfikowany
                userCorrect = true;

                bool okok;
                using (SqlCommand cmd = _CreateCommand(conn, sqlconverterExists,
                    new SqlParameter("@shortcut", (object)operationShortcut ?? string.Empty),
                    new SqlParameter("@loginName", (object)loginName ?? string.Empty)))
                {
                    // The scalar count is converted to int, and any value above zero allows the
                    // operation.
                    okok = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
                conversionAllowed = okok;
            }
            finally
            {
                // Runs on every exit path, whether the method returns early or throws.
                if(conn != null) conn.Close(); conn = null;
            }
        }
    }
}
