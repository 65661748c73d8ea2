/*
 * Saves one dated period of company data, either by editing the stored period that matches the
 * company's identifier or by adding a new one, and reports whether a structure element is linked
 * to the company's bank accounts. Saving reads the period rows, then works inside a transaction
 * scope: it raises the changing event, checks rights, saves banking info and contact, and sets the
 * dates of neighbouring periods so they stay adjacent. It then writes all rows in one request and
 * synchronises licences, completing the scope only if every step succeeded. The changed event
 * fires after the scope ends. A small helper also shows a backup reminder from stored
 * configuration values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;

namespace Lorvomex.Common.Subjects.Company
{
  public static partial class FCompany
  {
    #region Save

    /// <summary>
    /// Collects every sub-result into one CResult and stops at the first failed step. Each early
    /// return inside a scope leaves before lScope.Complete is called. The update and insert
    /// branches share the same steps but differ in detail: only the update branch can skip the
    /// rights check, filter out deleted accounts and re-link periods when NIP changes.
    /// </summary>
    private static IResult _SaveCompanyData(ICompany company)
    {
      CResult lResult = new CResult(FCompanyResource.SaveCompany);

      DSCompany.CompanyDataDataTable lCompanies;

      // The rest of the method runs inside the disposable returned for the FirmLoggedOn state and
      // is released when this using block ends.
      using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
      {
        lCompanies = new DSCompany.CompanyDataDataTable();

        // A null or empty id skips the read, which leaves the table empty, so the insert branch
        // below is taken.
        if (!CIdentifier.IsNullOrEmpty(company.Id))
        {
          lResult.Add(
            DALFExec.ExecuteCmd(
              DALMaker.MakeReadRequest(
                lCompanies,
                DALMaker.MakeIdentifierCondition(
                company.Id,
                  lCompanies.IdColumn,
                  lCompanies.GuidColumn))));
          if (!lResult.Success)
          {
            return lResult;
          }
        }

        // Any row found for the identifier means the period already exists and is updated;
        // otherwise a new period is inserted.
        if (lCompanies.Count > 0)
        {
          #region Update

          ICompany lDataOld = null;
          using (TransScope lScope = new TransScope(TransactionScopeOption.Required))
          {
            // The changing handler can veto the save; its failure is merged into lResult and ends
            // the save before any write.
            if (!lResult.Check(OnCompanyDataChanging(company, DataChangeType.Modify)).Success)
            {
              return lResult;
            }

            #region Checking if user is rights to modify company data

            // Only the update branch can skip the rights check; the insert branch below always
            // checks.
            if (!SaveCompanyWithoutCheckingPermissions.IsActive)
            {
              bool lIsUserRight = false;
              // The call's result is merged, but only the out flag decides whether the save goes
              // on.
              lResult.Check(_CanModifyData(out lIsUserRight));
              if (!lIsUserRight)
              {
                lResult.Add(new CompanyDataNoRightsException());

                return lResult;
              }
            }

            #endregion Checking if user is rights to modify company data

            // Re-reads every period ordered by begin date, so rows lIndex-1 and lIndex+1 are the
            // chronological neighbours used by the date logic below.
            lCompanies.Clear();
            lResult.Add(
              DALFExec.ExecuteCmd(
                DALMaker.MakeReadRequest(
                  lCompanies,
                  null,
                  new IOrderedCol[] { new COrderedCol(lCompanies, lCompanies.BeginDateColumn) })));
            if (!lResult.Success)
            {
              return lResult;
            }

            // Stays -1 unless a row matches. The loop matches by Guid when the id carries one and
            // by IntId when the Guid is empty.
            int lIndex = -1;
            for (int i = 0; i < lCompanies.Count; i++)
            {
              if (company.Id.GuidId != Guid.Empty &&
                    (company.Id.GuidId == lCompanies[i].Guid) ||
                  (company.Id.GuidId == Guid.Empty && company.Id.IntId == lCompanies[i].Id))
              {
                lDataOld = new CCompany(lCompanies[i]);
                lIndex = i;
                break;
              }
            }

            // The row may be gone after the re-read; the current result is returned with no error
            // added here.
            if (lDataOld == null)
            {
              return lResult;
            }

            #region Company

            // Captured before the NIP column is overwritten below, because it later decides
            // whether the periods are moved to a new company row.
            bool lChangeNIP = lCompanies[lIndex].NIP != company.NIP;

            lCompanies[lIndex].Name = company.Name;
            lCompanies[lIndex].ShortName = company.ShortName;
            lCompanies[lIndex].PESEL = company.PESEL;
            lCompanies[lIndex].REGON = company.REGON;
            lCompanies[lIndex].NIP = company.NIP;
            lCompanies[lIndex].NIP_UE = company.NIP_UE;
            lCompanies[lIndex].Vies = company.VIES;
            lCompanies[lIndex].BDO = company.BDO;
            lCompanies[lIndex].KRS = company.KRS;
            lCompanies[lIndex].CompanyPersonKind = Convert.ToByte(company.CompanyPersonKind);
            lCompanies[lIndex].PersonFirstName = company.PersonFirstName;
            lCompanies[lIndex].PersonSurname = company.PersonSurname;
            lCompanies[lIndex].PersonBirthDate = company.PersonBirthDate;
            lCompanies[lIndex].ArchCompanyId = company.ArchCompanyId;

            #endregion Company

            #region BankingInfo

            // A null BankingInfo leaves the stored BankingInfoGuid as it was.
            if (company.BankingInfo != null)
            {
              // Check if specified accounts still exist
              List<IAccount> lAccounts = new List<IAccount>(company.BankingInfo.Accounts);
              foreach (IAccount lAccount in company.BankingInfo.Accounts)
              {
                if (lAccount.Element != null)
                {
                  IAccount lCoAccount;
                  // Only accounts tied to an element are checked; if no account is found for that
                  // element id, the account is dropped and the user is told by name.
                  FCompanyBankAccounts.GetAccountByElementId(lAccount.Element.Id, out lCoAccount);

                  if (lCoAccount == null)
                  {
                    lAccounts.Remove(lAccount);
                    UserInteraction.ShowMessage(EVRIVIKUtility.FormatString("Nie można zapisać rachunku bankowego {0}, gdyż został usunięty.", lAccount.AccountName));
                  }
                }
              }
              // Writes the filtered array back onto the caller's object, so the caller sees the
              // removals.
              company.BankingInfo.Accounts = lAccounts.ToArray();

              // If filtering emptied the banking info, the link is cleared instead of saving an
              // empty record.
              if (CBankingInfo.IsNullOrEmpty(company.BankingInfo))
              {
                lCompanies[lIndex].SetBankingInfoGuidNull();
              }
              else
              {
                // The guid is read from company.BankingInfoId only after the save request.
                lResult.Add(FBankingInfos.SaveBankingInfo(company.BankingInfo));
                lCompanies[lIndex].BankingInfoGuid = company.BankingInfoId.GuidId;
              }
            }

            #endregion BankingInfo

            #region Contact

            // A contact is always saved. Missing parts are created with fresh guids, so the row
            // always gets a ContactGuid.
            if (CContact.IsNullOrEmpty(company.Contact))
            {
              company.Contact = new CContact();
            }

            if (company.Contact.MainPostOfficeAddress == null)
            {
              company.Contact.MainPostOfficeAddress = new CPostOfficeAddress();
              company.Contact.MainPostOfficeAddress.Id = new CIdentifier(Guid.NewGuid());
            }

            if (company.Contact.MainTeleITContact == null)
            {
              company.Contact.MainTeleITContact = new CTeleITContact();
              company.Contact.MainTeleITContact.Id = new CIdentifier(Guid.NewGuid());
            }

            lResult.Add(FContacts.SaveContact(company.Contact));
            lCompanies[lIndex].ContactGuid = company.ContactId.GuidId;

            #endregion Contact

            // Stops before any date is changed if the banking or contact save failed.
            if (!lResult.Success)
            {
              return lResult;
            }

            #region OnExclusiveDataRange

            // Datę Początkową i Końcową należy przypisać na końcu,
            // ważna jest kolejność przypisywania
            lCompanies[lIndex].BeginDate = company.BeginDate.Date;

            // Pulls the previous period's end up to the day before the new begin. For example, if
            // the previous period begins on day 10, the new begin must be day 11 or later; a begin
            // of day 15 sets the previous end to day 14.
            if (lIndex > 0)
            {
              // This check runs only when m_InternalCall is false; otherwise any begin date is
              // accepted and the previous end is moved anyway.
              if (!m_InternalCall && company.BeginDate.Date < lCompanies[lIndex - 1].BeginDate.AddDays(1).Date)
              {
                //The new begin date of the company data should to be bigger than the begin date of the previous company data.
                lResult.Add (new CantChangeDatesOfCompanyDataException("Nie można ustawić daty początkowej zakresu danych na mniejszą lub równą dacie początkowej poprzedniego zakresu"));
                return lResult;
              }
              // A minimum begin date gives the previous period the minimum end date, with no day
              // subtracted from the minimum.
              if (company.BeginDate.Date == EVRIVIKDateTime.MinValue.Date)
              {
                lCompanies[lIndex - 1].EndDate = EVRIVIKDateTime.MinValue;
              }
              else
              {
                lCompanies[lIndex - 1].EndDate = company.BeginDate.Date.AddDays(-1);
              }
            }

            lCompanies[lIndex].EndDate = company.EndDate.Date;

            // Mirrors the begin-date logic for the following period. If it ends on day 30, the new
            // end must be day 29 or earlier; an end of day 20 moves its begin to day 21.
            if (lIndex < lCompanies.Count - 1)
            {
              if (!m_InternalCall && company.EndDate.Date > lCompanies[lIndex + 1].EndDate.AddDays(-1).Date)
              {
                //The new end date of the company data should to be lower than the end date of the following company data.
                lResult.Add (new CantChangeDatesOfCompanyDataException("Nie można ustawić daty końcowej zakresu danych na większą lub równą dacie końcowej następnego zakresu"));
                return lResult;
              }
              // A maximum end date sets the next period's begin to the maximum, with no day added
              // to the maximum.
              if (company.EndDate.Date == EVRIVIKDateTime.MaxValue.Date)
              {
                lCompanies[lIndex + 1].BeginDate = EVRIVIKDateTime.MaxValue;
              }
              else
              {
                lCompanies[lIndex + 1].BeginDate = company.EndDate.Date.AddDays(1);
              }
            }

            #endregion OnExclusiveDataRange

            #region
            Guid lNewCompanyGuid = Guid.Empty;
            DSCompany.CompanyDataTable lCompanyDataDataTable = null;
            // When NIP changed, a new company row with a fresh guid is added, and every period is
            // pointed at it. After the periods are saved, the old company row is deleted and the
            // new identifier is stored on the company.
            if (lChangeNIP)
            {
              // Reads the current parent company row into the table that receives the new row, and
              // both are sent in the same save request.
              lCompanyDataDataTable = new DSCompany.CompanyDataTable();
              lResult.Check(
                DALFExec.ExecuteCmd(
                  DALMaker.MakeReadRequest(
                    lCompanyDataDataTable,
                    new CCondition(
                      lCompanyDataDataTable.GuidColumn,
                      SSOperationType.Equal,
                      company.CompanyId.GuidId))));
              if (!lResult.Success)
              {
                return lResult;
              }
              DSCompany.CompanyRow lNewCompanyRow = lCompanyDataDataTable.NewCompanyRow();
              lNewCompanyGuid = Guid.NewGuid();
              lNewCompanyRow.Guid = lNewCompanyGuid;
              lCompanyDataDataTable.AddCompanyRow(lNewCompanyRow);
              lResult.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", lCompanyDataDataTable)));
              // Every period row is repointed, not only the edited one, so all periods stay under
              // one company row.
              for (int i = 0; i < lCompanies.Count; i++)
              {
                lCompanies[i].CompanyGuid = lNewCompanyGuid;
              }
            }
            #endregion

            // One request writes the edited row together with any neighbour whose dates were moved
            // above.
            lResult.Add(
              DALFExec.ExecuteCmd(
                DALMaker.MakeRequest("EVRIVIKReservedCommandSave", lCompanies)));

            if (lChangeNIP)
            {
              // Re-reads all company rows to get the new row's integer Id as stored and to find
              // the old row to delete.
              lCompanyDataDataTable = new DSCompany.CompanyDataTable();
              lResult.Check(
                DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
                  lCompanyDataDataTable)));
              if (!lResult.Success)
              {
                return lResult;
              }
              IIdentifier lCompanyId = null;
              // If no row carries the new guid, lCompanyId stays null and that null is assigned to
              // company.CompanyId.
              foreach (DataRow lDR in lCompanyDataDataTable)
              {
                DSCompany.CompanyRow lCompanyRow = lDR as DSCompany.CompanyRow;
                if (lCompanyRow.Guid == company.CompanyId.GuidId)
                {
                  lDR.Delete();
                }
                else if (lCompanyRow.Guid == lNewCompanyGuid)
                {
                  lCompanyId = new CIdentifier(lCompanyRow.Id, lNewCompanyGuid);
                }
              }
              lResult.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", lCompanyDataDataTable)));
              company.CompanyId = lCompanyId;
            }

            // Licences are synchronised only when the online setting is off and the period covers
            // today.
            if (!FTemporaryOnlineLicencing.Settings.Online &&
                company.BeginDate.Date <= EVRIVIKDateTime.Now.Date &&
                company.EndDate.Date >= EVRIVIKDateTime.Now.Date)
            {
              lResult.Add(
                FLicencing.SynchronizeLicencesWithCompany(
                  company.Name,
                  company.NIP,
                  company.Id.GuidId));
            }

            if (lResult.Success)
            {
              // Compares against the snapshot taken before the row was edited. The configuration
              // is refreshed only when ShortName, Name, NIP or ArchCompanyId differ.
              if (lDataOld.ShortName != company.ShortName ||
                lDataOld.Name != company.Name ||
                lDataOld.NIP != company.NIP || 
                lDataOld.ArchCompanyId != company.ArchCompanyId)
              {
                lResult.Check(UpdateCompanyDataInConfiguration(false));
              }
            }

            if (lResult.Success)
            {
              // Reached only when no step failed.
              lScope.Complete();
            }

          } // scope

          if (!lResult.Success)
          {
            return lResult;
          }

          // Raised after the scope is disposed. It passes the snapshot taken before the edit
          // alongside the saved company.
          OnCompanyDataChanged(lDataOld, company, DataChangeType.Modify, false);

          #endregion Update
        }
        else
        {
          #region New

          // Insert branch: the new period is added after the latest existing period.
          using (TransScope lScope = new TransScope(TransactionScopeOption.Required))
          {
            if (!lResult.Check(OnCompanyDataChanging(company, DataChangeType.Add)).Success)
            {
              return lResult;
            }

            #region Checking if user is rights to modify company data

            // Unlike the update branch, this check has no bypass setting.
            bool lIsUserRight = false;
            lResult.Check(_CanModifyData(out lIsUserRight));
            if (!lIsUserRight)
            {
              lResult.Add(new CompanyDataNoRightsException());
              
              return lResult;
            }

            #endregion Checking if user is rights to modify company data

            lCompanies = new DSCompany.CompanyDataDataTable();
            lResult.Add(
              DALFExec.ExecuteCmd(
                DALMaker.MakeReadRequest(
                  lCompanies,
                  null,
                  new IOrderedCol[] { new COrderedCol(lCompanies, lCompanies.BeginDateColumn) })));
            if (!lResult.Success)
            {
              return lResult;
            }

            // A new period must start after every existing period begins. If any period begins on
            // or after the new begin date, the insert is refused.
            if (lCompanies.Count > 0 && lCompanies[lCompanies.Count - 1].BeginDate.Date >= company.BeginDate.Date)
            {
              lResult.Add(new CantChangeDatesOfCompanyDataException());
              return lResult;
            }
            lCompanies.Clear();

            #region OnExclusiveDataRange

            // This reuses the emptied table to find the latest period, which the new one follows.
            // Row 0 is that period, because rows are sorted by end date in descending order.
            lResult.Add(
              DALFExec.ExecuteCmd(
                DALMaker.MakeReadRequest(
                  lCompanies,
                  null,
                  new IOrderedCol[] 
                  {
                    new COrderedCol(lCompanies, lCompanies.EndDateColumn, SSOrder.Descending)
                  })));
            if (!lResult.Success)
            {
              return lResult;
            }

            // Only the latest period is changed. If it ends on day 99 and the new period begins on
            // day 50, its end becomes day 49; the new period's own end is taken unchanged from
            // company.EndDate.
            if (lCompanies.Count > 0)
            {
              // An unnamed latest period blocks the insert before any date is changed.
              if (String.IsNullOrEmpty(lCompanies[0].Name))
              {
                lResult.Add(new CompanyException("Przed dodaniem nowego okresu obowiązywania danych firmy wprowadź nazwę firmy w istniejącym okresie."));
                return lResult;
              }

              lCompanies[0].EndDate = company.BeginDate.Date.AddDays(-1);
            }

            #endregion OnExclusiveDataRange

            // The row is created from the same table, so it is saved in one request together with
            // the adjusted latest period.
            var lRow = lCompanies.NewCompanyDataRow();

            // A missing guid is generated and written back onto company.Id, so the caller sees the
            // key that was stored.
            if (company.Id.GuidId == Guid.Empty)
            {
              company.Id.GuidId = Guid.NewGuid();
            }

            lRow.Guid = company.Id.GuidId;
            // Links the period to its parent company row through the company's CompanyId.
            lRow.CompanyGuid = company.CompanyId.GuidId;
            lRow.Name = company.Name;
            lRow.ShortName = company.ShortName;
            lRow.PESEL = company.PESEL;
            lRow.REGON = company.REGON;
            lRow.NIP = company.NIP;
            lRow.NIP_UE = company.NIP_UE;
            lRow.Vies = company.VIES;
            lRow.BDO = company.BDO;
            lRow.KRS = company.KRS;
            lRow.CompanyPersonKind = Convert.ToByte(company.CompanyPersonKind);
            lRow.PersonFirstName = company.PersonFirstName;
            lRow.PersonSurname = company.PersonSurname;
            lRow.PersonBirthDate = company.PersonBirthDate;
            lRow.ArchCompanyId = company.ArchCompanyId;

            #region BankingInfo

            // Unlike the update branch, accounts are not checked for deleted elements here.
            if (CBankingInfo.IsNullOrEmpty(company.BankingInfo))
            {
              lRow.SetBankingInfoGuidNull();
            }
            else
            {
              lResult.Add(FBankingInfos.SaveBankingInfo(company.BankingInfo));
              lRow.BankingInfoGuid = company.BankingInfoId.GuidId;
            }

            #endregion BankingInfo

            #region Contact

            if (CContact.IsNullOrEmpty(company.Contact))
            {
              company.Contact = new CContact();
            }

            if (company.Contact.MainPostOfficeAddress == null)
            {
              company.Contact.MainPostOfficeAddress = new CPostOfficeAddress();
              company.Contact.MainPostOfficeAddress.Id = new CIdentifier(Guid.NewGuid());
            }

            if (company.Contact.MainTeleITContact == null)
            {
              company.Contact.MainTeleITContact = new CTeleITContact();
              company.Contact.MainTeleITContact.Id = new CIdentifier(Guid.NewGuid());
            }

            lResult.Add(FContacts.SaveContact(company.Contact));
            lRow.ContactGuid = company.ContactId.GuidId;

            #endregion Contact

            // Stops before the row is added if the banking or contact save failed.
            if (!lResult.Success)
            {
              return lResult;
            }

            lRow.BeginDate = company.BeginDate.Date;
            lRow.EndDate = company.EndDate.Date;

            lCompanies.AddCompanyDataRow(
              lRow);

            lResult.Add(
              DALFExec.ExecuteCmd(
                DALMaker.MakeRequest("EVRIVIKReservedCommandSave", lCompanies)));

            // Copies whatever Id the row holds after the save request back onto company.Id.
            company.Id.IntId = lRow.Id;

            if (!FTemporaryOnlineLicencing.Settings.Online &&
              company.BeginDate.Date <= EVRIVIKDateTime.Now.Date &&
              company.EndDate.Date >= EVRIVIKDateTime.Now.Date)
            {
              lResult.Add(
                FLicencing.SynchronizeLicencesWithCompany(
                  company.Name,
                  company.NIP,
                  company.Id.GuidId));
            }

            if (lResult.Success)
            {
              lScope.Complete();
            }

          } // scope

          if (!lResult.Success)
          {
            return lResult;
          }

          // For an add, the same object is passed as both the old and the new data.
          OnCompanyDataChanged(
            company,
            company,
            DataChangeType.Add,
            false);

          #endregion New
        }
      } // using

      return lResult;
    }
    #endregion Save

    #region IsElement… (Banking info)

    /// <summary>
    /// Sprawdza czy element jest używany w bankowości firmy.
    /// </summary>
    /// <param name="elementId">Identyfikator elementu.</param>
    /// <param name="used">(out)True - jeżeli jest używany i false jeżeli nie.</param>
    /// <returns>Rezultat operacji</returns>
    public static IResult IsElementUsedAsCompanyDataAccount(IIdentifier elementId, out bool used)
    {
      // Set first, so any early return or caught exception reports false.
      used = false;

      // A null or empty identifier fails validation before any query runs.
      CResult lResult = EVRIVIKParamsValidator.Validate(
        "Weryfikacja uzycia elementu w rachunku bankowym firmy",
        new CParamValidator(
          "elementId",
          elementId,
          new object[] { null, CIdentifier.Empty}));

      if (!lResult.Success)
      {
        return lResult;
      }

      lResult.Add(Initialize());
      if (!lResult.Success)
      {
        return lResult;
      }

      try
      {
        DSCompany lDS = new DSCompany();
        Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable lElementDT = 
          new Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable();
        DSSubjects.AccountsDataTable lAccountDT = 
          new DSSubjects.AccountsDataTable();

        List<IResultColumn> lTemp = new List<IResultColumn>();
        List<IJoinCriteria> lJoinCriteria = new List<IJoinCriteria>();
        List<ICondition> lCondition = new List<ICondition>();

        // Every element column is requested as a result column under its own name.
        foreach (DataColumn lColumn in lElementDT.Columns)
        {
          lTemp.Add(
            new CResultColumn(
              lColumn,
              lColumn.ColumnName));
        }

        // Joins element to account by ElementId, account to banking info by guid, and banking info
        // to company data by BankingInfoGuid, so a row comes back only through a company's banking
        // info.
        lJoinCriteria.Add(
          new CJoinCriteria(
            lElementDT.ElementIdColumn,
            lAccountDT.ElementIdColumn,
            SSJoinType.LeftInner));

        lJoinCriteria.Add(
          new CJoinCriteria(
            lAccountDT.BankingInfosGuidColumn, 
            lDS.BankingInfos.GuidColumn, 
            SSJoinType.LeftInner));

        lJoinCriteria.Add(
          new CJoinCriteria(
            lDS.BankingInfos.GuidColumn, 
            lDS.CompanyData.BankingInfoGuidColumn, 
            SSJoinType.LeftInner));

        // Restricts the query to the requested element, by int id or guid.
        lCondition.Add(
          DALMaker.MakeIdentifierCondition(
            elementId,
            lElementDT.ElementIdColumn,
            lElementDT.GuidColumn));

        IDALResult lDALResult = DALFExec.ExecuteCmd(
          new CDALRequest(
            lElementDT,
            null,
            lTemp,
            lJoinCriteria,
            lCondition));

        if (lResult.Check(lDALResult).Error)
        {
          return lResult;
        }

        // The answer is whether the "LastJoinRead" table has rows; if the data set or that table
        // is missing, used stays false.
        if (lDALResult.ResultDataSet != null)
        {
          if (lDALResult.ResultDataSet.Tables.Contains("LastJoinRead"))
          {
            used = lDALResult.ResultDataSet.Tables["LastJoinRead"].Rows.Count > 0;
          }
        }
      }
      catch (Exception ex)
      {
        // Exceptions are added to the result rather than thrown to the caller.
        lResult.Add(ex);
      }

      return lResult;
    }

    /// <summary>
    /// Sprawdza czy element jest używany jako domyślny rachunek bankowy firmy.
    /// </summary>
    /// <param name="elementId">Identyfikator elementu.</param>
    /// <param name="used">(out)True - jeżeli jest używany i false jeżeli nie.</param>
    /// <returns>Rezultat operacji</returns>
    public static IResult IsElementUsedAsDefaultCompanyDataAccount(IIdentifier elementId, out bool used)
    {
      // Same query shape as the method above, except for the second join.
      used = false;

      CResult lResult = EVRIVIKParamsValidator.Validate(
        "Weryfikacja uzycia elementu w domyślnym rachunku bankowym firmy",
        new CParamValidator(
          "elementId",
          elementId,
          new object[] { null, CIdentifier.Empty }));

      if (!lResult.Success)
      {
        return lResult;
      }

      lResult.Add(Initialize());
      if (!lResult.Success)
      {
        return lResult;
      }

      try
      {
        DSCompany lDS = new DSCompany();
        Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable lElementDT =
          new Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable();
        DSSubjects.AccountsDataTable lAccountDT =
          new DSSubjects.AccountsDataTable();

        List<IResultColumn> lTemp = new List<IResultColumn>();
        List<IJoinCriteria> lJoinCriteria = new List<IJoinCriteria>();
        List<ICondition> lCondition = new List<ICondition>();

        foreach (DataColumn lColumn in lElementDT.Columns)
        {
          lTemp.Add(
            new CResultColumn(
              lColumn,
              lColumn.ColumnName));
        }

        lJoinCriteria.Add(
          new CJoinCriteria(
            lElementDT.ElementIdColumn,
            lAccountDT.ElementIdColumn,
            SSJoinType.LeftInner));

        // Joins the account on its own guid to the banking info's MainAccount, so only an element
        // behind the main account counts as used.
        lJoinCriteria.Add(
          new CJoinCriteria(
            lAccountDT.GuidColumn,
            lDS.BankingInfos.MainAccountColumn,
            SSJoinType.LeftInner));

        lJoinCriteria.Add(
          new CJoinCriteria(
            lDS.BankingInfos.GuidColumn,
            lDS.CompanyData.BankingInfoGuidColumn,
            SSJoinType.LeftInner));

        lCondition.Add(
          DALMaker.MakeIdentifierCondition(
            elementId,
            lElementDT.ElementIdColumn,
            lElementDT.GuidColumn));

        IDALResult lDALResult = DALFExec.ExecuteCmd(
          new CDALRequest(
            lElementDT,
            null,
            lTemp,
            lJoinCriteria,
            lCondition));

        if (lResult.Check(lDALResult).Error)
        {
          return lResult;
        }

        if (lDALResult.ResultDataSet != null)
        {
          if (lDALResult.ResultDataSet.Tables.Contains("LastJoinRead"))
          {
            // Any returned row means the element is behind a company's main account.
            used = lDALResult.ResultDataSet.Tables["LastJoinRead"].Rows.Count > 0;
          }
        }
      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }

      return lResult;
    }

    #endregion IsElement… (Banking info)

    #region BackupReminder

    private static void ShowBackupReminderPopupIfSet()
    {      
      // The three keys name configuration entries read through GetConfigValue.
      const String IS_BACKUP_REMINDER_KEY = "IsBackupReminderActiveSettings";
      const String BACKUP_REMINDER_PERIOD_KEY = "BackupReminderPeriodSettings";
      const String BACKUP_LAST_DATE_KEY = "LastBackupDate";

      // A missing value or one of another type gives null, and the check below needs true.
      var isActive = GetConfigValue<bool?>(IS_BACKUP_REMINDER_KEY);
      var backupPeriod = GetConfigValue<int?>(BACKUP_REMINDER_PERIOD_KEY);
      var lastBackupDateStr = GetConfigValue<string>(BACKUP_LAST_DATE_KEY);
      DateTime lastBackupDate;

      // An unparsable or missing date turns the reminder off.
      bool isValidLastBackupDate = DateTime.TryParse(lastBackupDateStr, out lastBackupDate);
      
      if (isActive == true && isValidLastBackupDate && backupPeriod.HasValue)
      {
        // Counts fractional days in local time. With a period of 7, 7.5 days shows the message,
        // and exactly 7.0 does not.
        var days = (DateTime.Now - lastBackupDate).TotalDays;

        if (days > backupPeriod)
        {
          UserInteraction.ShowMessage("Kopia bezpieczeństwa bazy danych została wykonana ponad " + backupPeriod + " dni temu", "Przypomnienie");
        }
      }
    }

    /// <summary>
    /// Returns the stored value only if it is of type T, otherwise default(T). A boxed bool matches
    /// bool?, but a stored string does not match int? and gives null.
    /// </summary>
    private static T GetConfigValue<T>(String key){
      object lValue;
      EVRIVIKUtility.Verify(FConfigDB.LoadData(key, out lValue));
      if (lValue is T)
      {
        return (T)lValue;
      }
      return default(T);
    }

    #endregion BackupReminder

    #region _CreateCompany

    private static IResult _CreateCompany(string shortName, out ICompany company)
    {
      // Forwards to the overload that takes a second string argument, passing String.Empty.
      return _CreateCompany(shortName, String.Empty, out company);
    }

    #endregion
  }
}
