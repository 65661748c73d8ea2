/*
 * Validates, saves and completes contractor objects, and turns database save failures into
 * conflict information. ValidateContractor gathers every validation error and warning into one
 * result instead of stopping at the first. SaveContractor checks initialization and the
 * contractor's fields, then calls _SaveContractor while holding the application state lock.
 * _SaveContractor picks write actions from the criteria check, or from an existence lookup by Id,
 * and dispatches each one to add, modify, flag a duplicate, reject, ignore or save only the
 * element. GenerateValidAccountNo sets the static m_InternalCall flag around
 * FElements.GenerateValidAccountNo. DalSaveExceptionsInterpreter maps unique-constraint and
 * conflict errors to the ids of existing contractors.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Users;
using FSubjectsResource = Lorvomex.Common.Subjects.Resources.FSubjectsResource;

namespace Lorvomex.Common.Subjects.Contractors
{
	/// <summary>
	/// Containes all necessary definitions of functions provided by Subjects module api for Contractor subject
	/// </summary>
	public static partial class FContractors {
		/// <summary>
		/// Adds, modifies or ignores contractor depending on criteria class mechanism state
		/// </summary>
		/// <param name="ic"></param>
		/// <returns><see cref="IResult"/> with list of exceptions or with string list of ids of added or modified items</returns>
		public static IResult ValidateContractor(IContractor ic)
		{
			// The initialization result is folded into res, and an error from either step returns
			// before ic is touched.
			CResult res = EVRIVIKParamsValidator.Validate("Validatecontractor");
			res.Check(Initialize());
			if (res.Error)
				return res;
			// A null contractor yields a single exception and returns at once, since every later
			// check dereferences ic.
			if (ic == null)
			{
				res.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", typeof(IContractor).Name));
				return res;
			}
			try
			{
				// Every check below runs inside this using block, including the shortcut
				// uniqueness query against the database.
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					// The empty typed table supplies column MaxLength limits for the length
					// checks, and it also receives the rows of the shortcut lookup.
					DSSubjects.ContractorsDataTable ctable = new DSSubjects.ContractorsDataTable();
					// Failed checks do not stop validation, so one call can report several
					// problems, for example both a missing MainPerson and an empty Name.
					if (ic.NaturalPerson)
					{
						if (ic.MainPerson == null)
						{
							res.Add(new ObjectValidationException("Kontrahent z danymi osobowymi musi posiadać osobę", "MainPerson"));
						}
					}

					// The shortcut limit is fixed here, while the other text fields take their
					// limit from the column's MaxLength.
					const int MaxShortcutLength = 40;
					if (String.IsNullOrEmpty(ic.Shortcut))
					{
						res.Add(new ObjectValidationException("Skrót nie może być pusty", "Shortcut"));
					}
					else if (!String.IsNullOrEmpty(ic.Shortcut) && ic.Shortcut.Length > MaxShortcutLength)
					{
						res.Add(new ObjectValidationException(String.Format("Długość skrótu nie może przekraczać {0} znaków", MaxShortcutLength),
																"Shortcut"));
					}
					else
					{
						// The uniqueness query runs only for a non-empty shortcut of acceptable
						// length. A failed read returns right away with the errors collected so
						// far, and the remaining fields are skipped.
						res.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(ctable,
																new ICondition[] {
																	new CCondition(ctable.ShortcutColumn, ic.Shortcut)
																})
										   ));
						if (!res.Success)
						{
							return res;
						}
						if (ctable.Count > 0)
						{
							// Only the first matching row is compared. A new contractor (null or
							// Empty Id) whose shortcut already exists gets the error, while an
							// existing contractor re-saving its own shortcut passes, because its
							// Id and Guid equal row 0.
							if (ic.Id == null || (CIdentifier)ic.Id == CIdentifier.Empty || ic.Id.CompareTo(new CIdentifier(ctable[0].Id, ctable[0].Guid)) != 0)
							{
								res.Add(new ObjectValidationException("Skrót musi być unikalny", "Shortcut"));
							}
						}
					}

					if (String.IsNullOrEmpty(ic.Name))
					{
						res.Add(new ObjectValidationException("Nazwa nie może być pusta", "Name"));
					}
					else
						if (!String.IsNullOrEmpty(ic.Name) && ic.Name.Length > ctable.NameColumn.MaxLength)
						{
							res.Add(new ObjectValidationException(String.Format("Długość nazwy nie może przekraczać {0} znaków", ctable.NameColumn.MaxLength),
																"Name"));
						}

					if (!String.IsNullOrEmpty(ic.NIP) && ic.NIP.Length > ctable.NIPColumn.MaxLength)
					{
						res.Add(new ObjectValidationException(String.Format("Długość numeru NIP nie może przekraczać {0} znaków", ctable.NIPColumn.MaxLength),
																"NIP"));
					}
				    // A NIP with a bad format gives only an ObjectValidationWarning, so it does
				    // not appear among ObjectValidationException errors.
				    // ValidationScope.SkipNipValidation turns this check off.
				    if (!ValidationScope.SkipNipValidation && !string.IsNullOrEmpty(ic.NIP))
				    {
				        bool vIsValid = true;
				        res.Check(FPersons.CheckNIP(ic.NIP, out vIsValid));
				        if (!vIsValid)
				        {
				            res.Add(new ObjectValidationWarning("Niepoprawny numer NIP", "NIP"));
				        }
				    }

					var ic_NIP_UEColumn = ctable.NIP_UEColumn;
					if (!String.IsNullOrEmpty(ic.NIP_UE) && ic.NIP_UE.Length > ic_NIP_UEColumn.MaxLength)
					{
						res.Add(new ObjectValidationException(String.Format("Długość numeru NIP UE nie może przekraczać {0} znaków",
																ic_NIP_UEColumn.MaxLength),
															"NIP_UE"));
					}

					if (!String.IsNullOrEmpty(ic.PESEL) && ic.PESEL.Length > ctable.PESELColumn.MaxLength)
					{
						res.Add(new ObjectValidationException(String.Format("Długość numeru PESEL nie może przekraczać {0} znaków", ctable.PESELColumn.MaxLength),
																"PESEL"));
					}

				    // Same pattern as NIP: the format check can be turned off through
				    // ValidationScope, and an invalid number is a warning, not an error.
				    if (!ValidationScope.SkipPeselValidation && !String.IsNullOrEmpty(ic.PESEL))
				    {
				        bool vIsValid = true;
				        res.Check(FPersons.CheckPESEL(ic.PESEL, out vIsValid));
				        if (!vIsValid)
				        {
				            res.Add(new ObjectValidationWarning("Niepoprawny numer PESEL", "PESEL"));
				        }
				    }

					if (!String.IsNullOrEmpty(ic.REGON) && ic.REGON.Length > ctable.REGONColumn.MaxLength)
					{
						res.Add(new ObjectValidationException(String.Format("Długość numeru REGON nie może przekraczać {0} znaków", ctable.REGONColumn.MaxLength),
																"REGON"));
					}
				    // No ValidationScope flag governs REGON. A failed isOk takes precedence, so at
				    // most one REGON warning is added.
				    if (!String.IsNullOrEmpty(ic.REGON))
					{
                        bool isOk = true;
						bool isProperFormat = true;
						res.Check(FPersons.CheckREGON(ic.REGON, out isProperFormat, out isOk));
						if (!isOk)
						{
							res.Add(new ObjectValidationWarning("REGON jest nieprawidłowy.", "REGON"));
						}
						else
							if (!isProperFormat)
							{
								res.Add(new ObjectValidationWarning("Format numeru REGON jest nieprawidłowy.", "REGON"));
							}
					}

					if (!String.IsNullOrEmpty(ic.LimitCurrency) && ic.LimitCurrency.Length > ctable.LimitCurrencyColumn.MaxLength)
					{
						res.Add(new ObjectValidationException(String.Format("Długość waluty limitu płatności nie może przekraczać {0} znaków",
																ctable.LimitCurrencyColumn.MaxLength),
															"LimitCurrency"));
					}

					if (ic.MainPerson != null)
					{
						// The person's full result is merged, but the summary error is added only
						// when it holds ObjectValidationException entries, so person warnings
						// alone do not make the contractor invalid.
						CResult res1 = new CResult(FPersons.ValidatePerson(ic.MainPerson));
						res.Add(res1);
						if (res1.GetErrors(true, typeof(ObjectValidationException)).Length > 0)
						{
							res.Add(new ObjectValidationException("Główna osoba powiązana z kontrahentem ma nieprawidłowe dane", "MainPerson"));
						}
					}
					if (!CContact.IsNullOrEmpty(ic.Contact))
					{
						// Same rule as for MainPerson: nested warnings are merged, and only nested
						// validation errors add the Contact error.
						CResult res2 = new CResult(FContacts.ValidateContact(ic.Contact));
						res.Add(res2);
						if (res2.GetErrors(true, typeof(ObjectValidationException)).Length > 0)
						{
							res.Add(new ObjectValidationException("Kontakt kontrahenta ma nieprawidłowe dane", "Contact"));
						}
					}
					// A set flag on a contractor that does not qualify is reported only as a
					// warning; CorrectContractor is what clears it.
					if(ic.VATPayerActive && !ShouldVATPayerBeActive(ic))
					{
						res.Add(new ObjectValidationWarning("'Podatnik VAT czynny' dotyczy wyłącznie podatników krajowych (wymagany jest NIP, NIP UE lub REGON)"
						, "VATPayerActive"));
					}
					if (!CBankingInfo.IsNullOrEmpty(ic.BankingInfo))
					{
						// The banking result is merged only when its state is worse than success,
						// so a clean result leaves res unchanged.
						CResult bres1 = new CResult(FBankingInfos.ValidateBankingInfo(ic.BankingInfo, false));
						if (bres1.State > EResultStatus.success)
							res.Add(bres1);
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions thrown during the checks, including the database read, end up in res
				// instead of propagating to the caller.
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// Returns true only if the flag is already set, at least one of NIP, NIP_UE or REGON is
		/// not blank, a Contact exists, and some postal address has Country exactly "PL" or
		/// containing "Polska". For example, flag set, NIP filled, no Contact gives false.
		/// </summary>
		private static bool ShouldVATPayerBeActive(IContractor contractor)
		{
			if (contractor.VATPayerActive) 
			{
				if (!string.IsNullOrWhiteSpace(contractor.NIP) || !string.IsNullOrWhiteSpace(contractor.NIP_UE) || !string.IsNullOrWhiteSpace(contractor.REGON))
				{
					if (contractor.Contact != null)
					{
						// The comparisons are case-sensitive, so a Country of "pl" does not match.
						return contractor.Contact.PostOfficeAddressesTable
							.Any((CPostOfficeAddress a) => (a.Country == "PL") || (a.Country != null && a.Country.Contains("Polska")));
					}
				}
			}
			return false;
		}

		/// <summary>
		/// ShouldVATPayerBeActive returns false whenever the flag is false, so this call can only
		/// clear VATPayerActive, never set it.
		/// </summary>
		public static void CorrectContractor(IContractor contractor)
		{
			contractor.VATPayerActive = ShouldVATPayerBeActive(contractor);
		}

		/// <summary>
		/// Adds, modifies or ignores contractor depending on criteria class mechanism state
		/// </summary>
		/// <param name="ic"></param>
		/// <returns><see cref="IResult"/> with list of exceptions or with string list of ids of added or modified items</returns>
		public static IResult SaveContractor(IContractor ic)
		{
			//Dictionary check
			IResult res = Initialize();
			// An initialization failure is copied into a new result with a descriptive info, so
			// nothing is saved.
			if (res.Error)
			{
				CResult r = new CResult(res);
				r.AddInfo(FContractorsResource.SavingContractor + ": " + FContractorsResource.ContractorInitializeError);
				return r;
			}

			//Ogólna walidacja
			CResult genValidRes = EVRIVIKParamsValidator.Validate(FContractorsResource.SavingContractor, new CParamValidator("ic", ic, null));
			// The null check comes first because building the field validators below reads every
			// property of ic.
			if (genValidRes.Error)
			    return genValidRes;
			genValidRes = EVRIVIKParamsValidator.Validate(FContractorsResource.SavingContractor,
													  new CParamValidator("Shortcut", ic.Shortcut, null, string.Empty),
													  new CParamValidator("Name", ic.Name, null, string.Empty),
													  new CParamValidator("NaturalPerson", ic.NaturalPerson, null),
													  new CParamValidator("PersonKind", ic.PersonKind, null),
													  new CParamValidator("NIP", ic.NIP, null),
													  new CParamValidator("NIP_UE", ic.NIP_UE, null),
													  new CParamValidator("PESEL", ic.PESEL, null),
													  new CParamValidator("REGON", ic.REGON, null),
													  new CParamValidator("Limit", ic.Limit, null),
													  new CParamValidator("LimitAmount", ic.LimitAmount, null),
													  new CParamValidator("LimitCurrency", ic.LimitCurrency, null),
													  new CParamValidator("VIES", ic.VIES, null),
													  new CParamValidator("Negotiation", ic.Negotiation, null),
													  new CParamValidator("Element", ic.Element, null)
			   );
			if (!genValidRes)
				return genValidRes;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					// CompleteRead is set before the save and is not reset afterwards, whatever
					// the outcome.
					ic.CompleteRead = true;
					genValidRes.Check(_SaveContractor(ic));
					// Dla zaktualizowanego kontrahenta zaznacznie że wartości atrybutów wymiarów nie zostały odczytane
					var contractor = ic as CContractor;
					// Other IContractor implementations are left unchanged.
					if (contractor != null)
						contractor.DimAttrsReaded = false;
				}
			}
			catch (Exception e)
			{
				// Both the exception and a formatted "cannot execute" info are recorded, so the
				// caller receives a result instead of an exception.
				genValidRes.Add(e);
				genValidRes.AddInfo(EVRIVIKUtility.FormatString(FSubjectsResource.CannotExe, FContractorsResource.SavingContractor));
			}
			return genValidRes;
		}

		/// <summary>
		/// Generuje prawidłowy numer konta dla konta kontrahenta. Zakłada obecność właściwego konta i najemności Elementu klasyfikacji kontrahenta przekazanego w argumencie.
		/// </summary>
		/// <param name="ic">Kontrahen dla którego ma być wygenerowany numer konta. Jeżeli jest on prawidłowy to kontrahent nie jest zmieniany.</param>
		/// <returns>Wynik wykonania operacji ze statusem, ewentualnymi błędami i dodatkowymi obiektami opisowymi. Przy sukcesie w obiektach Samples jest wygenerowany numer konta, jeżeli kontrahent nie ma już ustawionego, prawidłowego konta.</returns>
		public static IResult GenerateValidAccountNo(IContractor ic)
		{
			IResult res = Initialize();
			if (res.Error)
			{
				CResult r = new CResult(res);
				r.AddInfo(FContractorsResource.SavingContractor + ": " + FContractorsResource.ContractorInitializeError);
				return r;
			}
			// ic, ic.Element and ic.Element.Id are checked in separate calls, so each is
			// dereferenced only after the previous one is known to be non-null.
			CResult cRes = EVRIVIKParamsValidator.Validate(FContractorsResource.SavingContractor, new CParamValidator("ic", ic, null));
			if (cRes.Error)
				return cRes;
			cRes = EVRIVIKParamsValidator.Validate(FContractorsResource.SavingContractor,
				new CParamValidator("Element", ic.Element, null));
			if (!cRes)
				return cRes;
			cRes = EVRIVIKParamsValidator.Validate(FContractorsResource.SavingContractor,
				new CParamValidator("Element.Id", ic.Element.Id, null));
			if (!cRes)
				return cRes;
			string newAccountNo = String.Empty;
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					// The CanChangeScope for FElements, with ModifyReferences, stays open for the
					// duration of the account number generation.
					using (CanChangeScope cc = new CanChangeScope(typeof(FElements), DataChangeType.ModifyReferences))
					{
						// The finally block resets the static flag even when generation throws.
						// Being static, the flag is visible to any code that reads it while the
						// call runs.
						m_InternalCall = true;
						try
						{
							cRes.Add(FElements.GenerateValidAccountNo(ic.Element.Id, out newAccountNo));
						}
						finally
						{
							m_InternalCall = false;
						}
					}
				}
			}
			catch(Exception e)
			{
				cRes.Add(e);
			}
			// AccountNo is assigned only on success; on failure the contractor's element keeps its
			// previous number.
			if (cRes.Success)
			{
				ic.Element.AccountNo = newAccountNo;
			}
			return cRes;
		}

		private static IResult _SaveContractor(IContractor ic)
		{
			/*
			 * Operacja: 
			 * 1. Jeżeli kontrahent istnieje (wartość Id != CIdentifier.Empty): 
			 *     - jeżeli istnieje akceptuj
			 *     - jeżeli nie istnieje dodaj
			 * 2. Jeżeli kontrahent nie istnieje (wartość Id == CIdentifier.Empty) => dodaj 
			 */
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.SavingContractor, new CParamValidator("ic", ic, null));
			if (res.Error)
				return res;
			try
			{
				// ObjectWriteScope(ic) supplies ParentAction, which describes the enclosing write,
				// and receives Action and any conflicts set below. The FElements scope allows adds
				// and reference changes while the contractor is written.
				using (new CanChangeScope(typeof(FElements), DataChangeType.Add, DataChangeType.ModifyReferences))
				using (new ObjectWriteScope(ic))
				{
					CompliedCriteria compliedCriteria;
					// Only a top-level save (ParentAction None) runs the criteria check. A save
					// nested in a New or Update starts from an empty CompliedCriteria and falls
					// through to the lookup by Id.
					if (ObjectWriteScope.ParentAction == WriteAction.None || ObjectWriteScope.ParentAction == WriteAction.New || ObjectWriteScope.ParentAction == WriteAction.Update)
					{
						if (ObjectWriteScope.ParentAction == WriteAction.None)
						{
							if (!res.Check(FCriteria.CheckCriteria(ic, false, out compliedCriteria)))
								return res;
						}
						else
						{
							compliedCriteria = new CompliedCriteria();
						}
						// Fallback when no criteria are defined or none matched. An Empty Id means
						// New; otherwise the row is read by Id and gives Update if found and New
						// if missing, so a contractor whose Id is not in the table gets added. A
						// failed read returns with an info.
						if (compliedCriteria.DefinedCriteriaCount == 0 || compliedCriteria.Count == 0)
						{
							if (ic.Id.Equals(CIdentifier.Empty))
								compliedCriteria.Add(new CompliedCriterion(WriteAction.New, null, null));
							else 
							{
								DSSubjects.ContractorsDataTable ctable;
								if (res.Check(_GetContractor(ic.Id, out ctable)))
								{
									if (ctable != null && ctable.Rows.Count > 0)
										compliedCriteria.Add(new CompliedCriterion(WriteAction.Update, new[] { ic.Id },
																					new[] { (IIdentifiable)ic }));
									else
										compliedCriteria.Add(new CompliedCriterion(WriteAction.New, null, null));
								}
								else
								{
									res.AddInfo(FContractorsResource.SavingContractor + ": " + FContractorsResource.ContractorTableReadError);
									return res;
								}
							}
						}
					}
					else
					{
						// Any other parent action is passed down unchanged as the single
						// criterion.
						compliedCriteria = new CompliedCriteria();
						compliedCriteria.Add(new CompliedCriterion(ObjectWriteScope.ParentAction, null, null));
					}
					// During replication the element kind is looked up by the Guid of the
					// contractors dictionary id. If no kind is found, the element's ElementKind is
					// left as it was.
					if(ReplicationScope.ReplicationInProgress)
					{
						IIdentifier vElementKindId = null;
						if (!res.Check(GetContractorsDictId(out vElementKindId)))
							return res;
							IElementKind vElKind = null;
						if (!res.Check(FElementKind.GetElementKindByGuid(vElementKindId.GuidId, out vElKind)))
							return res;
						if (vElKind != null)
							ic.Element.ElementKind = vElKind.Id;
					}
					// Each criterion runs in order, with ObjectWriteScope.Action set before its
					// dispatch, so several criteria lead to several writes of the same contractor.
					foreach (CompliedCriterion compliedCriterion in compliedCriteria)
					{
						ObjectWriteScope.Action = compliedCriterion.Action;
						switch (compliedCriterion.Action)
						{
							case WriteAction.New:
								res.Check(_AddContractor(ic));
								break;
							case WriteAction.Update:
								res.Check(_ModifyContractor(ic));
								break;
							case WriteAction.PendingDuplicate:
							case WriteAction.ApprovedDuplicate:
								// Conflicts are recorded in the write scope first, and the
								// duplicate is then stored as a new contractor.
								ObjectWriteScope.SetConflicts(ic, compliedCriterion, compliedCriterion.Ids);
 								res.Check(_AddContractor(ic)); // Zmiana modyfikacji konflikta na nowy kontrahent.
								break;
							case WriteAction.Reject:
								// Reject and NoChange write nothing; they only add an exception or
								// a warning to the result.
								res.Add(new ObjectSaveRejectedException());
								break;
							case WriteAction.NoChange:
								res.Add(new ObjectSaveIgnoredWarning());
								break;
							case WriteAction.Supplement:
								// Supplement saves only the contractor's Element, not the
								// contractor record.
								res.Check(FElements.SaveElement(ic.Element));
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			// The generic save-error info is appended only when some step reported an error.
			if(res.Error)
			{
				res.AddInfo(FContractorsResource.SaveContractorError);
			}
			return res;
		}

		/// <summary>
		/// Takes a failed save result, looks up the existing contractors it clashes with, and
		/// returns the same res with those errors reinterpreted.
		/// </summary>
		private static CResult DalSaveExceptionsInterpreter(CResult res, IContractor contractor, out IList<IIdentifier> conflictedIds)
		{
			// conflictedIds is always a non-null list, and it stays empty when res was successful.
			conflictedIds = new List<IIdentifier>();
			if (!res.Success)
			{
				// The lookups run under a TransScope created with RequiresNew.
				using (new TransScope(TransactionScopeOption.RequiresNew))
				{
					List<string> columnsNames = new List<string>();
					DSSubjects dset = new DSSubjects();
					var errors = res.GetErrors(false, typeof(DALSaveUQConstraintException));
					List<Exception> removable = new List<Exception>();
					foreach (var e in errors)
					{
						if (e is DALSaveUQConstraintException)
						{
							var ue = e as DALSaveUQConstraintException;
							if (ue.TableName == "Contractors")
							{
								foreach (string s in ue.ColumnsNames)
								{
									// For a Guid uniqueness violation, the contractors sharing the
									// Guid are collected and "Id.GuidId" is recorded as the
									// conflicting column.
									if (s == "Guid")
									{
										res.AddInfo(EVRIVIKUtility.FormatString("Istnieje już kontrahent o globalnym identyfikatorze \"{0}\"", contractor.Id.GuidId.ToString()));
										columnsNames.Add("Id.GuidId");
										CCondition c =
											new CCondition(dset.Contractors.GuidColumn,
                                                        contractor.Id.GuidId);
										DREnumerable<CContractor> erc;
										IResult dreRes = _GetContractors(out erc, false, c);
										// A lookup error returns immediately with the ids gathered
										// so far and without the summary conflict exception; the
										// other lookups below do the same.
										if (dreRes.Error)
										{
											res.Add(dreRes);
											return res;
										}
										if (erc != null)
										{
											using (erc)
											{
												foreach (CContractor cc in erc)
													conflictedIds.Add(cc.Id);
											}
										}
										// Only the first Guid column of each constraint error is
										// handled, and only such an error is removed. Errors on
										// other columns or tables stay in res.
										removable.Add(e);
										break;
									}

								}

							}
						}
					}
					// Removal happens after the loop, so the collection being iterated is not
					// changed during iteration.
					if (removable.Count > 0)
						res.RemoveError(removable.ToArray());
					// errors now holds the ObjectConflictException entries, and the final
					// condition tests this list.
					errors = res.GetErrors(true, typeof(ObjectConflictException));
					foreach (var e in errors)
					{
						if (e is ObjectConflictException)
						{
							ObjectConflictException oce = (ObjectConflictException)e;
							// A person conflict is resolved to contractors by the conflicting
							// person's Guid.
							if (oce.ObjectType == typeof(CPerson))
							{
								CCondition cc = new CCondition(dset.Persons.GuidColumn, oce.ConflictedGuid);
								DREnumerable<CContractor> erc;
								IResult dreRes = _GetContractors(out erc, false, cc);
								if (dreRes.Error)
								{
									res.Add(dreRes);
									return res;
								}
								if (erc != null)
								{
									using (erc)
									{
										foreach (CContractor cc2 in erc)
											conflictedIds.Add(cc2.Id);
									}
								}
							}
							else if (oce.ObjectType == typeof(CElement) && oce.ObjectPath == "CContractor.CElement")
							{
								string field = oce.ConflictedFields.Count > 0 ? oce.ConflictedFields[0] : string.Empty;
								if (field == "Shortcut")
								{
									res.AddInfo(EVRIVIKUtility.FormatString("Istnieje już kontrahent o skrócie \"{0}\"", contractor.Element.Shortcut));
									CCondition cc = new CCondition(dset.Elements.ShortcutColumn, contractor.Element.Shortcut);
									DREnumerable<CContractor> erc;
									IResult dreRes = _GetContractors(out erc, false, cc);
									if (dreRes.Error)
									{
										res.Add(dreRes);
										return res;
									}
									if (erc != null)
									{
										using (erc)
										{
                                            foreach (CContractor cc2 in erc)
												conflictedIds.Add(cc2.Id);
										}
									}

								}
								else if (field == "AccountNo")
								{
									res.AddInfo(EVRIVIKUtility.FormatString("Istnieje już kontrahent, którego numer konta Elementu (AccountNo) ma wartość \"{0}\"", contractor.Element.AccountNo));
									CCondition cc = new CCondition(dset.Elements.AccountNoColumn, contractor.Element.AccountNo);
									DREnumerable<CContractor> erc;
									IResult dreRes = _GetContractors(out erc, false, cc);
									if (dreRes.Error)
									{
										res.Add(dreRes);
										return res;
									}
									if (erc != null)
									{
										using (erc)
										{
											foreach (CContractor cc2 in erc)
												conflictedIds.Add(cc2.Id);
										}
									}
								}
							}
						}
					}
					// && binds tighter than ||, so a conflict exception is added when ids were
					// found or any conflict errors exist. Example: a Guid violation matching two
					// contractors gives two ids and one new exception marked UnDecided, while the
					// original constraint error is removed.
					if (conflictedIds.Count > 0 || errors != null && errors.Length > 0)
					{
						ObjectConflictException oe = new ObjectConflictException(contractor, conflictedIds, columnsNames, ConflictStatus.UnDecided);
						res.Add(oe);
					}
				}
			}
			return res;
		}
	}
}
