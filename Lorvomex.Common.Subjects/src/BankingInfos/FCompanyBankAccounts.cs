/*
 * Manages the company's bank accounts, which are kept as elements of one dictionary whose extended
 * attributes hold the account number, bank name, SWIFT/BIC, electronic mode, currency and VAT
 * flag. State is kept per server session: an initialization flag, the dictionary, a short-lived
 * account cache and a cached access operation. Initialize runs when a firm logs on, and again at
 * the start of most public methods. It subscribes handlers that refuse deleting the dictionary or
 * its core attributes, validate account numbers and VAT accounts, and clear the cache when
 * elements change. Install and Upgrade create or extend the dictionary; the remaining methods
 * read, save and remove accounts and check the current user's permissions.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Users;
using System.Data;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Subjects.Company;

namespace Lorvomex.Common.Subjects.BankingInfos
{
  /// <summary>
  /// Obsługuje rachunki bankowe firmy
  /// </summary>
  public static class FCompanyBankAccounts
  {
    #region Dec

    /// <summary>
    /// Identifies the bank accounts dictionary. Event handlers compare element kinds and dictionary
    /// ids against it to skip other dictionaries.
    /// </summary>
    public static readonly Guid DictGuid = new Guid("{E1F2CF9F-5CC5-4253-90EC-CAD4EDBAE60C}");

    /// <summary>
    /// Attribute guids used when the dictionary is built or upgraded. The change handlers also
    /// match the account number, bank name and SWIFT/BIC attributes by these guids.
    /// </summary>
    public static readonly Guid AccountNoGuid = new Guid("{A2A2F66C-0F38-44a5-A8FB-EBBC86EA1F9B}");
    public static readonly Guid BankNameGuid = new Guid("{9484B26F-FAA8-424d-AC4A-0A83C12F4BE3}");
    public static readonly Guid SWIFT_BICGuid = new Guid("{85C39791-3888-498a-B5E5-2CCAC24D4616}");
    public static readonly Guid ElectronicGuid = new Guid("{CA872AC1-4CAB-49b3-B6CE-B68B6D444A19}");
    public static readonly Guid CurrencyGuid = new Guid("{1FA37691-6643-48CD-9127-D1E65081027E}");
    public static readonly Guid VatAccountGuid = new Guid("{0AC4EBC1-90AE-4943-BDDA-BA2F901FCCE7}");


    /// <summary>
    /// Used as both the name and the shortcut of the dictionary when InstallDictionary creates it,
    /// and in the messages for a missing dictionary.
    /// </summary>
    public const string DictName = "Rachunki bankowe firmy";
    public const string DictShortcut = "Rachunki bankowe firmy";

    #endregion

    /// <summary>
    /// Holds one session's state. Each server session gets its own instance, so initialization and
    /// the cache are never shared between sessions.
    /// </summary>
    private class CSessionData
    {
      /// <summary>
      /// Set only after Initialize has subscribed every handler. It also serves as the lock object
      /// for Initialize and Deinitialize.
      /// </summary>
      public BoolLock Initialized = new BoolLock(false);
      /// <summary>
      /// True only while Initialize runs. Re-entrant calls made during that time return at once
      /// instead of waiting on the lock.
      /// </summary>
      public BoolLock Initializying = new BoolLock(false);
      /// <summary>
      /// Set for the duration of Install and serves as its lock object.
      /// </summary>
      public BoolLock InternalCall = new BoolLock(false);
      public IDict Dict;
      /// <summary>
      /// Accounts loaded by GetCachedAccount. The list is emptied by element changes and by
      /// Deinitialize, and reloaded once it is older than 30 seconds.
      /// </summary>
      public IList<IAccount> AccountsRareUsedCache = new List<IAccount>();
      public DateTime AccountsRareUsedCacheTime = EVRIVIKDateTime.MinValue;

      /// <summary>
      /// Resolved lazily by _AdminRequired on first use, then reused for the rest of the session.
      /// </summary>
      public IOperation BankAccountsAccessOperation = null;
    }

    /// <summary>
    /// Looks up the session state under the class name. On the first access in a session it creates
    /// and stores a new instance, so the getter never returns null.
    /// </summary>
    private static CSessionData SessionData
    {
      get
      {
        string key = typeof(FCompanyBankAccounts).Name;
        CSessionData res = FCommonServer.CurrentSession.GetData<CSessionData>(key);
        if (res == null)
        {
          res = new CSessionData();
          FCommonServer.CurrentSession[key] = res;
        }
        return res;
      }
    }

    #region Public static - poza inicjalizacjami

    /// <summary>
    /// Numer rachunku bankowego
    /// </summary>
    public static string AccountNo => SubjectsResource.AccountNo;

    /// <summary>
    /// Type (SWIFT/BIC)
    /// </summary>
    public static string SWIFT_BIC => SubjectsResource.SWIFT_BIC;

    /// <summary>
    /// Nazwa banku
    /// </summary>
    public static string BankName => SubjectsResource.BankName;

    /// <summary>
    /// Tryb elektroniczny.
    /// </summary>
    public static string Electronic => SubjectsResource.Electronic;

    /// <summary>
    /// Waluta
    /// </summary>
    public static string Currency => SubjectsResource.Currency;

    /// <summary>
    /// Rachunek VAT
    /// </summary>
    public static string VatAccount => SubjectsResource.VatAccount;

    /// <summary>
    /// Empty body. Calling it forces the static constructor below to run, which subscribes to
    /// session opening.
    /// </summary>
    public static void StaticConstruct()
    {
    }

    #endregion

    /// <summary>
    /// Guid of the permission operation that guards access to bank accounts. It is registered at
    /// initialization, installed as an operation and granted to the creator of each new account.
    /// </summary>
    public static readonly Guid BankAccountsAccessOperationGuid = new Guid ("{5F2DA8DB-0DFE-4b88-94B0-ABC9C51332C2}");

    static FCompanyBankAccounts ()
    {
      // Runs once per application domain. Every session that opens afterwards adds a firm logon
      // handler, and that handler initializes the session.
      FCommonServer.SessionOpened += FCommonServer_SessionOpened;
    }

    private static void FCommonServer_SessionOpened (object sender, SessionArgs e)
    {
      // A handler is added on each SessionOpened event, so initialization is triggered from firm
      // logon rather than from session opening.
      FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
    }

    private static IResult FApplication_FirmLoggedOn (object sender, EventArgs args)
    {
      return new CResult (Initialize ());
    }

    #region Initialize: Deinitialize: SessionData

    /// <summary>
    /// Initializes the current session at most once. The state is checked again under the lock, so
    /// concurrent callers in a session do only one registration. After that, every call returns the
    /// validation result unchanged.
    /// </summary>
    public static IResult Initialize ()
    {
      CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.Initialize);

      // A call made while initialization is in progress, for example from a handler fired by the
      // steps below, returns without blocking and without initializing.
      if (res.Error || SessionData.Initializying)
        return res;
      try
      {
        lock (SessionData.Initialized)
        {
          if (SessionData.Initialized)
            return res;

          SessionData.Initializying.State = true;

          // The permission relations for the access operation must be registered before the
          // dictionary is read and the handlers are subscribed.
          res.CheckAndVerify(FEKOperations.Initialize());

          res.CheckAndVerify(
            FEKOperations.RegisterPermissionRelations(new Guid[] { FCompanyBankAccounts.BankAccountsAccessOperationGuid })
          );

          IDict accDict;
          res.CheckAndVerify(FDicts.GetDict(new CIdentifier(FCompanyBankAccounts.DictGuid), out accDict));
          SessionData.Dict = accDict;

          // The handlers are attached only here and detached only in Deinitialize, so the
          // Initialized flag guards against subscribing them twice.
          FDicts.DictionaryChanging += FDicts_DictionaryChanging;
          FElements.AttributeChanging += FElements_AttributeChanging;
          FElements.ElementChanged += FElements_ElementChanged;
          FElements.ElementChanging += FElements_ElementChanging;

          FPermissions.AdminRequired += _AdminRequired;

          SessionData.Initialized.State = true;
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      finally
      {
        // If any step ended by exception before the flag was set, the registration of the
        // permission relation is undone. The Initializying flag is reset in every case.
        if (SessionData.Initialized.State == false)
          FEKOperations.UnregisterPermissionRelations(new Guid[] { FCompanyBankAccounts.BankAccountsAccessOperationGuid });
        SessionData.Initializying.State = false;
      }

      return res;
    }

    /// <summary>
    /// Returns a rejection message, or an empty string when the VAT rules are met. isvat becomes
    /// true only when the VAT attribute value parses as the boolean true. For example, VatAccount
    /// "True" with a currency other than FBankingInfos.PlnShorcut yields
    /// VatAccountAvailableCurrencyMessage while still setting isvat.
    /// </summary>
    private static string _ValidateVatAttibutes (IExAttribute[] attributes, out bool isvat)
    {
      isvat = false;

      if (attributes == null || attributes.Length == 0)
        return string.Empty;

      // Attributes are matched by their localized display names, not by guid.
      IExAttribute attribVatAccount = attributes.FirstOrDefault (a => a.Name.Equals (VatAccount));

      if (attribVatAccount == null || attribVatAccount.Value == null)
        return string.Empty;

      if (attribVatAccount.Value == null || !bool.TryParse (attribVatAccount.Value.ToString (), out isvat) || !isvat)
        return string.Empty;

      IExAttribute attribCurrency = attributes.FirstOrDefault (a => a.Name.Equals (Currency));

      // The currency comparison ignores case. A missing currency attribute, or one with a null
      // value, is accepted.
      if (attribCurrency != null && attribCurrency.Value != null && String.Compare (attribCurrency.Value.ToString (), FBankingInfos.PlnShorcut, true) != 0)
        return VatAccountAvailableCurrencyMessage;

      return String.Empty;
    }

    /// <summary>
    /// Runs before an element of the bank accounts dictionary is added or modified. Deletions,
    /// elements without a kind or id, and elements without extended attributes are skipped. It
    /// rejects VAT accounts in other currencies. It also rejects marking the company's default
    /// account as a VAT account.
    /// </summary>
    private static void FElements_ElementChanging (object sender, CancelElementChangingEventArgs args)
    {
      if (CIdentifier.IsNullOrEmpty (args.Element.ElementKind) ||
          CIdentifier.IsNullOrEmpty (args.Element.Id) ||
          args.Element.ExtendedAttributes == null ||
          args.Element.ElementKind.GuidId != FCompanyBankAccounts.DictGuid ||
          args.ChangeType == DataChangeType.Delete)
      {
        return;
      }

      bool isvat = false;

      string cancelReasonMsg = _ValidateVatAttibutes (args.Element.ExtendedAttributes, out isvat);

      if (string.IsNullOrEmpty (cancelReasonMsg) == false)
        args.CancelEvent (cancelReasonMsg);

      // The default-account check runs only when the VAT flag is set, even if the currency check
      // has already cancelled the event.
      if (isvat)
      {
        bool isElementUsedAsDefaultCompanyAccount = false;

        EVRIVIKUtility.Verify(FCompany.IsElementUsedAsDefaultCompanyDataAccount(args.Element.Id, out isElementUsedAsDefaultCompanyAccount));

        if (isElementUsedAsDefaultCompanyAccount)
          args.CancelEvent (String.Format ("Rachunek jest wybrany w danych firmy jako domyślny i nie może być rachunkiem VAT."));
      }
    }

    /// <summary>
    /// Empties the account cache after any element of this dictionary changes, so that the next
    /// GetCachedAccount reloads it. When the cache is already empty, no lock is taken.
    /// </summary>
    private static IResult FElements_ElementChanged (object sender, ElementChangedEventArgs args)
    {
      CResult res = new CResult("FElements_ElementChanged");

      if (CIdentifier.IsNullOrEmpty(args.ElementKindId) ||
           args.ElementKindId.GuidId != FCompanyBankAccounts.DictGuid ||
           SessionData.AccountsRareUsedCache.Count == 0)
        return res;

      lock (SessionData)
      {
        SessionData.AccountsRareUsedCache.Clear();
      }

      return res;
    }

    /// <summary>
    /// Runs before extended attributes of a bank account element change. A deletion is refused for
    /// any core attribute. For other changes it checks the VAT rules, requires the account number,
    /// rejects duplicates and validates the number as NRB. When the number is valid it stores the
    /// number undecorated, and it warns when a number used in company data is being changed.
    /// </summary>
    private static void FElements_AttributeChanging (object sender, CancelExAttributesChangingEventArgs e)
    {
      if (e.Attributes == null || CIdentifier.IsNullOrEmpty(e.ElementKindId) || e.ElementKindId.GuidId != FCompanyBankAccounts.DictGuid)
        return;

      if (e.ChangeType == DataChangeType.Delete)
      {
        foreach (IExAttribute attrib in e.Attributes)
        {
          if (attrib != null)
          {
            // An attribute counts as core when its guid or its localized name matches. Currency
            // and VAT are matched by name only.
            if (attrib.ExAttributeGuid != FCompanyBankAccounts.AccountNoGuid &&
                attrib.ExAttributeGuid != FCompanyBankAccounts.BankNameGuid &&
                attrib.ExAttributeGuid != FCompanyBankAccounts.SWIFT_BICGuid &&
                !attrib.Name.Equals (SubjectsResource.AccountNo) &&
                !attrib.Name.Equals (SubjectsResource.SWIFT_BIC) &&
                !attrib.Name.Equals (SubjectsResource.BankName) &&
                !attrib.Name.Equals(Currency) &&
                !attrib.Name.Equals(VatAccount)
              )
            {
              continue;
            }

            // The change is cancelled on the first protected attribute found, but the loop still
            // goes on over the remaining attributes.
            e.CancelChange("Atrybut nie może być usunięty.");
          }
        }

        return;
      }

      IExAttribute newVal = null;
      IExAttribute oldVal = null;

      bool isvat = false;

      string cancelReasonMsg = _ValidateVatAttibutes (e.Attributes.ToArray (), out isvat);

      if (string.IsNullOrEmpty (cancelReasonMsg) == false)
        e.CancelChange (cancelReasonMsg);
        

      // Only the first attribute identified as the account number is validated. If none is being
      // changed, the remaining checks are skipped.
      foreach (IExAttribute attrib in e.Attributes)
      {
        if (attrib != null && (attrib.ExAttributeGuid == FCompanyBankAccounts.AccountNoGuid || attrib.Name.Equals (SubjectsResource.AccountNo)))
        {
          newVal = attrib;
          break;
        }
      }

      if (newVal == null)
        return;

      if (string.IsNullOrEmpty(newVal.Value as string))
      {
        e.CancelChange("Wartość elementu {0} jest obowiązkowa.", newVal.Name);
        return;
      }

      // Undecorated numbers are used for comparison, so two numbers that differ only in decoration
      // count as duplicates.
      string accountNo = FBankingInfos.UndecorateAccountNo(newVal.Value as string);

      DREnumerable<CElement> elements = null;

      // Reads every element of the kind, the element being changed included. An attribute whose
      // guid equals the new value's is taken as the old value, and every other account-number
      // attribute is compared with the new number.
      EVRIVIKUtility.Verify(FElements.GetElements(e.ElementKindId, true, out elements));

      using (elements)
        foreach (CElement element in elements)
        {
          foreach (IExAttribute attrOld in element.ExtendedAttributes)
          {
            if (attrOld.ExAttributeGuid == newVal.ExAttributeGuid)
              oldVal = attrOld;
            else
              if (attrOld.Name == AccountNo)
              {
                string newAccountNo = FBankingInfos.UndecorateAccountNo(attrOld.Value as string);

                if (String.Equals(accountNo, newAccountNo))
                {
                  e.CancelChange(String.Format("Nie można dodać dwóch identycznych numerów rachunków - {0}", (newVal.Value).ToString()));
                  return;
                }
              }
          }
        }

      // NRB validation failures become warnings, not errors. An account number that fails the
      // format check can therefore still be saved, with the warning attached to the change.
      CResult result = FBankingInfos.ValidateAccountIsNRB(accountNo) as CResult;

      if (result.HasErrors(true, typeof(BankAccountValidationException)))
      {
        result.ConvertExceptionToWarning(typeof(BankAccountValidationException), typeof(BankAccountValidationWarning));
      }

      e.Warnings.Check(result);

      // The value is replaced with the undecorated form only when no validation warning of that
      // type was collected. A number that fails validation keeps the form the user entered.
      if (e.Warnings.HasWarnings(true, typeof(BankAccountValidationException)) == false)
      {
        newVal.Value = accountNo;
      }

      // The company-data check needs the previous value. It runs only for modifications that
      // actually change the number.
      if (oldVal == null)
        return;

      if (e.ChangeType == DataChangeType.Modify &&
          !((oldVal.Value).Equals (newVal.Value)))
      {
        if (_IsUsedInCompanyData(newVal))
        {
          e.Warnings.Add(new BankAccountValidationException("Próbujesz zmienić numer konta, który jest używany w danych firmy.", "AccountNo"));
        }
      }
    }

    /// <summary>
    /// Finds the element that owns the attribute by reading the element-attribute rows whose guid
    /// matches the attribute's guid. The first row's element is then passed to the company module.
    /// Returns false when no row matches.
    /// </summary>
    private static bool _IsUsedInCompanyData (IExAttribute atr)
    {
      DSSubjects.ElementExAttributesDataTable elemExAttr = new DSSubjects.ElementExAttributesDataTable();

      EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(elemExAttr, new CCondition(elemExAttr.GuidColumn, atr.ExAttributeGuid))));

      if (elemExAttr == null || elemExAttr.Rows.Count == 0)
        return false;

      bool isElementUsedAsCompanyAccount = false;

      EVRIVIKUtility.Verify(FCompany.IsElementUsedAsCompanyDataAccount( new CIdentifier(elemExAttr[0].ElementId, Guid.Empty), out isElementUsedAsCompanyAccount));

      return isElementUsedAsCompanyAccount;
    }

    /// <summary>
    /// A new dictionary is checked through NewDict and every other change through OldDict. Changes
    /// to other dictionaries are ignored.
    /// </summary>
    private static void FDicts_DictionaryChanging (object sender, CancelDictionaryChangingEventArgs e)
    {
      IDict dict = (e.ChangeType == DataChangeType.Add) ? e.NewDict : e.OldDict;
      if (dict == null || dict.Id.GuidId != FCompanyBankAccounts.DictGuid)
        return;

      switch (e.ChangeType)
      {
        case DataChangeType.Delete:
          e.CancelEvent(SubjectsResource.ErrorCannotDeleteDict);
          break;
        // A modification is accepted only when exactly three attributes carry the account number,
        // bank name or SWIFT/BIC guid. With one of them removed the count is 2, and with one
        // duplicated it is 4; both cancel the change.
        case DataChangeType.Modify:
          int count = 0;
          foreach (IExAttribute attr in dict.ExtendedAttributes)
          {
            if (attr.ExAttributeGuid == FCompanyBankAccounts.AccountNoGuid ||
               attr.ExAttributeGuid == FCompanyBankAccounts.BankNameGuid ||
               attr.ExAttributeGuid == FCompanyBankAccounts.SWIFT_BICGuid)
            {
              count++;
            }
          }
          if (count != 3)
          {
            e.CancelEvent(SubjectsResource.ErrorCannotDeleteExtAttr);
          }
          break;
      }
    }

    /// <summary>
    /// Reverses Initialize for the current session. It unregisters the permission relation,
    /// detaches all handlers and empties the cache. When the session is not initialized it does
    /// nothing beyond validation.
    /// </summary>
    public static IResult Deinitialize()
    {
      CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.Deinitialize);

      if (res.Error)
        return res;

      try
      {
        lock (SessionData.Initialized)
        {
          if (SessionData.Initialized == false)
            return res;

          // The dictionary is dropped before the handlers are removed. Public methods that call
          // Initialize afterwards reload it.
          SessionData.Dict = null;

          FEKOperations.UnregisterPermissionRelations (new Guid[] { FCompanyBankAccounts.BankAccountsAccessOperationGuid });

          FDicts.DictionaryChanging -= FDicts_DictionaryChanging;
          FElements.AttributeChanging -= FElements_AttributeChanging;
          FElements.ElementChanged -= FElements_ElementChanged;
          FElements.ElementChanging -= FElements_ElementChanging;

          FPermissions.AdminRequired -= _AdminRequired;

          if (res.Success)
            SessionData.Initialized.State = false;
        }

        // The cache is cleared outside the Initialized lock, under the cache's own lock, which
        // GetCachedAccount also takes.
        lock (SessionData.AccountsRareUsedCache)
        {
          SessionData.AccountsRareUsedCache.Clear();
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }

      return res;
    }

    #endregion

    #region Install: Upgrade

    /// <summary>
    /// Builds the dictionary with its six extended attributes and saves it. The dictionary is
    /// returned even when the save reports an error, so the caller's CheckAndVerify decides whether
    /// to go on.
    /// </summary>
    private static IResult InstallDictionary(out IDict dict)
    {
      dict = null;
      CResult result = new CResult("InstallDictionary");
      try
      {
        CDict accDict = new CDict (FCompanyBankAccounts.DictGuid, FCompanyBankAccounts.DictName, FCompanyBankAccounts.DictShortcut, "CMN");
        var list     = new List<CExAttribute>();
        list.Add(new CExAttribute(String.Empty, SubjectsResource.BankName, String.Empty, true, FCompanyBankAccounts.BankNameGuid));
        list.Add(new CExAttribute(String.Empty, SubjectsResource.AccountNo, String.Empty, true, FCompanyBankAccounts.AccountNoGuid));
        list.Add(new CExAttribute(String.Empty, SubjectsResource.SWIFT_BIC, String.Empty, true, FCompanyBankAccounts.SWIFT_BICGuid));
        // The electronic mode defaults to true except in one specific configured product line. The
        // same default is applied in Upgrade.
        list.Add(new CExAttribute(String.Empty, SubjectsResource.Electronic, (FConfig.ConfigurationProductLine != EConfigurationProductLine.S2000i), true, FCompanyBankAccounts.ElectronicGuid));
        list.Add(new CExAttribute(String.Empty, SubjectsResource.Currency, String.Empty, true, FCompanyBankAccounts.CurrencyGuid));
        list.Add(new CExAttribute(String.Empty, SubjectsResource.VatAccount, false, true, FCompanyBankAccounts.VatAccountGuid));
        accDict.ExtendedAttributes = list.ToArray();

        result.Check(FDicts.SaveDict(accDict));
        dict = accDict;
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Produces a collection with the single bank account access operation. Its shortcut is
    /// "doc_sec_" followed by the operation guid.
    /// </summary>
    private static IResult GetOperations(out ICollection<IOperation> operations)
    {
      operations = null;

      CResult result = new CResult("InstallOperations");

      try
      {
        operations = new List<IOperation>();

        COperation oper = new COperation();

        oper.Id = new CIdentifier (BankAccountsAccessOperationGuid);
        oper.Shortcut = String.Format ("doc_sec_{0}", BankAccountsAccessOperationGuid.ToString());
        oper.Name = FBankingInfosResource.BankAccountAccessOperationDescription;
        oper.Description = FBankingInfosResource.BankAccountAccessOperationDescription;

        operations.Add (oper);
      }
			catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Attaches the access operation to the element kind. A kind that is not yet secured is secured
    /// with the all-data set and this operation. A kind that is already secured only gets the
    /// operation added.
    /// </summary>
    internal static IResult InstallOperations (IElementKind ek)
    {
      CResult result = new CResult("InstallOperations");

      try
      {
        ICollection<IOperation> operations;
    
        result.CheckAndVerify(FCompanyBankAccounts.GetOperations(out operations));

        bool secured = false;

        // The result of the secured check is added rather than verified, so the branch below still
        // runs when the check reports an error, with secured left false.
        result.Add(FPermissions.IsElementKindAlreadySecured(ek.Id, out secured));

        if (secured == false)
        {
          result.Add(FPermissions.SecureElementKind(ek.Id, FEssets.AllDataSetName,
                                                    "", operations));
        }
        else
        {
          result.Add(FEKOperations.AddOperation(operations, ek.Id));
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Creates the dictionary and its access operation. This happens only when the target database
    /// version is at least the first common database version, and other targets do nothing.
    /// </summary>
    public static IResult Install(IModuleInstallParams installParams)
    {
      CResult result = new CResult("Install");
      try
      {
        if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
        {
          lock (SessionData.InternalCall)
          {
            SessionData.InternalCall.State = true;

            try
            {
              IDict accDict;
              result.CheckAndVerify(InstallDictionary(out accDict));

              // Requires the dictionary from the previous step, since the operation is attached to
              // it as an element kind.
              result.CheckAndVerify(InstallOperations(accDict));
            }
            finally
            {
              SessionData.InternalCall.State = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Applies schema steps in version order. Each step runs only when the module is upgraded to or
    /// past its version. Every step reloads the dictionary and stops the upgrade with an error if
    /// the dictionary is missing.
    /// </summary>
    public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
    {
      CResult result = new CResult("Upgrade");
      try
      {
        if (upgradeParams.UpgradingModuleToVersion(new Version(13, 10)))
        {
          IDict dict;
          result.CheckAndVerify(FDicts.GetDict(new CIdentifier(FCompanyBankAccounts.DictGuid), out dict));
          if (dict == null)
          {
            result.Add(new BankingInfosException("Słownik '{0}' nie został zainstalowany.", FCompanyBankAccounts.DictName));
            return result;
          }
          dict.AddExtendedAttribute(String.Empty, FCompanyBankAccounts.Electronic, (FConfig.ConfigurationProductLine != EConfigurationProductLine.S2000i), true, FCompanyBankAccounts.ElectronicGuid, false);
          result.Check(FDicts.SaveDict(dict));
          // Existing elements are first collected into a list. They are then saved one by one,
          // each getting the new electronic attribute with the dictionary's default value.
          DREnumerable<CElement> elements = null;
          List<CElement> items = new List<CElement>();
          if (result.Check(FElements.GetElements(new CIdentifier(dict.Id.GuidId), true, out elements)).Success == false)
            return result;
          if (elements != null)
          {
            using (elements)
              foreach (CElement element in elements)
              {
                items.Add(element);
              }
          }
          if (dict.ExtendedAttributes != null)
          {
            IExAttribute attr = null;
            foreach (IExAttribute a in dict.ExtendedAttributes)
            {
              if (a.ExAttributeGuid == ElectronicGuid)
              {
                attr = a;
                break;
              }
            }
            if (attr != null)
            {
              foreach (CElement element in items)
              {
                element.AddExtendedAttribute(attr.Name, attr.Title, attr.Value, attr.AccessFlag);
                result.Check(FElements.SaveElement(element));
              }
            }
          }
        }
        // Unlike the electronic step, the currency and VAT steps add the attribute only to the
        // dictionary and leave existing elements untouched.
        if (upgradeParams.UpgradingModuleToVersion(new Version(17, 10)))
        {
          IDict dict;
          result.CheckAndVerify(FDicts.GetDict(new CIdentifier(FCompanyBankAccounts.DictGuid), out dict));
          if (dict == null)
          {
            result.Add(new BankingInfosException("Słownik '{0}' nie został zainstalowany.", FCompanyBankAccounts.DictName));
            return result;
          }
          dict.AddExtendedAttribute(String.Empty, FCompanyBankAccounts.Currency, String.Empty, true, FCompanyBankAccounts.CurrencyGuid, false);
          result.Check(FDicts.SaveDict(dict));
        }

        if (upgradeParams.UpgradingModuleToVersion(new Version(19, 1)))
        {
          IDict dict;
          result.CheckAndVerify(FDicts.GetDict(new CIdentifier(FCompanyBankAccounts.DictGuid), out dict));
          if (dict == null)
          {
            result.Add(new BankingInfosException("Słownik '{0}' nie został zainstalowany.", FCompanyBankAccounts.DictName));
            return result;
          }
          dict.AddExtendedAttribute(String.Empty, FCompanyBankAccounts.VatAccount, false, true, FCompanyBankAccounts.VatAccountGuid, false);
          result.Check(FDicts.SaveDict(dict));
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    #endregion

    #region CRUD Actions (CReate, Read, Update, Delete / Insert, Get, Modify, Remove, 

    /// <summary>
    /// Loads the element by id and wraps it in an account whose account id is empty. The stored
    /// number is undecorated. account stays null when the element is not found or loading fails.
    /// </summary>
    public static IResult GetAccountByElementId(IIdentifier elementId, out IAccount account)
    {
      CResult result = new CResult("GetAccount");
      account = null;
      if (result.Check(FCompanyBankAccounts.Initialize()).Error)
        return result;

      try
      {
        IElement element = null;

        result.Accept(FElements.GetElement(elementId, out element));

        if (result.Success && element != null)
        {
          account = new CAccount(CIdentifier.Empty, element);
          account.AccountNo = FBankingInfos.UndecorateAccountNo(account.AccountNo);
        }
      }
      catch (Exception ex)
      {
        result.Add (ex);
      }

      return result;
    }

    [Obsolete("Ta metoda jest myląca, proszę używać GetAccountByElementId")]
    [ObsoleteFrom ("12.0.1.5")]
    public static IResult GetAccount (IIdentifier id, out IAccount account)
    {
      return GetAccountByElementId (id, out account);
    }

    /// <summary>
    /// Also returned by _ValidateVatAttibutes, so the save path and the change handlers give the
    /// same message.
    /// </summary>
    public static string VatAccountAvailableCurrencyMessage => $"Rachunek VAT może być zapisany tylko z walutą {FBankingInfos.PlnShorcut}!";

    /// <summary>
    /// Refuses a VAT account in any currency other than FBankingInfos.PlnShorcut, ignoring case; an
    /// empty currency is allowed. It then saves the element and account data in one transaction
    /// scope. A newly created element is also granted to the current user through the access
    /// operation.
    /// </summary>
    public static IResult SaveAccount(IAccount account)
    {
      CResult result = EVRIVIKParamsValidator.Validate("SaveAccount", new CParamValidator ("account", account));

      if (result.Check (FCompanyBankAccounts.Initialize()).Error)
        return result;

      try
      {
        if (account.VatAccount && !string.IsNullOrEmpty(account.Currency) && String.Compare(account.Currency, FBankingInfos.PlnShorcut, true) != 0)
        {
          result.Add(new EVRIVIKValidationException(VatAccountAvailableCurrencyMessage));
          return result;
        }

        using (TransScope ts = new TransScope())
        {
          // An account with no element gets one built from its data. Attributes the account does
          // not provide are then taken from a new template element of the dictionary, matched by
          // name, so every dictionary attribute is present.
          if (account.Element == null)
          {
            account.Element = account.Account2Element();

            account.Element.ElementKind = SessionData.Dict.Id;

            IElement els;

            result.CheckAndVerify(FElements.NewElement(SessionData.Dict.Id, out els));

            List<IExAttribute> exattribs = new List<IExAttribute>(account.Element.ExtendedAttributes);

            foreach (var attrib in els.ExtendedAttributes)
            {
              if (!exattribs.Any(a => string.Equals (a.Name, attrib.Name)))
                  exattribs.Add(attrib);

            }

            account.Element.ExtendedAttributes = exattribs.ToArray();
          }

          // Existence is checked before saving, because after SaveElement a new element would
          // already exist and the access grant below would be skipped.
          bool exists = false;
          result.Check(FElements.ElementExists(account.Element.Id, out exists));

          if (result.Check(FElements.SaveElement(account.Element)).Success)
          {
            result.Check(FBankingInfos.ModifyAccount(account));
          }

          if (result.Error)
            return result;

          if (exists == false)
          {
            IIdentifier currentUserId;
            result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out currentUserId));
            if (result.Error)
              return result;

            result.Check(FPermissions.GrantAccessToElement(new IIdentifier[] { currentUserId}, new IIdentifier[] { account.Element.Id }, new IIdentifier[] { new CIdentifier (BankAccountsAccessOperationGuid) }));
          }

          // The scope is completed only when every step succeeded. Any error, and any early return
          // above, leaves it uncompleted.
          if (result.Success)
            ts.Complete();
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Runs when permissions are added. When the only change is a new row granting the bank account
    /// access operation to the current user, it sets the change's owner. This covers the grant that
    /// SaveAccount makes for new accounts.
    /// </summary>
    private static void _AdminRequired (object sender, CancelPermissionsChangingEventArgs args)
    {
      if (args.ChangeType != DataChangeType.Add)
        return;

      if (args.ChangesTable == null || args.ChangesTable.Count == 0)
        return;

      DSEffPermissions.EffPermDataTable perms = (DSEffPermissions.EffPermDataTable)(args.ChangesTable.GetChanges ());

      // Only a change set of exactly one row is considered; larger batches are left alone.
      if (perms == null || perms.Count != 1)
        return;

      if (perms[0].RowState == DataRowState.Deleted)
        return;


      if (SessionData.BankAccountsAccessOperation == null)
      {
        IOperation oper;

        EVRIVIKUtility.Verify(FEKOperations.GetOperation(new CIdentifier(BankAccountsAccessOperationGuid), out oper));

        // Without the operation registered, the handler returns and tries the lookup again on the
        // next call.
        if (oper == null)
        {
          return;
        }

        SessionData.BankAccountsAccessOperation = oper;
      }

      IIdentifier currentUserId;

      EVRIVIKUtility.Verify(FLoginService.GetCurrentUserIdWithoutLogon(out currentUserId));

      if (SessionData.BankAccountsAccessOperation != null &&
        CIdentifier.IsNullOrEmpty(currentUserId) == false &&
        perms[0].OperId == SessionData.BankAccountsAccessOperation.Id.IntId &&
        perms[0].UserId == currentUserId.IntId)
      {
        args.Owner = "{F28AFFCC-6AD7-43fe-B96C-AA8F91E5FE63}";
      }
    }

    /// <summary>
    /// Checks the VAT currency rule for all accounts before saving any of them, so one bad account
    /// blocks the whole batch. The accounts are then saved one at a time, each in its own
    /// transaction, and failures are gathered into the result.
    /// </summary>
    public static IResult SaveAccounts(IAccount[] account)
    {
      CResult result = EVRIVIKParamsValidator.Validate("SaveAccounts", new CParamValidator("account", account));
      if (result.Check(FCompanyBankAccounts.Initialize()).Error)
        return result;

      try
      {
        if (account.Any(a => a.VatAccount && !string.IsNullOrEmpty(a.Currency) && String.Compare(a.Currency, FBankingInfos.PlnShorcut, true) != 0))
        {
          result.Add(new EVRIVIKValidationException(String.Format ("Rachunki VAT mogą być zapisane tylko z walutą {0}", FBankingInfos.PlnShorcut)));
          return result;
        }

        foreach (IAccount acc in account)
          result.Add(SaveAccount(acc));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Returns every account in the dictionary with its element id set and its number undecorated.
    /// On error the list may be partly filled.
    /// </summary>
    public static IResult GetAccounts(out IList<IAccount> accounts)
    {
      CResult result = new CResult("GetAccounts");
      accounts = new List<IAccount>();
      try
      {
        if (result.Check(FCompanyBankAccounts.Initialize()).Error)
          return result;

        DREnumerable<CElement> elements = null;

        result.Accept(FElements.GetElements(SessionData.Dict.Id, true, out elements));
        if (result.Success)
        {
          using (elements)
          {
            foreach (CElement element in elements)
            {
              CAccount account = new CAccount(element.Id, element);
              account.AccountNo = FBankingInfos.UndecorateAccountNo(account.AccountNo);
              accounts.Add(account);
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Keeps only accounts whose stored currency exactly equals the argument. A null argument is
    /// treated as an empty string, which matches accounts with no currency.
    /// </summary>
    public static IResult GetCurrencyAccounts(string currency, out IEnumerable<IAccount> accounts)
    {
      CResult result = new CResult("GetAccounts");
      List<IAccount> list = new List<IAccount>();

      if (currency == null)
        currency = string.Empty;

      accounts = list;
      try
      {
        if (result.Check(FCompanyBankAccounts.Initialize()).Error)
          return result;

        DREnumerable<CElement> els = null;

        result.Accept(FElements.GetElements(SessionData.Dict.Id, true, out els));
        if (result.Success)
        {
          using (els)
          {
            foreach (CElement el in els)
            {
              CAccount account = new CAccount(el.Id, el);
              if (account.Currency == currency)
              {
                account.AccountNo = FBankingInfos.UndecorateAccountNo (account.AccountNo);

                list.Add(account);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// With an empty or null currency, exist is true when any account's currency differs from
    /// FBankingInfos.PlnShorcut, including an account with no currency. With a currency given,
    /// exist is true when any account has exactly that currency. The scan stops at the first match.
    /// </summary>
    public static IResult CheckCurrencyCompanyBankAccount(string currency, out bool exist)
    {
      CResult result = new CResult("CheckCurrencyCompanyBankAccount");
      exist = false;

      if (currency == null)
        currency = string.Empty;

      try
      {
        if (result.Check(FCompanyBankAccounts.Initialize()).Error)
          return result;

        DREnumerable<CElement> els = null;

        result.Accept(FElements.GetElements(SessionData.Dict.Id, true, out els));
        if (result.Success)
        {
          using (els)
          {
            foreach (CElement el in els)
            {
              CAccount account = new CAccount(el.Id, el);

              if (string.IsNullOrEmpty (currency) && account.Currency != FBankingInfos.PlnShorcut)
              {
                exist = true;
                return result;
              }
              else if (!string.IsNullOrEmpty (currency) && account.Currency == currency)
              {
                exist = true;
                return result;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Looks the account up through the cache. The currency is empty when no account matches and
    /// null when an exception occurs.
    /// </summary>
    public static IResult GetAccountCurrency(string accountNumber, out string currency)
    {
      CResult result = new CResult("GetAccounts");
      try
      {
        currency = string.Empty;

        if (result.Check(FCompanyBankAccounts.Initialize()).Error)
          return result;

        IAccount account = null;

        if (result.Check(GetCachedAccount(accountNumber, out account)).Success && account != null)
        {
          currency = account.Currency;
        }
      }
      catch (Exception ex)
      {
        currency = null;
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Finds an account by number, comparing undecorated forms so that decoration does not matter.
    /// The whole list is reloaded when the cache is empty or older than 30 seconds. For example, a
    /// cache filled at 10:00:00 is still used at 10:00:25 and reloaded at 10:00:31.
    /// </summary>
    public static IResult GetCachedAccount(string accountNumber, out IAccount account)
    {
      CResult result = new CResult("GetCachedAccount");
      try
      {
        account = null;

        if (result.Check(FCompanyBankAccounts.Initialize()).Error)
          return result;

        lock (SessionData.AccountsRareUsedCache)
        {
          if (SessionData.AccountsRareUsedCache.Count == 0 ||
            (new TimeSpan(EVRIVIKDateTime.Now.Ticks - SessionData.AccountsRareUsedCacheTime.Ticks).TotalSeconds > 30d))
          {
            SessionData.AccountsRareUsedCache.Clear();

            IList<IAccount> accounts;

            // AddAndVerify is expected to end the load by exception on failure, so a half-loaded
            // cache does not get a fresh timestamp.
            result.AddAndVerify(GetAccounts(out accounts));

            foreach (IAccount acc in accounts)
              SessionData.AccountsRareUsedCache.Add(acc);

            SessionData.AccountsRareUsedCacheTime = EVRIVIKDateTime.Now;
          }

          string undecoratedAccountNumber = FBankingInfos.UndecorateAccountNo(accountNumber);

          account = SessionData.AccountsRareUsedCache.FirstOrDefault(i => String.Equals(FBankingInfos.UndecorateAccountNo(i.AccountNo), undecoratedAccountNumber));
        }
      }
      catch (Exception ex)
      {
        account = null;
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Removes the element through FElements; the change handlers of this class are not involved in
    /// deletions.
    /// </summary>
    public static IResult RemoveAccount(IIdentifier id)
    {
      CResult result = new CResult("RemoveAccount");
      try
      {
        if (result.Check(FCompanyBankAccounts.Initialize()).Error)
          return result;

        result.Accept(FElements.RemoveElement(id));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Returns a new CDict built from the session's dictionary. When initialization fails, an empty
    /// CDict is returned instead of null.
    /// </summary>
    public static IResult GetDict (out IDict dict)
    {
      CResult result = new CResult("GetDict");
      dict = new CDict ();
      try
      {
        if (result.Check (FCompanyBankAccounts.Initialize()).Error)
          return result;

        dict = new CDict (SessionData.Dict);
      }
      catch (Exception ex)
      {
        result.Add (ex);
      }

      return result;
    }

    /// <summary>
    /// Checks the operation against the dictionary's element in the main dictionary, not against a
    /// single account. Returns false when no current user can be found.
    /// </summary>
    private static bool HasCurrentUserPermission (IIdentifier operId)
    {
      IIdentifier currentUserId;
      CResult.Verify(FLoginService.GetCurrentUserIdWithoutLogon(out currentUserId));
      if (CIdentifier.IsNullOrEmpty(currentUserId))
        return false;

      bool permitted = false;
      CResult.Verify(FPermissions.VerifyAccessToElement(currentUserId, new CIdentifier(SessionData.Dict.ElementInMainDict.Id), operId, out permitted));

      return permitted;
    }

    /// <summary>
    /// Each permission property initializes the session first and acquires the logon lock before
    /// checking. Failures are raised through CResult.Verify instead of being returned.
    /// </summary>
    public static bool HasCurrentUserPermissionToAddAccounts
    {
      get
      {
        CResult.Verify(FCompanyBankAccounts.Initialize());
        using (FLoginService.AcquireLogonLockIf (true))
        {
          return HasCurrentUserPermission (FDicts.Operations.AddElements.Id);
        }
      }
    }

    public static bool HasCurrentUserPermissionToEditAccounts
    {
      get
      {
        CResult.Verify(FCompanyBankAccounts.Initialize());
        using (FLoginService.AcquireLogonLockIf(true))
        {
          return HasCurrentUserPermission(FDicts.Operations.EditElements.Id);
        }
      }
    }

    public static bool HasCurrentUserPermissionToDeleteAccounts
    {
      get
      {
        CResult.Verify(FCompanyBankAccounts.Initialize());
        using (FLoginService.AcquireLogonLockIf(true))
        {
          return HasCurrentUserPermission(FDicts.Operations.DeleteElements.Id);
        }
      }
    }

    #endregion
  }
}
