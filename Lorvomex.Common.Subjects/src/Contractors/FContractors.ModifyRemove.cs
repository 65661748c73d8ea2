/*
 * Updates and deletes contractor records together with the main person, contact, banking info and
 * classification elements linked to them. A modification validates the input and asks listeners
 * whether the change is allowed. It then reads the stored row and, inside one transaction, saves
 * the contact, banking info and main person, drops superseded records, writes the row and then the
 * person relation and elements. Removal first takes the application state lock and checks the
 * common-data state and permissions. It then resolves the GUID and deletes the elements, the row,
 * persons left without relations and unreferenced contacts and banking infos, raising change
 * events before and after commit. The static m_InternalCall flag and
 * SessionData.JustRemovingPersonId are shared state, set around nested calls and always reset in
 * finally blocks. Changes made in other sessions arrive through a notification handler and are
 * re-raised locally.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Application;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.Subjects.Contractors
{
	///<summary>Klasa metod biznesowych modułu "Kontrahenci".</summary>
	public static partial class FContractors
	{
		/// <summary>
		/// Ensures a PersonsContractors row links the contractor to its main person, then
		/// classifies that person as "CCP" and signals the person as modified. With adding true, no
		/// lookup is made and a new relation row is always written. Otherwise the pair (contractor
		/// GUID, person GUID) is searched first. A contractor without a main person returns success
		/// at once, so no classification happens either.
		/// </summary>
		private static IResult _SaveMainPersonRelations(IContractor icontractor, 
			bool adding)
		{
			const string saveName = "Zapisywanie głównej osoby kontrahenta";

			CResult reVal = EVRIVIKParamsValidator.Validate(saveName, 
				new CParamValidator("icontractor", icontractor, null));
			if (reVal.Error)
				return reVal;

			if (icontractor.MainPerson == null)
				return reVal;

			// Every write below happens inside a write scope for PersonsContractorsRow. The
			// scope's IsConflictAction decides whether the row is saved or only registered as a
			// conflict.
			using (new ObjectWriteScope(typeof(DSSubjects.PersonsContractorsRow)))
			{
				DSSubjects.PersonsContractorsDataTable personsContractorsTable = 
					new DSSubjects.PersonsContractorsDataTable();

				//Błyskawiczne sprawdzenie istnienia podobnej relacji w bazie:
		
				bool relationFound = false;
				if (!adding)
				{
					CDALRequest requestFindRelations = new CDALRequest(
						personsContractorsTable, new ICondition[] { 
							new CCondition(personsContractorsTable.ContractorGuidColumn,
								icontractor.Id.GuidId),
							new CCondition(personsContractorsTable.PersonGuidColumn,
								icontractor.MainPerson.Id.GuidId) });
					if (!reVal.Check(DALFExec.ExecuteCmd(requestFindRelations)))
						return reVal;

					// Only exactly one matching row counts as an existing relation.
					relationFound = personsContractorsTable.Count == 1;
				}

				if (!relationFound)
				{
					DSSubjects.PersonsContractorsRow personRelationRow =
						personsContractorsTable.NewPersonsContractorsRow();
					// The new relation gets a fresh GUID and PersonOrder 0.
					personRelationRow.Guid = Guid.NewGuid();
					personRelationRow.ContractorGuid = icontractor.Id.GuidId;
					personRelationRow.PersonGuid = icontractor.MainPerson.Id.GuidId;
					personRelationRow.PersonOrder = 0;
					personsContractorsTable.AddPersonsContractorsRow(personRelationRow);

					// In conflict mode the row is handed to FConflicts with its Id and Guid
					// columns and is not written. Otherwise it goes through the reserved save
					// command.
					if(ObjectWriteScope.IsConflictAction)
					{
						if(!reVal.Add(FConflicts.RegisterConflictInScope(personRelationRow,
							personsContractorsTable.IdColumn,
							personsContractorsTable.GuidColumn)))
							return reVal;
					}
					else
					{
						if (!reVal.Check(DALFExec.ExecuteCmd(
								DALMaker.MakeRequest("EVRIVIKReservedCommandSave", personsContractorsTable))))
							return reVal;
					}
				}

				/* Sprawdzenie klasyfikacji osoby jako "CCP":
				 * czyli w grupie "Rodzaj osoby" należy ją dopasować do klasyfikacji
				 * "Cywilnoprawna" */
				Dictionary<IIdentifier, object> personParams = new
					Dictionary<IIdentifier, object>();
				personParams.Add(FPersons.dim_CCP_id, true);
				// The classification result is merged into reVal without an early return, so
				// OnModifiedPerson still runs when classification fails.
				reVal.Check(FClasifications.ClasifyRecord(
					FPersons.PersonKindClasificationId,
					icontractor.MainPerson.Id, personParams));

				FPersons.OnModifiedPerson(icontractor.MainPerson.Id);
			}
			return reVal;
		}

		/// <summary>
		/// Writes an edited contractor over its stored row. If no row matches, a
		/// ContractorNotFoundException is reported and nothing is created. Exceptions thrown
		/// anywhere inside are collected into reVal. OnModifiedContractor is called only when the
		/// whole result is a success.
		/// </summary>
		private static IResult _ModifyContractor(IContractor icontractor)
		{
			string modifyName = FContractorsResource.ModifyContractor;
			CResult reVal = EVRIVIKParamsValidator.Validate(modifyName,
				new CParamValidator("icontractor", icontractor, null));
			if (reVal.Error)
				return reVal;

			// Listeners can veto the modification before any data is read or changed.
			if (!reVal.Check(CanChangeContractor(new CancelContractorChangingEventArgs(
				icontractor.Id, DataChangeType.Modify))))
				return reVal;

			/* VAT-U: 2011-09-14
			   Gdy mamy mało prawd. sytuacje, że podczas INSERTa danych kontrahenta
			   wprowadzePLONO banking info lub contact (jako kopia tego z osoby
			   głównej, aby zaoszczędzić operatorowi pracy) - wtedy muszą zostać wyczyszczone
			   identyfikatory tych atrybutów kontrahenta
			   
			   W przeciwnym wypadku nie zostaną one utworzone jako osobne byty i możliwe 
			   będzie ich implicite powstanie podczas aktualizacji osoby głównej, 
			   co z kolei doprowadzi do kolizji Contact_contact_UNIQUE (z kontaktem 
			   para adres-osoba) i jako ConstraintViolationException zakończy wykonanie 
			   operacji modyfikacji kontrahenta...
			 */

			if (!icontractor.NaturalPerson)
			{
				if (icontractor.MainPerson != null && !CContact.IsNullOrEmpty(icontractor.Contact) &&
					icontractor.ContactId.Equals(icontractor.MainPerson.ContactId))
				{
					icontractor.MainPerson.Contact = new CContact(icontractor.Contact);
					// Sztuczna wymuszona zmiana GUID, aby uniknąć kolizji KEY:
					CIdentifier newKeyedContactId = new CIdentifier(Guid.NewGuid());
					icontractor.MainPerson.Contact.Id = newKeyedContactId;
					icontractor.MainPerson.ContactId = newKeyedContactId;

					/* Dla pozostałych identyfikatorów w konakcie też wymuszamy zmianę 
                       aby później nie było problemow z ich wstawianiem 
                       jeśli nie zmieniamy identyfiaktorów to na tabeli contactdetail jest problem z kolidjami klucza
                       ze względu na uzycie kdetail_order jako klucza                                                                    
					 */
                    foreach (var contactDetail in icontractor.MainPerson.Contact.Details)
                    {
                        // Null details are skipped; each remaining detail gets a new identifier so
                        // the copied contact is inserted as new detail rows.
                        if (contactDetail != null)
                        {
                            contactDetail.Id = new CIdentifier(Guid.NewGuid()); 
                        }
                    }                    
				}

				if (icontractor.MainPerson != null &&
					!CBankingInfo.IsNullOrEmpty(icontractor.BankingInfo) &&
					icontractor.BankingInfoId.Equals(icontractor.MainPerson.BankingInfoId))
				{
					icontractor.MainPerson.BankingInfo = new Lorvomex.Common.Subjects.BankingInfos.CBankingInfo(
						icontractor.BankingInfo);
                    //Sztuczna wymuszona zmiana GUID, aby uniknąć kolizji KEY:                    
                    CIdentifier newKeyedBankingInfoId = new CIdentifier(Guid.NewGuid());
                    icontractor.MainPerson.BankingInfo.Id = newKeyedBankingInfoId;
                    icontractor.MainPerson.BankingInfoId = newKeyedBankingInfoId;

					// Accounts of the copied banking info get new identifiers and lose their
					// MainElement reference, so they are stored as separate records.
					foreach(var account in icontractor.MainPerson.BankingInfo.Accounts) 
					{
						account.Id = new CIdentifier(Guid.NewGuid());
						account.MainElement = null;
					}
				}
			}

			//Elementy do zapisu
			IContractor oldContractor = null;
			// These start as the contractor's own contact and banking info. For a natural person
			// they may be replaced by the main person's below.
			IContact contactToSave = icontractor.Contact;
			IBankingInfo bankingInfoToSave = icontractor.BankingInfo;
			IElement mainElement = icontractor.Element;
			// The classification element takes its shortcut and title from the contractor now. It
			// is saved only near the end, after the row and relations.
			mainElement.Shortcut = icontractor.Shortcut;
			mainElement.Title = icontractor.Name;
			try
			{
				DSSubjects.ContractorsDataTable contractorsTable = new 
					DSSubjects.ContractorsDataTable();
				// The stored row is read by the contractor identifier, matching either the Id or
				// the Guid column.
				reVal.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(
					contractorsTable, 
					DALMaker.MakeIdentifierCondition(icontractor.Id,
						contractorsTable.IdColumn, contractorsTable.GuidColumn))));
				if (reVal.Success)
				{
					if (contractorsTable.Rows.Count > 0)
					{
						DSSubjects.ContractorsRow contractorsRow = 
							contractorsTable.Rows[0] as DSSubjects.ContractorsRow;
						//Usunięcie już niepotrzebnych relacji z bazy
						Guid oldContactGuid = Guid.Empty, oldBankingInfoGuid = Guid.Empty;
						// Old contact and banking GUIDs of the stored main person are collected
						// only when all three hold: the stored NaturalPerson value is below 1, the
						// new PersonKind is above ContactOnly, and a main person is stored. These
						// GUIDs are removal candidates after the new data is saved.
						if ((contractorsRow.NaturalPerson < 1) &&
                            (icontractor.PersonKind > ContractorPersonKind.ContactOnly) && //Tylko wtedy analizujemy kontraktor.PersonKind 
                            (!contractorsRow.IsMainPersonNull()))
						{
							DSSubjects.PersonsDataTable relatedPersonDataTable = null;
							reVal.CheckAndVerify(FPersons.GetPerson(
								new CIdentifier(contractorsRow.MainPerson), out relatedPersonDataTable));
							if ((relatedPersonDataTable != null) && (relatedPersonDataTable.Rows.Count == 1))
							{
								DSSubjects.PersonsRow relatedPersonsRow = relatedPersonDataTable.Rows[0] as DSSubjects.PersonsRow;
								if (!relatedPersonsRow.IsContactGuidNull())
									oldContactGuid = relatedPersonsRow.ContactGuid;
								if (!relatedPersonsRow.IsBankingInfoGuidNull())
									oldBankingInfoGuid = relatedPersonsRow.BankingInfoGuid;
							}
						}
						using (TransScope trans = new TransScope())
						{
							// Permission checks are skipped when the session works on common data.
							if (Lorvomex.Common.Defs.FCommonServer.CurrentSession.CommonDataSessionState != CommonDataState.CommonData)
							{
								/* VAT-U: 2012-02-03
								Zastosowaliśmy trik pozwalający sprawdzić, czy użytkownik ma uprawnienie
								* do zmiany nazwy... (bo to coś znaczy w kontekście) ale nie chcielibyśmy 
								sprawdzać go, gdy użytkownik tylko wyedytował telefon...
								*/
								using (PermissionScope pScope = new PermissionScope(
									PermissionScopeOption.UseInherited, 
									new PermissionRequest[] { EditPermissionRequest }))
								{
									// The stricter identifying-edit permission scope is entered
									// only when shortcut, name or NIP differ from the stored row.
									// A phone-only edit needs just the edit permission.
									if (contractorsRow.Shortcut != icontractor.Shortcut
										|| contractorsRow.Name != icontractor.Name
										|| contractorsRow.NIP != icontractor.NIP)
									{
										using (PermissionScope pScope2 = new PermissionScope(
											PermissionScopeOption.UseInherited,
											new PermissionRequest[] { EditIdentifyPermissionRequest }))
										{
											//Dummy!
										}
									}
								}
							}

							if (icontractor.NaturalPerson)
							{
								// For a natural person, an empty contractor banking info or
								// contact is taken from the main person.
								if (CBankingInfo.IsNullOrEmpty(bankingInfoToSave) &&
									!CBankingInfo.IsNullOrEmpty(icontractor.MainPerson.BankingInfo))
									bankingInfoToSave = icontractor.MainPerson.BankingInfo;
								if (CContact.IsNullOrEmpty(contactToSave) &&
									!CContact.IsNullOrEmpty(icontractor.MainPerson.Contact))
									contactToSave = icontractor.MainPerson.Contact;
							}

							// Both saves are attempted before the error check below, so a failing
							// banking info save does not stop the contact save.
							if (!CBankingInfo.IsNullOrEmpty(bankingInfoToSave))
							{
								reVal.CheckAndVerify(FBankingInfos.SaveBankingInfo(bankingInfoToSave));
								icontractor.BankingInfo = bankingInfoToSave;
							}
							if (!CContact.IsNullOrEmpty(contactToSave))
							{
								reVal.Check(FContacts.SaveContact(contactToSave));
								icontractor.Contact = contactToSave;
							}

							if (icontractor.NaturalPerson)
							{
								// The main person is pointed at the same saved objects as the
								// contractor.
								icontractor.MainPerson.BankingInfo = bankingInfoToSave;
								icontractor.MainPerson.Contact = contactToSave;
								// If the saved record still carries the old GUID, that GUID is
								// cleared so it is not removed later. Example: old contact G1,
								// saved contact G1 → kept; saved contact G2 → G1 removed after the
								// main person is saved.
								if (bankingInfoToSave != null && 
									!bankingInfoToSave.Id.GuidId.Equals(Guid.Empty) &&
									oldBankingInfoGuid == bankingInfoToSave.Id.GuidId)
								{
									oldBankingInfoGuid = Guid.Empty;
								}
								if (contactToSave != null &&
									!contactToSave.Id.GuidId.Equals(Guid.Empty) &&
									oldContactGuid == contactToSave.Id.GuidId)
								{
									oldContactGuid = Guid.Empty;
								}
								icontractor.MainPerson.Nip = icontractor.NIP;
								icontractor.MainPerson.Pesel = icontractor.PESEL;
                                icontractor.MainPerson.Nip = icontractor.NIP;
                                icontractor.MainPerson.Pesel = icontractor.PESEL; 
							}

							if (reVal.Error)
								return reVal;
							// The main person is saved only after both saves above succeeded.
							reVal.Check(_SaveMainPerson(icontractor));
							if (reVal.Error)
								return reVal;

							// Failures of these removals are collected but not checked until after
							// the contractor row has been saved.
							if (!oldBankingInfoGuid.Equals(Guid.Empty))
							{
								reVal.Check(FBankingInfos.RemoveBankingInfo(
									new CIdentifier(oldBankingInfoGuid)));
							}
							if (!oldContactGuid.Equals(Guid.Empty))
							{
								reVal.Check(FContacts.RemoveContact(
									new CIdentifier(oldContactGuid)));
							}

							// An absent main person leaves the GUID empty, which is stored as a
							// null MainPerson column.
							var mainPersonGuid = Guid.Empty;
							if (icontractor.MainPerson != null)
							{
								mainPersonGuid = icontractor.MainPerson.Id.GuidId;
							}

							contractorsRow.Shortcut = icontractor.Shortcut;
							contractorsRow.Name = icontractor.Name;
							// PersonKind is stored as a byte in the NaturalPerson column, the
							// column tested with "< 1" when old GUIDs are collected.
							contractorsRow.NaturalPerson = Convert.ToByte(icontractor.PersonKind);
							contractorsRow.NIP = icontractor.NIP;
							contractorsRow.NIP_UE = icontractor.NIP_UE;
							contractorsRow.PESEL = icontractor.PESEL;
							contractorsRow.REGON = icontractor.REGON;
							contractorsRow.Note = icontractor.Note;
							contractorsRow.LimitFlag = icontractor.Limit;
							contractorsRow.LimitCurrency = icontractor.LimitCurrency;
							contractorsRow.LimitAmount = icontractor.LimitAmount;
							contractorsRow.VIES = icontractor.VIES;
							contractorsRow.Negotiation = icontractor.Negotiation;
							contractorsRow.VATPayerActive = icontractor.VATPayerActive;
							contractorsRow.LinkedUnit = icontractor.LinkedUnit;
							
							
							if (mainPersonGuid == Guid.Empty)
							{
								contractorsRow.SetMainPersonNull();
							}
							else
							{
								contractorsRow.MainPerson = mainPersonGuid;
							}
							
							
							//contractorsRow.MainElement - nie chcemy nadpisywać (bo go nie mamy! :)
							
							if (CContact.IsNullOrEmpty(icontractor.Contact))
							{
								contractorsRow.SetContactGuidNull();
							}
							else
							{
								contractorsRow.ContactGuid = icontractor.Contact.Id.GuidId;
							}
							if (CBankingInfo.IsNullOrEmpty(icontractor.BankingInfo))
							{
								contractorsRow.SetBankingInfoGuidNull();
							}
							else
							{
								contractorsRow.BankingInfoGuid = icontractor.BankingInfo.Id.GuidId;
							}

							// Writes the modified row; an error here ends the method before
							// relations and elements are touched.
							reVal.Add(DALFExec.ExecuteCmd(
								"EVRIVIKReservedCommandSave", contractorsTable));
							if (reVal.Error)
								return reVal;

							// adding is false, so an existing relation is looked up instead of
							// duplicated.
							reVal.Check(_SaveMainPersonRelations(icontractor, false));
							if (reVal.Error)
								return reVal;

							/* Dodane w r. 4963, aby zapewnić automatyczne tworzeliście elementu klasyfikacji
							 * przy modyfikacji kontrahenta z istniejącym, ale pustym id elementu:
							 */
							Guid mainElementId = contractorsRow.MainElement;
							reVal.Check(_ModifyContractorAdditionalElements(icontractor));
							if (reVal.Success)
							{
								// The flag is reset in finally so it cannot stay set if
								// SaveElement throws.
								m_InternalCall = true;
								try
								{
									/* Ustawiamy główny element kontrahenta na zapisywany element,
									 * aktualizujemy relacje struktury:
									 */
									reVal.Add(FElements.SaveElement(mainElement));
								}
								finally
								{
									m_InternalCall = false;
								}
                                ((CContractor)icontractor).Element = mainElement;
								if (reVal.Success)
								{
									//Jest podstawa do wyemitowania zdarzenia: 
									reVal.Check(Invoke_Synchronous_ContractorChanged(
										new ContractorChangedEventArgs(oldContractor, icontractor,
										DataChangeType.Modify)));
								}
								if (reVal.Success)
								{
									// Complete is reached only when the element save and the event
									// succeeded. Every earlier return skips it.
									trans.Complete();
								}
							}
						} //using (TransScope trans = new TransScope())
					} //if (contractorsTable.Rows.Count > 0)
					else
					{
						/* Byłoby co najmniej dziwne, gdybyśmy w tej sytuacji cichaczem zamierzali 
						 * utworzyć nowy wiersz w kontrahentach ;)
						 */
						reVal.Add(new ContractorNotFoundException(icontractor.Id));
					}
				} //if (reVal.Success)
			}
			catch (Exception exception)
			{
				// A caught exception turns the result into a failure, so OnModifiedContractor
				// below is not called.
				reVal.Add(exception);
			}

			if (reVal.Success) 
			{
				OnModifiedContractor(icontractor.Id);
			}
			return reVal;
		}




        /// <summary>
        /// Checks that both the contractor and its Id are present, then delegates to
        /// RemoveContractor under the application state lock.
        /// </summary>
        [Obsolete("Używać RemoveContractor(IIdentifier id)")]
        public static IResult DeleteContractor(IContractor contractor)
        {
            CResult reVal = EVRIVIKParamsValidator.Validate(FContractorsResource.RemoveContractor,
                new CParamValidator("contractor", contractor, null));
            if (reVal.Error)
                return reVal;
            reVal.Append(EVRIVIKParamsValidator.Validate(FContractorsResource.RemoveContractor,
                new CParamValidator("contractorId", contractor.Id, null)));
            if (reVal.Error)
                return reVal;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    reVal.Add(RemoveContractor(contractor.Id));
                }
            }
            catch (Exception exception)
            {
                reVal.Add(exception);
            }
            return reVal;
        }


		/// <summary>
		/// Fills id.GuidId from the database when the identifier is not global, changing the
		/// caller's object. Global identifiers come back unchanged without a read. Example: a local
		/// identifier with Id 42 reads its row and gets that row's Guid. A missing row yields a
		/// ContractorNotFoundException or a ContractorNotFoundWarning, as notFoundException
		/// selects.
		/// </summary>
		private static IResult _SupplyContractorGuid(IIdentifier id,
			bool notFoundException)
		{
			CResult reVal = EVRIVIKParamsValidator.Validate(
				FContractorsResource.SupplyContractorGuid,
				new CParamValidator("id", id, null, CIdentifier.Empty));
			if (!reVal)
				return reVal;

			if ((id.Kind & IdentifierKind.Global) == IdentifierKind.Global)
				return reVal;

			try
			{
				DSSubjects.ContractorsDataTable contractor;
				reVal.Add(_GetContractor(id, out contractor));
				if ((contractor == null) || (contractor.Rows.Count <= 0))
				{
					if (notFoundException)
					{
						reVal.Add(new ContractorNotFoundException(id));
					}
					else
					{
						reVal.Add(new ContractorNotFoundWarning(id));
					}
					return reVal;
				}
				DSSubjects.ContractorsRow contractorsRow = contractor.Rows[0] as DSSubjects.ContractorsRow;
				id.GuidId = contractorsRow.Guid;
			}
			catch (Exception exception)
			{
				reVal.Add(exception);
			}

			return reVal;
		}

		/// <summary>
		/// Public entry point for deleting a contractor. It rejects empty identifiers and requires
		/// Initialize to succeed. Outside replication, it refuses deletion while the session is in
		/// CommonData or WithCommonData state. On an exception it adds an info line naming the
		/// failed operation.
		/// </summary>
		public static IResult RemoveContractor(IIdentifier contractorId)
		{
			CResult reVal = EVRIVIKParamsValidator.Validate(FContractorsResource.RemoveContractor,
				new CParamValidator("contractorId",
				contractorId, null, CIdentifier.Empty));
			if (reVal.Error)
				return reVal;
			if (!reVal.Check(Initialize()))
				return reVal;

			try
			{
				using (var sLock = FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					if (!ReplicationScope.ReplicationInProgress)
					{
						if ((FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData) ||
							(FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData))
						{
							reVal.Add(new CannotDeleteWithCommonDataException(
							    "kontrahenta"));
							return reVal;
						}
					}

					using (new PermissionScope(PermissionScopeOption.UseInherited,
						RemoveContractorPermissionRequest))
					{
						// Warning mode is used, so a contractor that does not exist ends the call
						// with a warning instead of an error.
						reVal.Check(_SupplyContractorGuid(contractorId, false));
						if (!reVal || reVal.HasWarnings(true, typeof(ContractorNotFoundWarning)))
							return reVal;
 
						//Metoda poniżej dzieli odpowiedzialność za usunięcie na kilka niezależnych procedur
						reVal.Check(_RemoveContractor(contractorId));
					} 
				}
			}
			catch (Exception exception)
			{
				reVal.Add(exception);
				reVal.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe,
					FContractorsResource.RemoveContractor));
			}
			return reVal;
		}

		/// <summary>
		/// Carries out the deletion in a fixed order inside one transaction. The order is:
		/// cancellation check, element removal, relation read, row delete, orphaned persons, then
		/// contact and banking info, then the main element. Events follow, and the change event is
		/// raised a second time only after Complete.
		/// </summary>
		private static IResult _RemoveContractor(IIdentifier contractorId)
		{
			CResult reVal = EVRIVIKParamsValidator.Validate(
				FContractorsResource.RemoveContractor,
				new CParamValidator("contractorId",
					contractorId, null, CIdentifier.Empty));
			reVal.Add(EVRIVIKParamsValidator.Validate(FContractorsResource.RemoveContractor,
				new CParamValidator("contractorId.GuidId", 
				contractorId.GuidId, ((contractorId.Kind & IdentifierKind.Global)
				== IdentifierKind.Global))));

			if (reVal.Error)
				return reVal;

			try
			{
				using (new PermissionScope(PermissionScopeOption.UseInherited,
					RemoveContractorPermissionRequest))
				{
					if (!reVal.Check(CanChangeContractor(new
						CancelContractorChangingEventArgs(contractorId, 
						DataChangeType.Delete))))
					{
						return reVal;
					}
 
					DSSubjects.ContractorsDataTable contractor;
					if (!reVal.Check(_GetContractor(contractorId, out contractor)))
						return reVal;
					if ((contractor == null) || (contractor.Rows.Count <= 0))
					{
						reVal.Add(new ContractorNotFoundWarning(contractorId));
						return reVal;
					}
					DSSubjects.ContractorsRow contractorsRow = contractor.Rows[0] as DSSubjects.ContractorsRow;
					// The identifier is rebuilt from the row so later calls and events carry both
					// Id and Guid.
					contractorId = new CIdentifier(contractorsRow.Id,
						contractorsRow.Guid);

					using (new CanChangeScope(typeof(FElements), 
						DataChangeType.Delete))
					{
						using (TransScope trans = new TransScope())
						{
							string reason;
							// A listener can cancel the removal with a reason, reported as a
							// warning plus info text.
							if (!OnRemovingContractor(contractorId, out reason))
							{
								reVal.Add(new ContractorActionCancelledWarning(
									FContractorsResource.Ex_RemovingContractorCancelled));
								reVal.AddInfo(reason);
								return reVal;
							}
							
							if (reVal.Check(_RemoveContractorsElements(contractorId)).Error)
								return reVal;

							DSSubjects.PersonsContractorsDataTable personsContractors = 
								new DSSubjects.PersonsContractorsDataTable();
							if (!reVal.Check(DALFExec.ExecuteCmd(new CDALRequest(personsContractors,
								new ICondition[] { new CCondition(personsContractors.ContractorGuidColumn,
								contractorId.GuidId) }))))
							{
								return reVal;
							}

							IList<Guid> mainPersons = new List<Guid>();
							if (reVal.Success)
							{
								foreach (DSSubjects.PersonsContractorsRow personsContractor in
									personsContractors)
								{
									// Person GUIDs are gathered before the contractor row is
									// deleted.
									mainPersons.Add(personsContractor.PersonGuid);
								}
							}
							// Values are read before Delete, because ADO.NET refuses access to a
							// deleted row's current values. The same applies to MainElement below.
							Guid bankingInfoGuid = contractorsRow.IsBankingInfoGuidNull() ?
								Guid.Empty : contractorsRow.BankingInfoGuid;
							Guid contactGuid = contractorsRow.IsContactGuidNull() ? 
								Guid.Empty : contractorsRow.ContactGuid;

							Guid contractorsMainElementId = contractorsRow.MainElement;
							contractorsRow.Delete();
							reVal.Check(DALFExec.ExecuteCmd(
								"EVRIVIKReservedCommandSave", contractor));
							if (!reVal)
							{
								// A foreign key violation may be turned into a more descriptive
								// result, which is returned in place of reVal.
								CResult arca = UserInfosUtility.AnalyzeDALSaveFKConstraintException(reVal);
								if(arca!= null)
									return arca;
								return reVal;
							}

							for (int n = 0; n < mainPersons.Count; n++)
							{
								if (!reVal.Check(DALFExec.ExecuteCmd(
									new CDALRequest(personsContractors,
									new ICondition[] { new CCondition(personsContractors.PersonGuidColumn,
									mainPersons[n]) }))))
								{
									return reVal;
								}

								// A person is removed when fewer than two relation rows still
								// reference it. Example: one row left → removed; two rows → kept.
								if (personsContractors.Rows.Count < 2)
								{
									IIdentifier personId = new CIdentifier(mainPersons[n]);
									// The id being removed is published for the duration of
									// RemovePerson. An early return leaves it set until the
									// finally block clears it.
									SessionData.JustRemovingPersonId = personId;
									if (!reVal.Check(FPersons.RemovePerson(personId)))
										return reVal;
									SessionData.JustRemovingPersonId = null;
								}
							}

							/* Po czystkach relacji sprawdzamy czy wszystko jest dobrze,
							 * ponieważ i danych adresowych oraz rachunków bankowych
							 * nie tylko w 100% nie wykorzystuje kontrahent... :/
							 * jak sprawdzimy czy nie został usunięty wcześniej...
							 */
							bool contactExists = false;
							// The contact is removed only if it still exists and no person or
							// remaining contractor references its GUID. The deleted contractor row
							// no longer counts.
							if ((contactGuid != Guid.Empty) &&
								!reVal.Check(FContacts.ContactExists(
								new CIdentifier(contactGuid), out contactExists)))
							{
								return reVal;
							}
							if (contactExists)
							{
								DSSubjects.PersonsDataTable personsTable =
									new DSSubjects.PersonsDataTable();
								if (!reVal.Check(DALFExec.ExecuteCmd(new CDALRequest(
									personsTable, new ICondition[] { new CCondition(
									personsTable.ContactGuidColumn, contactGuid) }))))
								{
									return reVal;
								}
								DSSubjects.ContractorsDataTable contractorsList =
									new DSSubjects.ContractorsDataTable();
								if (!reVal.Check(DALFExec.ExecuteCmd(new CDALRequest(
									contractorsList, new ICondition[] { new CCondition(
									contractorsList.ContactGuidColumn, contactGuid) }))))
								{
									return reVal;
								}
								if ((personsTable.Count == 0) && (contractorsList.Count == 0))
								{
                                    reVal.Add(FContacts.RemoveContact(new
                                        CIdentifier(contactGuid)));
								}
								if (!reVal.Success)
									return reVal;
							}

							bool bankingInfoExists = false;
							// Same rule as for the contact, applied to the banking info.
							if ((bankingInfoGuid != Guid.Empty) &&
								!reVal.Check(FBankingInfos.BankingInfoExists(
								bankingInfoGuid, out bankingInfoExists)))
							{
								return reVal;
							}
							if (bankingInfoExists)
							{
								DSSubjects.PersonsDataTable personsTable = 
									new DSSubjects.PersonsDataTable();
								if (!reVal.Check(DALFExec.ExecuteCmd(new CDALRequest( 
									personsTable, new ICondition[] { new CCondition(
									personsTable.BankingInfoGuidColumn, bankingInfoGuid) }))))
								{
									return reVal;
								}
								DSSubjects.ContractorsDataTable contractorsList = 
									new DSSubjects.ContractorsDataTable();
								if (!reVal.Check(DALFExec.ExecuteCmd(new CDALRequest(
									contractorsList, new ICondition[] { new CCondition(
									contractorsList.BankingInfoGuidColumn, bankingInfoGuid) }))))
								{
									return reVal;
								}
								if ((personsTable.Count == 0) && (contractorsList.Count == 0))
								{
									reVal.Add(FBankingInfos.RemoveBankingInfo(new 
										CIdentifier(bankingInfoGuid)));
								}
								if (!reVal.Success)
									return reVal;
							}

							// Set only around the element removal; the finally block resets it on
							// every path.
							m_InternalCall = true;
							try
							{
								if (reVal.Check(FElements.RemoveElement(
									new CIdentifier(contractorsMainElementId))).Error)
								{
									return reVal;
								}
							}
							finally
							{
								m_InternalCall = false;
							}

							// \ NOWE ZDARZENIE TYPU "PO FAKCIE" ;)
							if (!reVal.Check(AfterRemovedContractor(contractorId)))
								return reVal;
							// The synchronous event runs before Complete, so its failure leaves
							// the transaction uncommitted.
							if (!reVal.Check(Invoke_Synchronous_ContractorChanged(
								new ContractorChangedEventArgs(contractorId,
								DataChangeType.Delete))))
							{
								return reVal;
							}
							trans.Complete();
							// Raised only after Complete, once every step has succeeded.
							InvokeContractorChanged(
								new ContractorChangedEventArgs(contractorId,
								DataChangeType.Delete));
						} //using (TransScope trans = new TransScope())
					} //using (new CanChangeScope(typeof(FElements),
				} //using (new PermissionScope(PermissionScopeOption.UseInherited,
			}
			catch (Exception exception)
			{
				reVal.Add(exception);
			}
			finally
			{
				// Clears the removing-person marker on every exit path, including exceptions.
				SessionData.JustRemovingPersonId = null;
			}
			return reVal;
		}

		/// <summary>
		/// Re-raises contractor changes notified from other sessions with the remote notification
		/// details attached. Notifications generated in this session, or values that are not a
		/// NotificationValue or carry no DataChangedEventArgs, are ignored.
		/// </summary>
		private static void _ContractorChangedRemotelyEventHandler(object sender,
			ContextEventArgs args)
		{
			NotificationValue nValue = args.Value as NotificationValue;
			if (nValue != null)
			{
				if (nValue.GeneratedInThisSession)
				{
					// Nie ma co emitować zdarzenia, gdyż zostało ono wygenerowane "z poziomu sesji serwera"
					return;
				}
				DataChangedEventArgs dataArgs = nValue.Value as DataChangedEventArgs;
				if (dataArgs != null)
				{
					CResult.Verify(InvokeContractorChanged(new ContractorChangedEventArgs(
					dataArgs){ RemoteNotification = RemoteNotificationInformation.
					FromNotificationValue(nValue) }));
				}
			}
		}
	}
}
