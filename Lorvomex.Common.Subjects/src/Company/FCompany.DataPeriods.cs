/*
 * Reads, removes, validates and saves the company's header data, which is kept as a series of date
 * periods in a company-data table. Each read overload runs inside the lock returned by
 * FApplication.AcquireStateLockIf for the firm-logged-on state. It opens a reader through
 * _GetCompanyReader, maps rows to CCompany with DREnumerable and closes the reader in finally,
 * collecting errors in a CResult instead of throwing. Removing a period widens a neighbouring
 * period over its dates before deleting it, all within one transaction scope. Saving runs licence
 * and date checks, then either updates or creates depending on whether a company row already
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Transactions;

using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.UI.OGS;

namespace Lorvomex.Common.Subjects.Company
{
	public static partial class FCompany
	{
		/// <summary>
		/// Passes one condition on the begin-date column and one on the end-date column, each
		/// compared with the given date, and asks for at most one row. If nothing matches, the
		/// result can still succeed while company stays null.
		/// </summary>
		static public IResult GetCompany(DateTime date, out ICompany company)
		{
			company = null;
			CResult res = new CResult(FCompanyResource.GetCompany2);
			res.Add(Initialize());//NOSONAR
			if (res.Error)
				return res;

			DALDataReader DR = null;
			// An early return inside the lock still runs the finally block, so the reader opened
			// by _GetCompanyReader is closed on every path after it is assigned.
			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSCompany.CompanyDataDataTable dtbl = new DSCompany.CompanyDataDataTable();
					res.Add(_GetCompanyReader(out DR, /*maxRowsCount:*/1, /*xtraResultCols:*/null, /*xtraJoins:*/null,
						new ICondition[] {new CCondition(dtbl.BeginDateColumn, SSOperationType.GreaterOrEqual, date),
							new CCondition(dtbl.EndDateColumn, SSOperationType.LessOrEqual, date)
						}, /*xtraOrderedCols:*/null));
					if (!res.Success)
						return res;
					//---read data:
					using (DREnumerable<CCompany> e = new DREnumerable<CCompany>(DR))
					{
						// Only the first mapped row is taken; the loop exits immediately after
						// assigning it.
						foreach (CCompany cd in e)
						{
							company = cd;
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (DR != null)
					DR.Close();
			}
			return res;
		}

		/// <summary>
		/// Same flow as the date lookup, except the row is chosen by an identifier condition that
		/// DALMaker builds from the Id and Guid columns.
		/// </summary>
		static public IResult GetCompany(IIdentifier id, out ICompany company)
		{
			company = null;
			CResult res = new CResult(FCompanyResource.GetCompany2);
			res.Add(Initialize());//NOSONAR
			if (res.Error)
				return res;

			DALDataReader DR = null;
			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSCompany.CompanyDataDataTable dtbl = new DSCompany.CompanyDataDataTable();
					res.Add(_GetCompanyReader(out DR, /*maxRowsCount:*/1, /*xtraResultCols:*/null, /*xtraJoins:*/null,
						new ICondition[] {
							DALMaker.MakeIdentifierCondition(id, dtbl.IdColumn, dtbl.GuidColumn) }, 
							/*xtraOrderedCols:*/null));
					if (!res.Success)
						return res;
					//---read data:
					using (DREnumerable<CCompany> e = new DREnumerable<CCompany>(DR))
					{
						foreach (CCompany cd in e)
						{
							company = cd;
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (DR != null)
					DR.Close();
			}
			return res;
		}

		/// <summary>
		/// Returns every period whose begin date is on or before dateForm and whose end date is on
		/// or after dateTo, that is, periods spanning the whole range. -1 is passed as the row
		/// count instead of the 1 used by the single-row lookups.
		/// </summary>
		static public IResult GetCompany(DateTime dateForm, DateTime dateTo, out List<ICompany> companyData)
		{
			companyData = null;
			CResult res = new CResult(FCompanyResource.GetCompany3);
			res.Add(Initialize());//NOSONAR
			if (res.Error)
				return res;

			DALDataReader DR = null;
			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSCompany.CompanyDataDataTable dtbl = new DSCompany.CompanyDataDataTable();
					res.Add(_GetCompanyReader(out DR, /*maxRowsCount:*/-1, /*xtraResultCols:*/null, /*xtraJoins:*/null,
						new ICondition[] {
							new CCondition(dtbl.BeginDateColumn, SSOperationType.LessOrEqual, dateForm),
							new CCondition(dtbl.EndDateColumn, SSOperationType.GreaterOrEqual, dateTo)
						}, /*xtraOrderedCols:*/null));
					if (!res.Success)
						return res;
					// The list is created only after the reader opens successfully, so a failed
					// query leaves companyData null, while a query with no matching rows yields an
					// empty list.
					companyData = new List<ICompany>();
					//---read data:
					using (DREnumerable<CCompany> e = new DREnumerable<CCompany>(DR))
					{
						foreach (CCompany cd in e)
						{
							companyData.Add(cd);
						}
					}
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (DR != null)
					DR.Close();
			}
			return res;
		}

		/// <summary>
		/// Reads all periods with no extra conditions or ordering.
		/// </summary>
		static public IResult GetCompany(out List<ICompany> companyData)
		{
			companyData = null;
			CResult res = new CResult(FCompanyResource.GetCompany4);
			res.Add(Initialize());//NOSONAR
			if (res.Error)
				return res;

			DALDataReader DR = null;
			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSCompany.CompanyDataDataTable dtbl = new DSCompany.CompanyDataDataTable();
					res.Add(_GetCompanyReader(out DR, /*maxRowsCount:*/-1, /*xtraResultCols:*/null, /*xtraJoins:*/null,
						/*xtraConditions:*/null, /*xtraOrderedCols:*/null));
					if (!res.Success)
						return res;
					companyData = new List<ICompany>();
					//---read data:
					using (DREnumerable<CCompany> e = new DREnumerable<CCompany>(DR))
					{
						foreach (CCompany cd in e)
						{
							companyData.Add(cd);
						}
					}
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (DR != null)
					DR.Close();
			}
			return res;
		}

		/// <summary>
		/// General form whose arguments go unchanged to _GetCompanyReader. RemoveCompanyData uses
		/// it to get all periods sorted by begin date.
		/// </summary>
		static public IResult GetCompany(out List<ICompany> companyData, int maxRowsCount,
			IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins,
			IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			companyData = null;
			CResult res = new CResult(FCompanyResource.GetCompany5);
			res.Add(Initialize());//NOSONAR
			if (res.Error)
				return res;

			DALDataReader DR = null;
			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DSCompany.CompanyDataDataTable dtbl = new DSCompany.CompanyDataDataTable();
					res.Add(_GetCompanyReader(out DR, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols));
					if (!res.Success)
						return res;
					companyData = new List<ICompany>();
					//---read data:
					using (DREnumerable<CCompany> e = new DREnumerable<CCompany>(DR))
					{
						foreach (CCompany cd in e)
						{
							companyData.Add(cd);
						}
					}
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				if (DR != null)
					DR.Close();
			}
			return res;
		}

		/// <summary>
		/// m_InternalCall is true for the whole removal and is reset in finally, even when a check
		/// fails or an exception is thrown.
		/// </summary>
		static public IResult RemoveCompanyData(ICompany company)
		{
			CResult res = EVRIVIKParamsValidator.Validate(FCompanyResource.RemoveCompanyData,
				new IParamValidator[] { new CParamValidator("company", company, null) });
			if (!res.Success)
				return res;
			res.Add(Initialize());//NOSONAR
			if (!res.Success)
				return res;

			m_InternalCall = true;
			try {
				using (TransScope scope = new TransScope(TransactionScopeOption.Required))
				{
					DSCompany.CompanyDataDataTable dtbl = new DSCompany.CompanyDataDataTable();
					// Loads the stored row for the given identifier into dtbl. That row is deleted
					// at the end, after the neighbouring period has been adjusted.
					res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dtbl,
						DALMaker.MakeIdentifierCondition(company.Id, dtbl.IdColumn, dtbl.GuidColumn))));
					if (!res.Success)
						return res;
					if (0 == dtbl.Count)
					{
						res.Add(new CompanyDataNotFoundException(company.Id));
						return res;
					}

					bool canModify = false;
					// If the rights check itself fails, canModify stays false and the no-rights
					// error is added as well.
					res.Check(_CanModifyData(out canModify));
					if (!canModify)
					{
						res.Add(new CompanyDataNoRightsException());
						return res;
					}
					List<ICompany> companyData = null;
					res.Add(GetCompany(out companyData, -1, null, null, null,
						new IOrderedCol[] { new COrderedCol(dtbl, dtbl.BeginDateColumn, SSOrder.Ascending) }));
					if (!res.Success)
						return res;
					// The last remaining period cannot be removed, so at least two periods must
					// exist.
					if (2 > companyData.Count)
					{
						res.Add(new CompanyCannotRemoveException());
						return res;
					}
					int index = -1;
					for (int i = 0; i < companyData.Count; i++)
					{
						if (companyData[i].Id.CompareTo(company.Id) == 0)
						{
							index = i;
							break;
						}
					}
					// If the identifier is not among the loaded periods, the method returns
					// without deleting anything and without completing the scope.
					if (index < 0)
						return res;
					// Ordered periods A (Jan–Mar), B (Apr–Jun), C (Jul–Dec): removing A (index 0)
					// moves B's begin date back to January; removing B (index 1) extends A's end
					// date to June. The dates come from the passed company object.
					if (0 == index)
					{
						companyData[index + 1].BeginDate = company.BeginDate;
						res.Add(SaveCompany(companyData[index + 1]));
					}
					else
					{
						companyData[index - 1].EndDate = company.EndDate;
						res.Add(SaveCompany(companyData[index - 1]));
					}
					if (!res.Success)
						return res;
					// The delete is sent only after the neighbour has been saved. scope.Complete
					// runs only when both steps succeed, so any earlier return leaves the scope
					// uncompleted.
					dtbl[0].Delete();
					res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dtbl)));
					if (res.Success)
					{
						scope.Complete();
					}
					else
					{
						// On a failed save, a non-null analysis of a foreign-key error replaces
						// the result that is returned; otherwise the original result is kept.
						CResult resAnalyze = UserInfosUtility.AnalyzeDALSaveFKConstraintException(res);
						if (null != resAnalyze)
							return resAnalyze;
					}
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			finally
			{
				m_InternalCall = false;
			}
			return res;
		}

		/// <summary>
		/// Notifications created in this session are ignored, because they have already been
		/// handled locally. The others raise OnCompanyDataChanged with remoteInvoked set and no
		/// sender or company data.
		/// </summary>
		private static void _CompanyDataChangedRemotelyEventHandler(object sender, ContextEventArgs args)
		{
			NotificationValue nc = args.Value as NotificationValue;
			if (nc != null)
			{
				if (nc.GeneratedInThisSession)
					return;
				DataChangedEventArgs dcea = nc.Value as DataChangedEventArgs;
				if (dcea != null)
					CResult.Verify(OnCompanyDataChanged(null, null, dcea.ChangeType, remoteInvoked: true));
			}
			return;
		}

		private static void NotifyRemoteServiceOnChangedCompanyData(CompanyChangedEventArgs args)
		{
			// Publishes the change under GE_CHANGED_COMPANYDATA_KEY with a fixed notification
			// category. The handler above receives these notifications, filtered by session.
			CResult.Verify(FContext.SetValue(GE_CHANGED_COMPANYDATA_KEY,
				new DataChangedEventArgs(args), /*notifCat:*/"NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
		}

		/// <summary>
		/// Field errors are accumulated rather than returned at the first failure, so a single call
		/// reports every invalid field. A null company is the only case that returns before the
		/// field checks.
		/// </summary>
		public static IResult ValidateCompany(ICompany company)
		{
			CResult res = new CResult("Walidacja danych firmy");
			res.Check(Initialize());//NOSONAR
			if (!res.Success)
				return res;
			if (null == company)
			{
				res.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", nameof(ICompany)));
				return res;
			}
			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					#region walidacja NIP
					//NIP:
					if (string.IsNullOrEmpty(company.NIP))
						res.Add(new ObjectValidationException("NIP firmy nie został wprowadzony", nameof(ICompany.NIP)));
					else
					{
						// NIP is required. FPersons.CheckNIP reports whether its structure is
						// valid, and an invalid NIP adds its own field error on top of whatever
						// the check returned.
						bool nipStructok = true;
						res.Add(FPersons.CheckNIP(company.NIP, out nipStructok));
						if (!nipStructok)
							res.Add(new ObjectValidationException("NIP jest nieprawidłowy", nameof(ICompany.NIP)));
					}
					#endregion

					#region walidacja PESEL
					// PESEL is optional; a value made only of whitespace is skipped. NIP and REGON
					// are checked only for being empty.
					if (!string.IsNullOrWhiteSpace(company.PESEL))
					{
						bool valid = true;
						res.Add(FPersons.CheckPESEL(company.PESEL, out valid));
						if (!valid)
							res.Add(new ObjectValidationException("PESEL jest nieprawidłowy", nameof(ICompany.PESEL)));
					}
					#endregion

					#region walidacja REGON
					//REGON:
					if (!string.IsNullOrEmpty(company.REGON))
					{
						bool isStruct2 = true;
						bool isvalid2 = true;
						res.Add(FPersons.CheckREGON(company.REGON, out isStruct2, out isvalid2));
						// A format failure is reported instead of the validity failure, so REGON
						// never gets both errors.
						if (!isStruct2)
							res.Add(new ObjectValidationException("REGON ma nieprawidłowy format", nameof(ICompany.REGON)));
						else if (!isvalid2)
							res.Add(new ObjectValidationException("REGON jest nieprawidłowy", nameof(ICompany.REGON)));
					}
					#endregion

					//Name:
					if (string.IsNullOrEmpty(company.Name))
						res.Add(new ObjectValidationException("Pełna nazwa firmy nie została wprowadzona", nameof(ICompany.Name)));
					// Both the full name and the short name are required; the short name is later
					// shown in the status strip.
					if (string.IsNullOrEmpty(company.ShortName))
						res.Add(new ObjectValidationException("Skrócona nazwa firmy nie została wprowadzona", nameof(ICompany.ShortName)));
				}
			}
			catch (Exception e) {
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// Metoda służy do wprowadzania i aktualizacji danych nagłówkowych firmy
		/// </summary>
		public static IResult SaveCompany(ICompany company)
		{
			CResult res = EVRIVIKParamsValidator.Validate(FCompanyResource.SaveCompany,
				new IParamValidator[] { new CParamValidator("company", company, null) });
			if (!res.Success) { return res; }

			res.Add(Initialize());//NOSONAR
			if (!res.Success)
				return res;

			// The licence checks on name and NIP run before any database access; the first failure
			// stops the save.
			if (!res.Check(FLicencing.CheckFirmName(company.Name))) { return res; }
			if (!res.Check(FLicencing.CheckNIP(company.NIP))) { return res; }

			// Equal begin and end dates pass; only an end date earlier than the begin date is
			// rejected.
			if (company.EndDate < company.BeginDate) { res.Add(new CompanyBadDatasExpetionException()); return res; }

			try {
				bool create = false;

				//najpierw sprawdzamy, czy istnieje już wiersz
				DSCompany.CompanyDataTable ctbl = new DSCompany.CompanyDataTable();
				// Reads the company table, not the company-data period table, to decide which save
				// path to take.
				res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(ctbl)));
				if (!res.Success)
					return res;
				// create is set when rows already exist, and that case goes to _SaveCompanyData
				// under the state lock. An empty table goes to _CreateCompany.
				if (0 < ctbl.Count)
					create = true;
				if (create)
				{
					using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						res.Add(_SaveCompanyData(company));
					}
				}
				else
					res.Add(_CreateCompany(company));

				// After a save whose result converts to true, the status strip item "itemK" shows
				// the new short name, but only when the OGS main form is in use.
				if ((bool) res && FOGS.UsingOGSMainForm)
					FOGS.FStatusStrip.UpdateStatusStripLabel("itemK", company.ShortName, true);
			}
			catch (Exception e) { res.Add(e); }
			return res;
		}
	}
}
