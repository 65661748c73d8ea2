/*
 * Manages user accounts in the user store: one-time module setup, install and upgrade steps,
 * creating and importing users, checking login state and deleting users. Initialize registers the
 * CUser type with FCriteria and subscribes to GUID rewrites, and the public entry points call it
 * before touching data. New users go through _AddUser(IUser), which fills a typed UsersRow, saves
 * it inside a TransScope, encrypts the configuration dictionary with the row's Id, Guid and login,
 * sets the password and then syncs columns. Configuration blobs depend on those three values, so a
 * GUID rewrite or a format upgrade means decrypting and encrypting them again.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using DSUsers = Lorvomex.Common.Users.DSUsers;
using Res = Lorvomex.Common.Users.FUsersResource;

namespace Lorvomex.Common.Users
{
  /// <summary>
  /// Klasa statyczna zawierająca metody wywoływane zdalnie oraz pola i metody wewnetrzne.
  /// </summary>
  public static partial class FUsers
  {


    #region STATIC CONSTRUCT


    /// <summary>
    /// Converts one row's configuration blob from the legacy Rijndael layout to the format written
    /// by FConfig.PrepareConfigurationData. Only the in-memory row changes and nothing is saved
    /// here. A blob that cannot be read is only a warning for a disabled user, which leaves the row
    /// unchanged. For an enabled user it is an error, so damaged data on active accounts is
    /// reported.
    /// </summary>
    static IResult TryRecryptUserConfiguration(DSUsers.UsersRow row)
    {
      var result = new CResult("TryRecryptUserConfiguration");

      Dictionary<string, object> configData;
      // The legacy reader is keyed by Id, Guid and login, so any of these must still match the
      // values used when the blob was written.
      var resRead = FConfig.UnPrepareLegacyRijndaelConfigurationData(row.Id, row.Guid, row.LoginName, row.ConfigData, out configData);
      if (resRead.Error)
      {
        if (row.Disabled)
        {
          result.Add(new EVRIVIKWarning(EVRIVIKUtility.FormatString(FUsersResource.UserConfigurationDamaged, row.LoginName)));
        }
        else
        {
          result.AddAndVerify(resRead);
        }
        return result;
      }

      byte[] configDataOut;
      // The encrypted output is written back only after the re-encoding call. CheckAndVerify
      // records any failure in result.
      result.CheckAndVerify(FConfig.PrepareConfigurationData(row.Id, row.Guid, row.LoginName, out configDataOut, configData));

      row.ConfigData = configDataOut;

      return result;
    }

    public static void StaticConstruct()
    {
    }


    #endregion

    #region Users support


    #region Initialize - Deinitialize


    /// <summary>
    /// Twory środowisko: klucze, generuje klucze i formatki
    /// </summary>
    public static IResult Initialize(IPasswordPolicy initialPasswordPolicy)
    {
      CResult result = CResult.New("Initialize");

      // Monitor locks are re-entrant on one thread, so the lock alone does not stop a nested
      // Initialize call made during setup. The Initializying flag is what makes such a call return
      // at once.
      lock (SessionData.Initialized)
      {
        if (SessionData.Initialized || SessionData.Initializying) { return result; }

        try
        {
          SessionData.Initializying = true;

          // The injected policy replaces the stored one only when FConfig initialised without
          // errors and a policy was given. A null argument keeps the existing policy.
          result.Check(FConfig.Initialize());

          if (result.Success && initialPasswordPolicy != null)
          {
            passwordPolicy = initialPasswordPolicy;
          }
          // Lets FCriteria build conditions for CUser and find similar users by object or by id
          // through the delegates below.
          result.Check(FCriteria.RegisterObject("Użytkownik", typeof(CUser),
                   new FCriteria.CriterionConditionFieldsDelegate(GetCriterionConditionFields),
                   new FCriteria.SimilarObjectsEventHandler(GetSimilarObjects),
                   new FCriteria.SimilarObjectsIdEventHandler(GetSimilarObjectsId)));

          // Registers the users table, a reader and a single-user loader so FCriteria can
          // reconcile GUIDs of CUser objects. When it rewrites a GUID it raises GuidsRewriteEvent,
          // which is handled below.
          result.Check(FCriteria.RegisterObjectForGuidAgreement(1, "Użytkownik",
                   typeof(CUser),
                   null,
                   typeof(DSUsers.UsersDataTable),
                   null,
                   new FCriteria.ObjectDataReaderDelegate(_GetUsersReader),
                   new FCriteria.GetObjectDelegate(_GetUser)));
          FCriteria.GuidsRewriteEvent += new FCriteria.GuidsRewriteDelegate(
          FCriteria_GuidsRewriteEvent);
          // Set only when every registration ran without throwing. An exception leaves the module
          // uninitialised, so the next call tries again.
          SessionData.Initialized.State = true;
        }
        catch (Exception exc)
        {
          result.Add(exc);
        }
        finally
        {
          // Cleared in finally so a failed attempt does not block every later Initialize call.
          SessionData.Initializying = false;
        }

      }

      return result;
    }

    /// <summary>
    /// Obsluga przepisywania guidow
    /// </summary>
    /// <param name="objectType"></param>
    /// <param name="newGuid"></param>
    /// <param name="oldGuid"></param>
    /// <returns></returns>
    static IResult FCriteria_GuidsRewriteEvent(Type objectType, Guid newGuid, Guid oldGuid)
    {
      // Runs after a user's GUID has changed. The configuration blob is keyed by the GUID, so it
      // must be re-encrypted under the new value. Other object types pass through with an empty
      // result.
      CResult rm = new CResult("FCriteria_GuidsRewriteEvent");
      if (objectType == typeof(CUser))
      {
        DSUsers.UsersRow dr;
        // The row is loaded by the new GUID, which means the rewrite has already reached the Users
        // table.
        rm.Check(_GetUser(new CIdentifier(newGuid), out dr));
        // A null PwdLastChange becomes the current time, a null UserType becomes an empty string
        // and a null Hidden becomes false.
        CUser user = new CUser(new CIdentifier(dr.Id, dr.Guid), dr.LoginName, dr.Description,
                                  dr.Disabled, (UserAuthenticationMode)dr.Authentication, dr.ActiveFrom, dr.ActiveTo, dr.LoginPwd,
                                  dr.IsNull("PwdLastChange") ? EVRIVIKDateTime.Now : dr.PwdLastChange,
                                  null, dr.IsUserTypeNull() ? string.Empty : dr.UserType, !dr.IsNull("Hidden") && dr.Hidden);
        user.Password = dr.LoginPwd;
        // ConfigData stored under OLD GUID
        Dictionary<string, object> oldConfigData = null;
        if (!dr.IsConfigDataNull())
        {
          // Try old Guid first
          var rcdOld = FConfig.UnPrepareConfigurationData(dr.Id, oldGuid, dr.LoginName, dr.ConfigData, out oldConfigData);
          if (rcdOld.Error)
          {
            // Then try new Guid (data may already use it)
            var rcdNew = FConfig.UnPrepareConfigurationData(dr.Id, dr.Guid, dr.LoginName, dr.ConfigData, out oldConfigData);
            // If the blob already decrypts with the new GUID, the data is current and the handler
            // returns without writing anything.
            if (rcdNew.Success)
            {
              return rm;
            }
          }
        }

        // If the row has no blob, or no dictionary came back, an empty configuration is stored.
        if (oldConfigData == null)
        {
          user.ConfigurationData = new Dictionary<string, object>();
        }
        else
        {
          user.ConfigurationData = oldConfigData;
        }

        Dictionary<string, object> paramValues = new Dictionary<string, object>();
        paramValues.Add(GUID_KEY, user.Id.GuidId);

        // Only GUID_KEY is passed, so SyncColumns gets the identity and writes the configuration
        // again under the new key.
        rm.Check(SyncColumns(user, paramValues));
      }

      return rm;
    }

    /// <summary>
    /// Inicjalizuje słownik (z bazy).
    /// </summary>
    public static IResult Initialize()
    {
      return Initialize(null);
    }

    /// <summary>
    /// Wyciąga warownki inicjalizacyjne, usuwa zarejesrtowane wszystkie obiekty (w tym formatki).
    /// </summary>
    public static IResult Deinitialize()
    {
      CResult result = new CResult("Deinitialize");

      lock (SessionData.Initialized)
      {
        if (!SessionData.Initialized) { return result; }

        try
        {
          // Removing a delegate matches on target and method, so a new delegate instance still
          // unsubscribes the handler added in Initialize.
          FCriteria.GuidsRewriteEvent -= new FCriteria.GuidsRewriteDelegate(FCriteria_GuidsRewriteEvent);
          // Initialized.State goes back to false only while result is still free of errors, so a
          // later Initialize subscribes the handler again.
          if (result.Success)
          {
            SessionData.Initialized.State = false;
          }
        }
        catch (Exception exc)
        {
          result.Add(exc);
        }
      }

      return result;
    }

    #endregion

    #region Install - Upgrade

    /// <summary>
    /// Metoda wywoływana w trakcie instalowania pliku strukturalnego.
    /// </summary>
    /// <param name="installParams">Parametry instalacji.</param>
    static public IResult Install(IModuleInstallParams installParams)
    {
      CResult result = new CResult("Install");
      try
      {
        // A fresh installation only creates the services user. Exceptions are gathered into the
        // result instead of being thrown.
        result.Check(ServicesUser.AddServicesUser());
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }
    /// <summary>
    /// Metoda wywoływana w trakcie uaktualniania pliku strukturalnego.
    /// </summary>
    /// <param name="upgradeParams">Parametry uaktualnienia.</param>
    static public IResult Upgrade(IModuleUpgradeParams upgradeParams)
    {
      CResult result = new CResult("Upgrade");
      try
      {
        // Each step runs when this upgrade crosses its version. An upgrade from an old enough
        // version runs all three, in order, and each later step still runs if an earlier one
        // failed.
        if (upgradeParams.UpgradingModuleToVersion(new Version(14, 0)))
        {
          result.Check(_CorrectUserConfigurationBug63073());
        }

        if (upgradeParams.UpgradingModuleToVersion(new Version(15, 0)))
        {
          result.Check(Lorvomex.Common.Users.ServicesUser.AddServicesUser());
        }

        // Re-encrypts every user's stored configuration once the upgrade reaches
        // FConfig.SystemVersion_FirstAes_2025_2.
        if (upgradeParams.UpgradingModuleToVersion(Lorvomex.Common.Defs.FConfig.SystemVersion_FirstAes_2025_2))
        {
          result.Check(RecryptAllUsersConfigData());
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    #endregion

    #region Add


    /// <summary>
    /// A call with only the out argument binds to this overload, because C# prefers a candidate
    /// that needs no default values. The result is a standard-logon user.
    /// </summary>
    public static IResult NewUser(out IUser newUser)
    {
      return NewUser(out newUser, false);
    }

    /// <summary>
    /// Returns an unsaved CUser and writes nothing to the database. The integrated-logon flag only
    /// changes its Authentication mode.
    /// </summary>
    public static IResult NewUser(out IUser newUser, bool isIntegratedlogon = false)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resource.NewUSer);
      newUser = null;
      if (result.Error) { return result; }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          newUser = new CUser();
          if (isIntegratedlogon)
          {
            newUser.Authentication = UserAuthenticationMode.UsingIntegratedLogon;
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    /// <summary>
    /// Sets r to true when the user is new (empty Id) or when the stored user with that Id has the
    /// same login. Renaming an existing user's login is rejected with an error.
    /// </summary>
    public static IResult VerifyUser(IUser nuser, out bool r)
    {
      r = false;
      CResult result = EVRIVIKParamsValidator.Validate(Resource.VerifyUser,
        new CParamValidator(Resource.ParamIUser, nuser));

      if ((bool)result)
      {
        try
        {
          using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          {
            if (CIdentifier.IsNullOrEmpty(nuser.Id))
            {
              r = true;
            }
            else
            {
              IUser storedUser;
              result.Check(GetUser(nuser.Id, out storedUser));
              if ((bool)result && storedUser != null)
              {
                if (nuser.LoginName == storedUser.LoginName)
                {
                  r = true;
                }
                else
                {
                  result.Add(new UsersGeneralException(Resource.LoginIsNotChangeable));
                }
              }
              else
              {
                // When no stored user is found, two not-found errors are added, one naming the Id
                // and one naming the login.
                result.Add(new UsersUserNotFoundException(nuser.Id));
                result.Add(new UsersUserNotFoundException(nuser.LoginName));
              }
            }
          }
        }
        catch (Exception exc)
        {
          result.Add(exc);
        }
      }

      return result;
    }

    [Obsolete("Używaj metody IResult SaveUser(IUser user)")]
    [ObsoleteFrom("12.0.2.0")]
    public static IResult AddUser(DSUsers.UsersRow user)
    {
      CResult result = EVRIVIKParamsValidator.Validate("AddUser");
      // Only callers with the admin role get past this point. Validation and role errors both
      // return before anything is written.
      result.Check(FRoles.HasAdminRole());
      if (result.Error) { return result; }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // Passes an empty configuration dictionary, so the new user starts with no stored
          // settings.
          result.Check(_AddUser(user, new Dictionary<string, object>()));
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    /// <summary>
    /// Metoda dodaje użytkownika o podanych parametrach do bazy.
    /// </summary>
    /// <param name="configData"></param>
    static IResult _AddUser(DSUsers.UsersRow user, Dictionary<string, object> configData)
    {

      // Creates a user from a template row in two saves inside one TransScope. The first save
      // inserts the row and assigns its key. The second stores the configuration encrypted with
      // the final Id, Guid and login. The password is then set. transScope.Complete is reached
      // only when every step succeeds, and an early return skips it.
      CResult result = EVRIVIKParamsValidator.Validate(Res.ADD_USER,
        new CParamValidator("user", user));

      result.Check(Initialize());

      // Row validation problems are merged into result, and any of them stops the method before it
      // touches the database.
      result.Add(_ValidateUserRow(user));

      if (!result.Success) { return result; }

      IUser newUser = null;

      try
      {
        using (TransScope transScope = new TransScope())
        {
          DataTable ut = new DataTable();
          ut = new DSUsers.UsersDataTable();
          DSUsers.UsersRow dr = (DSUsers.UsersRow)ut.NewRow();
          // Copies every column of the caller's row. The password is then set to the value of an
          // empty CUserPassword, configuration to null and PwdLastChange to the earliest
          // database-compatible date, so the real password is applied only later through
          // ChangePasswordInternal.
          dr.ItemArray = user.ItemArray;
          dr.LoginPwd = (new CUserPassword(string.Empty)).Password;
          dr.SetConfigDataNull();
          dr.PwdLastChange = EVRIVIKDateTime.MakeDatabaseCompatible(EVRIVIKDateTime.MinValue);
          ut.Rows.Add(dr);
          result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", ut)));

          if (result.Error)
          {
            // A failed insert is checked for a unique-constraint violation on UC_Users_Login. If
            // one is found, an information message about a duplicate login is added next to the
            // error.
            Exception[] e2 = result.GetErrors(true,
                      new Type[] { typeof(DALSaveUQConstraintException) });

            foreach (DALSaveUQConstraintException e3 in e2)
            {
              if (e3.UQConstraintName == "UC_Users_Login")
              {
                result.AddInfo(Resource.USER_LOGIN_DUPLICATED);
                break;
              }
            }

            return result;
          }

          if (configData == null)
          {
            configData = new Dictionary<string, object>();
          }

          byte[] bytes;
          result.Add(PrepareUserConfigurationData(user.Id, user.Guid, user.LoginName, out bytes, configData));
          if (!result.Success) { return result; }
          user.ConfigData = bytes;

          // Encrypted again with dr's key values, which the first save has now set. The caller's
          // row gets its own blob from the call above.
          result.Add(PrepareUserConfigurationData(dr.Id, dr.Guid, dr.LoginName, out bytes, configData));
          if (!result.Success) { return result; }
          dr.ConfigData = bytes;

          result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", ut)));

          if (result.Success)
          {
            // The incoming row's LoginPwd is used as the password text, both to build the stored
            // password and to check it against the policy.
            CUserPassword pwd = new CUserPassword(user.LoginPwd);
            IPasswordPolicy pp;
            result.Add(GetPasswordPolicy(out pp));

            if (!result.Success) { return result; }

            // Only standard-logon users are checked against the password policy. Integrated-logon
            // users skip the check.
            if ((UserAuthenticationMode)user.Authentication == UserAuthenticationMode.UsingStandardLogon)
            {
              var checkingPwdResult = pp.Validate(new CUnEncrypedUserPassword(user.LoginPwd),
                  new CUser(dr));
              // Policy constraint violations do not block creation. They are moved out of the
              // check result into warnings under PWD_REQ_CHANGE, and login-abort errors are also
              // removed. Any error left still fails the call. If none is left, an info message
              // notes that the password must be changed.
              if (checkingPwdResult.HasErrors(true, typeof(PasswordPolicyConstraintException)))
              {
                Exception[] errors = null;
                errors = checkingPwdResult.GetErrors<PasswordPolicyConstraintException>(true);
                checkingPwdResult.RemoveError(errors);
                var warns = new List<EVRIVIKWarning>();
                foreach (var err in errors)
                {
                  warns.Add(new EVRIVIKWarning(err, err.Message));
                }
                result.Add(new CResult(Resource.PWD_REQ_CHANGE, warns));
                errors = checkingPwdResult.GetErrors<PasswordPolicyCausedLoginAbortException>(true);
                checkingPwdResult.RemoveError(errors);

                if (checkingPwdResult.Error)
                {
                  result.Add(checkingPwdResult);
                }
                else
                {
                  result.AddInfo(Resource.PWD_REQ_CHANGE);
                }
              }

              result.Add(checkingPwdResult);
              if (!result.Success) { return result; }
            }

            // Sets the password while a fresh CPasswordPolicy is in scope, because the configured
            // policy has already been checked above.
            using (new PasswordPolicyScope(new CPasswordPolicy()))
            {
              result.Add(ChangePasswordInternal(dr, pwd, null));
            }

            if (result.Success)
            {
              // Copies the saved values back into the caller's row, including the store-assigned
              // Id and the encoded password, between BeginEdit and EndEdit.
              user.BeginEdit();
              user.ActiveFrom = dr.ActiveFrom;
              user.ActiveTo = dr.ActiveTo;
              user.Authentication = dr.Authentication;
              user.ConfigData = dr.ConfigData;
              user.Description = dr.Description;
              user.Disabled = dr.Disabled;
              user.Guid = dr.Guid;
              user.Id = dr.Id;
              user.LoginName = dr.LoginName;
              user.LoginPwd = pwd.Password;
              user.PwdLastChange = dr.PwdLastChange;
              user.Hidden = dr.Hidden;
              user.EndEdit();

              // Passes the identity, login, activity window, disabled flag and authentication mode
              // to SyncColumns, which also returns the IUser reported to listeners.
              Dictionary<string, object> paramValues = new Dictionary<string, object>();
              paramValues.Add(ID_KEY, dr.Id);
              paramValues.Add(GUID_KEY, dr.Guid);
              paramValues.Add(LOGIN_KEY, dr.LoginName);
              paramValues.Add(ACTIVE_FROM_KEY, dr.ActiveFrom);
              paramValues.Add(ACTIVE_TO_KEY, dr.ActiveTo);
              paramValues.Add(DISABLED_KEY, dr.Disabled);
              paramValues.Add(AUTHENTICATION_KEY, (UserAuthenticationMode)dr.Authentication);
              result.Add(SyncColumns(new CIdentifier(dr.Id, dr.Guid), paramValues,
                                     out newUser));

              if (result.Success)
              {
                transScope.Complete();
              }
            }
          }
        }
        // Raised after the transaction scope is disposed and only when there is no error, so
        // listeners never hear about an insert that was rolled back. Warnings do not stop the
        // event.
        if (!result.Error)
        {
          InvokeUserChanged(new UserChangedEventArgs(null, newUser, DataChangeType.Add));
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    /// <summary>
    /// Doda nowego użytkownika do systemu.
    /// Nowy użytkownik jest podany jako obiekt biznesowy.
    /// </summary>
    /// <param name="user">User.</param>
    [Obsolete("Używaj metody IResult SaveUser(IUser user)")]
    [ObsoleteFrom("12.0.2.0")]
    public static IResult AddUser(IUser user)
    {
      return SaveUser(user);
    }

    /// <summary>
    /// Metoda dodaje użytkownika podanego jako obiekt biznesowy do bazy.
    /// </summary>
    static internal IResult _AddUser(IUser user)
    {
      // The user object must be non-null, its Password must be given and its LoginName must not be
      // empty.
      CResult result = EVRIVIKParamsValidator.Validate(Res.ADD_USER, new CParamValidator("user", user));

      result.Check(EVRIVIKParamsValidator.Validate(Res.ADD_USER,
            new CParamValidator("password", user.Password),
            new CParamValidator("username", user.LoginName, !string.IsNullOrEmpty(user.LoginName))));
      result.Check(Initialize());

      if (result.Error) { return result; }

      try
      {
        DSUsers.UsersRow newRow = new DSUsers.UsersDataTable().NewUsersRow();
        newRow.LoginName = user.LoginName;
        newRow.LoginPwd = user.Password;
        // An empty GUID gets a new random one. A GUID that is already set is kept, so callers can
        // choose the identity.
        newRow.Guid = user.Id.GuidId.Equals(Guid.Empty) ? Guid.NewGuid() : user.Id.GuidId;
        newRow.Description = user.Description;
        newRow.Authentication = (short)user.Authentication;
        newRow.Disabled = user.Disabled;
        newRow.ActiveFrom = user.ActiveFrom;
        newRow.ActiveTo = user.ActiveTo;
        if (string.IsNullOrEmpty(user.UserType))
        {
          newRow.SetUserTypeNull();
        }
        else
        {
          newRow.UserType = user.UserType;
        }
        newRow.Hidden = user.Hidden;
        newRow.SetConfigDataNull();

        // The row's password is the user's Password, which _AddUser validates against the policy
        // and then stores.
        result.Check(_AddUser(newRow, user.ConfigurationData));

        if (result.Success)
        {
          // The Id is set through the property binder, and the stored row is then read again so
          // the user object has the configuration and password-change date the store now holds.
          result.Add(EVRIVIKPropertyBinder.TrySetValue(user, "Id", new CIdentifier(newRow.Id, newRow.Guid)));

          newRow = null;
          result.Add(_GetUser(user.Id, out newRow));

          CUser addedUser = user as CUser;
          if (addedUser != null)
          {
            addedUser.GetConfigurationFromRow(newRow);
            addedUser.PasswordLastChanged = newRow.PwdLastChange;
          }
          else
          {
            // Only CUser can take values from a row. Any other IUser implementation keeps its old
            // state and the result gets a configuration warning.
            result.Add(new UsersConfigurationWarning());
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    /// <summary>
    /// Metoda importuje uzytkownika o podanych parametrach do bazy.
    /// </summary>
    static internal IResult _ImportUser(IUser user)
    {
      // Imports a user as given. The password and PasswordLastChanged are copied unchanged, there
      // is no policy check and no password reset, and the row is written in a single save, unlike
      // _AddUser.
      CResult result = EVRIVIKParamsValidator.Validate("Import obiektu użytkownika", new CParamValidator("user", user));

      result.Check(EVRIVIKParamsValidator.Validate("Import obiektu użytkownika",
            new CParamValidator("password", user.Password),
            new CParamValidator("username", user.LoginName, !string.IsNullOrEmpty(user.LoginName))));
      result.Check(Initialize());

      if (result.Error) { return result; }

      try
      {
        DSUsers.UsersDataTable table = new DSUsers.UsersDataTable();
        DSUsers.UsersRow dr = table.NewUsersRow();

        using (TransScope transScope = new TransScope())
        {
          dr.LoginName = user.LoginName;
          dr.LoginPwd = user.Password;
          dr.Guid = user.Id.GuidId.Equals(Guid.Empty) ? Guid.NewGuid() : user.Id.GuidId;
          dr.Description = user.Description;
          dr.Authentication = (short)user.Authentication;
          dr.Disabled = user.Disabled;
          dr.ActiveFrom = user.ActiveFrom;
          dr.ActiveTo = user.ActiveTo;
          if (string.IsNullOrEmpty(user.UserType))
          {
            dr.SetUserTypeNull();
          }
          else
          {
            dr.UserType = user.UserType;
          }
          dr.Hidden = user.Hidden;
          dr.PwdLastChange = user.PasswordLastChanged;

          byte[] bytes;
          // The configuration is encrypted before the insert, so it uses dr.Id as it stands on the
          // new row.
          result.Add(FConfig.PrepareConfigurationData(dr.Id, dr.Guid, dr.LoginName, out bytes, user.ConfigurationData));
          if (!result.Success) { return result; }
          dr.ConfigData = bytes;

          table.Rows.Add(dr);
          result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));

          if (result.Error)
          {
            // A failed insert goes through the same duplicate-login check as in _AddUser, and the
            // method returns before Complete.
            Exception[] e2 = result.GetErrors(true, new Type[] { typeof(DALSaveUQConstraintException) });

            foreach (DALSaveUQConstraintException e3 in e2)
            {
              if (e3.UQConstraintName == "UC_Users_Login")
              {
                result.AddInfo(Resource.USER_LOGIN_DUPLICATED);
                break;
              }
            }

            return result;
          }

          transScope.Complete();
        }

        if (!result.Error)
        {
          FUsers.InvokeUserChanged(new UserChangedEventArgs(null, user, DataChangeType.Add));
        }

        if (result.Success)
        {
          result.Add(EVRIVIKPropertyBinder.TrySetValue(user, "Id", new CIdentifier(dr.Id, dr.Guid)));

          dr = null;
          result.Add(_GetUser(user.Id, out dr));
          CUser userInfo = user as CUser;

          if (userInfo != null)
          {
            userInfo.GetConfigurationFromRow(dr);
            // Also sets the Id directly on the CUser from the row read back from the store.
            userInfo.Id = new CIdentifier(dr.Id, dr.Guid);
          }
          else
          {
            result.Add(new UsersConfigurationWarning());
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    [Obsolete("Używaj metody IResult SaveUser(IUser user)")]
    [ObsoleteFrom("12.0.2.0")]
    public static IResult AddUser(string loginName, string description, bool disabled,
      UserAuthenticationMode authMode,
      DateTime activeFrom, DateTime activeTo, string password,
      Dictionary<string, object> configurationData, out IUser user)
    {
      // Builds a CUser from the separate values and sends it down the IUser path, which ends in
      // SaveUser.
      user = new CUser(loginName, description, disabled, authMode,
                      activeFrom, activeTo, password, configurationData);
      return AddUser(user);
    }

    #endregion

    #region User opertaions (Is,Remove)


    /// <summary>
    /// Sprawdza czy użytkownik o podanym loginie jest zalogowany.
    /// </summary>
    /// /// <param name="logon">Parametr wyjściowy, 
    ///                     ma wartość true jeżeli użytkownik o login loginName jest zalogowany</param>
    static IResult _IsUserLoggedOn(IIdentifier userId, out bool logon)
    {
      // A user counts as logged on when a LoggedOnUsers row for that Id has a LogoutTime at or
      // after the current time. For example, a session whose logout time is ten minutes ahead
      // counts, and one that ended a minute ago does not.
      logon = false;
      var result = new CResult(FUsersResource.FUsers_IsUserLogon);

      var table = new DSUsers.LoggedOnUsersDataTable();
      result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.UserIdColumn,
                                                    SSOperationType.Equal,
                                                    userId.IntId),
                                        new CCondition(table.LogoutTimeColumn, SSOperationType.GreaterOrEqual,
                      EVRIVIKDateTime.Now))));

      if (!result.Success) { return result; }

      if (table.Rows.Count > 0)
      {
        logon = true;
      }
      return result;
    }

    /// <summary>
    /// Sprawdza czy użytkownik o podanym loginie jest zalogowany.
    /// </summary>
    /// <param name="loginName">Parametr użytkownik.</param>
    /// <param name="logon">Parametr wyjściowy, 
    ///                     ma wartość true jeżeli użytkownik o login loginName jest zalogowany</param>
    static IResult _IsUserLoggedOn(string loginName, out bool logon)
    {
      logon = false;
      var result = new CResult(FUsersResource.FUsers_IsUserLogon);

      IIdentifier userId;
      // An unknown login is not an error: the method returns a successful result with logon still
      // false.
      if (!(bool)result.Add(_GetUserId(loginName, false, out userId)) ||
        CIdentifier.IsNullOrEmpty(userId))
      {
        return result;
      }
      else
      {
        return result.Append(_IsUserLoggedOn(userId, out logon));
      }
    }

    /// <summary>
    /// Metoda wewnętrzna, usuwa użytkowników z tablicy.
    /// </summary>
    static IResult _RemoveUsers(DSUsers.UsersDataTable users)
    {
      var result = new CResult(FUsersResource.DELETE_USER);
      try
      {
        IList<IIdentifier> removed = new List<IIdentifier>();
        removed.Clear();

        // The Id and Guid are read before Delete, because ADO.NET does not allow reading the
        // current values of a row once it is marked deleted.
        foreach (Lorvomex.Common.Users.DSUsers.UsersRow ur in users.Rows)
        {
          IIdentifier id = new CIdentifier(ur.Id, ur.Guid);
          ur.Delete();
          removed.Add(id);
        }
        if (result.Success)
        {
          // All marked rows are sent in one save request. Listeners get the full list of removed
          // identifiers only when that save has no error.
          result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", users)));
          if (!result.Error)
          {
            InvokeUserChanged(new UserChangedEventArgs(removed, DataChangeType.Delete, null));
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    #endregion

    #region Tickets en masse

    [Obsolete("Użycie referencji zostało wyłączone")]
    [ObsoleteFrom("12.0.32.0")]
    public static IResult RemoveUserReference(IIdentifier userId)
    {
      List<string> ll = new List<string>();
      ll.Add(FApplication.InstanceId);
      return RemoveUserReferences(userId, ll);
    }

    [Obsolete("Użycie referencji zostało wyłączone")]
    [ObsoleteFrom("12.0.32.0")]
    public static IResult RemoveUserReferences(IIdentifier userId, ICollection<string> apps)
    {
      // Only validates that userId is given and that apps holds at least one entry, and returns
      // that validation result.
      return EVRIVIKParamsValidator.Validate(FUsersResource.RemoveUserReferences,
          new CParamValidator("userId", userId),
          new CParamValidator("apps", apps, apps != null && apps.Count > 0));
    }

    #endregion

    /// <summary>
    /// Metoda usuwa użytkownika o podanym loginie z bazy.
    /// </summary>
    /// <param name="loginName">Login usuwanego użytkownika.</param>
    public static IResult RemoveUser(string loginName)
    {
      // A null login returns at once with a NULL_PARAM result and nothing is read.
      if (loginName == null)
      {
        return new CResult(FUsersResource.NULL_PARAM);
      }

      CResult result = new CResult(EVRIVIKUtility.FormatString(FUsersResource.DELETE_USER, loginName));

      result.Check(Initialize());

      if (result.Error) { return result; }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DSUsers.UsersDataTable table = new DSUsers.UsersDataTable();

          IDALRequest request = DALMaker.MakeReadRequest(table,
                                                        new CCondition(table.LoginNameColumn,
                                                          SSOperationType.Equal, loginName));
          result.Add(DALFExec.ExecuteCmd(request));

          if (!result.Success) { return result; }

          // Finding no row is an error naming the login. Otherwise the first matching row gives
          // the identity used for the veto check.
          if (table.Rows.Count == 0)
          {
            result.Add(new UsersUserNotFoundException(loginName));
            return result;
          }

          // Registered handlers can cancel the Delete through CanChangeUser. A cancel or failure
          // returns before _RemoveUser runs.
          if (!result.Check(CanChangeUser(new CancelUserChangingEventArgs(new CIdentifier(table[0].Id, table[0].Guid), DataChangeType.Delete, false)))) { return result; }

          result.Check(_RemoveUser(loginName));
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    #endregion
  }
}
