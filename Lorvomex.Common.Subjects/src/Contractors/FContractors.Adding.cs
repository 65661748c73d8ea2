/*
 * Adds a new contractor in one transaction and keeps the link table between a contractor and its
 * additional structure-tree elements in step with it. The add path first validates and lets
 * handlers veto the add. It then saves the banking info, the contact and the main person, builds
 * the contractor row, saves the contractor's element and writes or conflict-registers the row.
 * After that it saves the main person relations and the additional-element links, and calls the
 * change notifications. The link helpers insert links, reconcile them against rows already stored,
 * read them and delete them. The element save runs with the shared m_InternalCall flag set.
 * ElementForContractor and ValidateContractor are standalone entry points beside that path.
 */
using System;
using System.Linq;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;

namespace Lorvomex.Common.Subjects.Contractors
{
    using IStructTreeElement = Lorvomex.Common.StructTree.Struct.IElement;
    using ApplicationState = Lorvomex.Common.Application.ApplicationState;
    using FApplication = Lorvomex.Common.Application.FApplication;
    using ObjectWriteScope = Lorvomex.Common.Criteria.ObjectWriteScope;
    using FConflicts = Lorvomex.Common.Conflicts.FConflicts;

    #region FContractors

    /// <summary>
    /// Functions for managing contractors.
    /// </summary>
    public static partial class FContractors
    {
        #region Private methods --------------------------------------------------------------------

        /// <summary>
        /// Saves contractor.
        /// </summary>
        /// <param name="icontractor">Contractor to save.</param>
        /// <returns>Operation result.</returns>
        static IResult _AddContractor(IContractor icontractor)
        {
            // reporting object for saving of new contractor
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.AddContractor,
                                                         new CParamValidator("icontractor", icontractor));
            // Parameter validation failing, for example a null contractor, ends here before the
            // veto check and before any transaction is opened.
            if (!result) { return result; }

            // evaluate whether contractor can be added
            if (!result.Check(CanChangeContractor(
                              new CancelContractorChangingEventArgs(icontractor, DataChangeType.Add)))) { return result; }

            // Exceptions thrown anywhere inside, including while the transaction scope is
            // disposed, are caught below and added to result rather than propagating.
            try
            {
                // Every write below shares this scope, and Complete is reached only at the end
                // when result succeeded, so each early return leaves the scope without completion.
                using (TransScope transaction = new TransScope())
                {
                    // evaluate whether contractor can be added
                    string foreignReason;
                    // A second veto, run inside the transaction; when it refuses, foreignReason
                    // carries the handler's explanation and is attached as info next to the
                    // cancellation warning.
                    if (!OnAddingContractor(icontractor, out foreignReason))
                    {
                        result.Add(new ContractorActionCancelledWarning(
                                   FContractorsResource.Ex_AddingContractorCancelled));
                        result.AddInfo(foreignReason);
                        // Returns before any banking, contact, person or contractor data has been
                        // saved.
                        return result;
                    }

                    // generate guid-identifier automatically
                    if (icontractor.Id == null || icontractor.Id.GuidId.Equals(Guid.Empty)) { icontractor.Id = new CIdentifier(Guid.NewGuid()); }

                    // Local copies let a natural person borrow the main person's contact and
                    // banking info when the contractor's own is empty, without touching the
                    // contractor until the borrowed data has been saved.
                    IContact ccontact = icontractor.Contact;
                    IBankingInfo bankingInfo = icontractor.BankingInfo;
                    if (icontractor.NaturalPerson)
                    {
                        // Main person is dereferenced here without a null check, so a
                        // natural-person contractor must have MainPerson set. Example: contractor
                        // banking info empty, main person's filled, so the main person's is saved
                        // and attached to the contractor.
                        if (CBankingInfo.IsNullOrEmpty(bankingInfo) && !CBankingInfo.IsNullOrEmpty(icontractor.MainPerson.BankingInfo))
                        { bankingInfo = icontractor.MainPerson.BankingInfo; }
                        if (CContact.IsNullOrEmpty(ccontact) && !CContact.IsNullOrEmpty(icontractor.MainPerson.Contact))
                        { ccontact = icontractor.MainPerson.Contact; }
                    }

                    // add banking information
                    if (!CBankingInfo.IsNullOrEmpty(bankingInfo))
                    {
                        // Banking info is saved before the contractor row because the row stores
                        // its GUID further down; a failed save aborts the whole add.
                        if (!result.Check(FBankingInfos.SaveBankingInfo(bankingInfo))) { return result; }
                        // Reassigning makes the later IsNullOrEmpty checks on
                        // icontractor.BankingInfo see the borrowed info, so the row gets its GUID
                        // rather than a null.
                        icontractor.BankingInfo = bankingInfo;
                    }

                    // contact information
                    if (!CContact.IsNullOrEmpty(ccontact))
                    {
                        // Contact is saved for the same reason as banking info: the contractor row
                        // refers to it by GUID.
                        if (!result.Check(FContacts.SaveContact(ccontact))) { return result; }
                        // Reassigned so the row-building step below picks up a contact borrowed
                        // from the main person.
                        icontractor.Contact = ccontact;
                    }

                    // add element and set identificator to contractor
                    Guid idInTree = Guid.NewGuid();
                    // A GUID already set on the element by the caller is kept; otherwise the
                    // freshly generated one is used. Either way the element gets a new CIdentifier
                    // carrying only that GUID.
                    if (icontractor.Element.Id != null && icontractor.Element.Id.GuidId != Guid.Empty)
                    { idInTree = icontractor.Element.Id.GuidId; }
                    icontractor.Element.Id = new CIdentifier(idInTree);

                    // prepare data for MainPerson
                    Guid mainperson_guid = Guid.Empty;
                    // Main person is optional; without one mainperson_guid stays Guid.Empty and
                    // the row's MainPerson column is set to null.
                    if (icontractor.MainPerson != null)
                    {
                        // MainPerson.Id is read without a null check, so a main person must carry
                        // an identifier object, possibly with an empty GUID.
                        if (icontractor.MainPerson.Id.GuidId == Guid.Empty)
                        {
                            mainperson_guid = Guid.NewGuid();
                            icontractor.MainPerson.Id = new CIdentifier(mainperson_guid);
                        }
                        else
                        {
                            mainperson_guid = icontractor.MainPerson.Id.GuidId;
                        }
                    }

                    // A natural person's main person is made to mirror the contractor: shared
                    // banking and contact data, shortcut as unique code, and the same NIP and
                    // PESEL.
                    if (icontractor.NaturalPerson)
                    {
                        icontractor.MainPerson.BankingInfo = bankingInfo;
                        icontractor.MainPerson.Contact = ccontact;
                        icontractor.MainPerson.UniqueCode = icontractor.Shortcut;
                        icontractor.MainPerson.Nip = icontractor.NIP;
                        icontractor.MainPerson.Pesel = icontractor.PESEL;
                    }
                    // save MainPerson
                    if (!result.Add(_SaveMainPerson(icontractor))) { return result; }

                    // insert contractor record
                    DSSubjects.ContractorsDataTable dataTable = new DSSubjects.ContractorsDataTable();
                    // The row lives in a fresh in-memory table; nothing reaches storage until the
                    // save command or the conflict registration further down.
                    DSSubjects.ContractorsRow row = dataTable.NewContractorsRow();

                    // GUID assigned earlier if the caller supplied none, so it is never empty
                    // here.
                    row.Guid = icontractor.Id.GuidId;
                    row.Shortcut = icontractor.Shortcut;
                    row.Name = icontractor.Name;
                    // PersonKind is stored as a byte in the NaturalPerson column.
                    row.NaturalPerson = Convert.ToByte(icontractor.PersonKind);
                    row.NIP = icontractor.NIP;
                    row.NIP_UE = icontractor.NIP_UE;
                    row.PESEL = icontractor.PESEL;
                    row.REGON = icontractor.REGON;
                    row.Note = icontractor.Note;
                    row.LimitFlag = icontractor.Limit;
                    row.LimitCurrency = icontractor.LimitCurrency;
                    row.LimitAmount = icontractor.LimitAmount;
                    row.VIES = icontractor.VIES;
                    row.Negotiation = icontractor.Negotiation;
                    row.VATPayerActive = icontractor.VATPayerActive;
                    row.LinkedUnit = icontractor.LinkedUnit;
                    // Element GUID was fixed earlier, but the element itself is saved only after
                    // the row is added, still within the same transaction.
                    row.MainElement = icontractor.Element.Id.GuidId;

                    // MainPerson
                    if (mainperson_guid == Guid.Empty) { row.SetMainPersonNull(); }
                    else                               { row.MainPerson = mainperson_guid; }

                    // contact information
                    if (CContact.IsNullOrEmpty(icontractor.Contact)) { row.SetContactGuidNull(); }
                    else                              { row.ContactGuid = icontractor.Contact.Id.GuidId; }

                    // banking information
                    if (CBankingInfo.IsNullOrEmpty(icontractor.BankingInfo)) { row.SetBankingInfoGuidNull(); }
                    else                             { row.BankingInfoGuid = icontractor.BankingInfo.Id.GuidId; }

                    // Adds the row to the in-memory table only; no database write happens yet.
                    dataTable.AddContractorsRow(row);

                    // add element and set identificator to contractor
                    if (!result.Add(_AddContractorElement(icontractor))) { return result; }

                    // In conflict mode the row is handed to the conflict register instead of being
                    // saved, and AfterAddedContractor is not called.
                    if (ObjectWriteScope.IsConflictAction)
                    {
                        if (!result.Add(FConflicts.RegisterConflictInScope(row, dataTable.IdColumn, dataTable.GuidColumn))) { return result; }
                    }
                    else
                    {
                        // Writes the contractors table through the reserved save command; a
                        // failure returns before the identifier is rebuilt.
                        if (!result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dataTable))) { return result; }

                        // Identifier is rebuilt from the row's Id and Guid after the save, so
                        // AfterAddedContractor receives both parts.
                        icontractor.Id = new CIdentifier(row.Id, row.Guid);

                        // A failing after-add step aborts before relations and additional elements
                        // are written.
                        if (!result.Check(AfterAddedContractor(icontractor.Id))) { return result; }
                    }

                    // set identifier from saved record
                    icontractor.Id = new CIdentifier(row.Id, row.Guid);

                    // save main person relations if needed
                    if (!result.Check(_SaveMainPersonRelations(icontractor, true))) { return result; }

                    // if necessary, save additional elements too
                    result.Check(_AddAdditionalElements(icontractor));

                    // Synchronous notification runs only if every step so far succeeded; if it
                    // fails, Complete is skipped and the add is not committed.
                    if (result) { result.Check(Invoke_Synchronous_ContractorChanged(new ContractorChangedEventArgs(null, icontractor, DataChangeType.Add, null))); }

                    // commit transaction when everything succeeded
                    if (result.Success) { transaction.Complete(); }
                }
            }
            catch (Exception ex)
            {
                // other unexpected system exception
                result.Add(ex);
            }

            // Errors, including caught exceptions, get a general add-contractor error message
            // appended for the caller.
            if (result.Error) { result.AddInfo(FContractorsResource.AddContractorError); }
            // Second notification, raised after the transaction scope has been left and only when
            // result succeeded.
            if (result) { InvokeContractorChanged(new ContractorChangedEventArgs(null, icontractor, DataChangeType.Add, null)); }

            // Callers receive the combined result of validation, veto, every save step and both
            // notifications.
            return result;
        } /// _AddContractor

        /// <summary>
        /// Adds new contractors' elements, being currently used as additional contractors' elements.
        /// </summary>
        /// <param name="ic">Notified contractor.</param>
        /// <returns>Operation results.</returns>
        static IResult _AddAdditionalElements(IContractor ic)
        {
             // uloženie prídavných segmentov
            DSSubjects.ContractorsElementsDataTable contrEls = new DSSubjects.ContractorsElementsDataTable();

            // Each additional element gets a link row; only elements in the Added state are saved
            // first, others are linked as they are. Existing links are not looked up, so this
            // suits a contractor that has none yet.
            foreach (IStructTreeElement contractorEl in ic.AdditionalElements) 
            {

                // uloženie elementu
                if (contractorEl.DataState == DataState.Added)
                {
                    IResult rs0 = FElements.SaveElement(contractorEl);

                    // Returns the element's save result directly; link rows built so far are
                    // discarded and nothing is written.
                    if (rs0.Error) { return rs0; }
                }

                // generovanie informácie o zviazaní
                var linkedBy = contrEls.NewContractorsElementsRow();

                // Each link row has its own GUID plus the contractor GUID and the element GUID.
                linkedBy.Guid = Guid.NewGuid();
                linkedBy.ContractorGuid = ic.Id.GuidId;
                linkedBy.ElementGuid = contractorEl.Id.GuidId;

                contrEls.AddContractorsElementsRow(linkedBy);
            }

            // uloženie údajov do databázy
            IResult rs1 = DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", contrEls);

            // All link rows are written by one save command; with no additional elements the table
            // is saved with no rows.
            return rs1;
        }

        /// <summary>
        /// Modifies contractor additional elements.
        /// </summary>
        /// <param name="ic">Modified contractor.</param>
        /// <returns>Operation results.</returns>
        /// <remarks>Removes any record representing additional contractor element, not present in <paramref name="ic"/> collection
        /// of additional elements.</remarks>
        static IResult _ModifyContractorAdditionalElements(IContractor ic)
        {
            // prepare result
            CResult res = new CResult("_ModifyContractorAdditionalElements");

            // save elements which need saving and have been marked as new
            foreach (IStructTreeElement contractorEl in ic.AdditionalElements)
            {
                // save only if element's data state is New
                if (contractorEl.DataState == DataState.Added)
                {
                    // save element
                    if (res.Check(FElements.SaveElement(contractorEl)).Error) { return res; }
                }
            }

            // get existing contractors' elements list
            var contrEls = new DSSubjects.ContractorsElementsDataTable();
            // Loads the links already stored for this contractor, replacing the empty table
            // created just above through the out parameter.
            if (res.Check(_GetContractorAdditionalElements(ic.Id, out contrEls)).Error) { return res; }

            // update list of contractors' additional elements (obtained from DB) and added/exists (obtained from GUI)
            var newElements =
                from contrEls1 in ic.AdditionalElements
                join tableEls1 in contrEls
                on contrEls1.Id.GuidId equals tableEls1.ElementGuid
                into groupJoined
                from tableEls1 in groupJoined.DefaultIfEmpty()
                where tableEls1 == null
                select contrEls1.Id.GuidId;

            // Left anti-join: elements in the contractor's collection with no stored link.
            // Example: collection A, B and stored links B, C give one new link for A.
            var mewLinkedElement = newElements.ToList();
            // New links are appended to the same table that holds the loaded rows, so one save
            // writes both inserts and deletions.
            foreach (var newGuid in mewLinkedElement)
            {
                // Link row layout matches the one used when adding a contractor.
                var linkedBy = contrEls.NewContractorsElementsRow();

                linkedBy.Guid = Guid.NewGuid();
                linkedBy.ContractorGuid = ic.Id.GuidId;
                linkedBy.ElementGuid = newGuid;

                contrEls.AddContractorsElementsRow(linkedBy);
            }

            // remove links between elements, which are absent in contractor's element collection
            var removedElements =
                from tableEls2 in contrEls
                join contrEls2 in ic.AdditionalElements
                on tableEls2.ElementGuid equals contrEls2.Id.GuidId
                into groupJoined
                from contrEls2 in groupJoined.DefaultIfEmpty()
                where contrEls2 == null
                select tableEls2;

            // The query is materialized before any row is deleted, so the join finishes before
            // rows change state. In the example above it yields the stored link to C.
            var deleteLinkedElements = removedElements.ToList();
            foreach (var tableEls in deleteLinkedElements)
            {
                // Delete marks a loaded row as deleted rather than dropping it, so the save below
                // can remove it from storage.
                tableEls.Delete();
            }

            // commit changes
            IResult rs1 = DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", contrEls);

            // Result of the single save; failures of earlier element saves were already returned
            // through res.
            return rs1;
        }

        /// <summary>
        /// Gets a list of additional elements liked with a contractor.
        /// </summary>
        /// <param name="contractorId">Identifier of contractor.</param>
        /// <param name="contrElsTable">A table of links between contractors and elements.</param>
        /// <returns>An list of contractors' links to additional elements.</returns>
        static IResult _GetContractorAdditionalElements(IIdentifier contractorId,
                                                        out DSSubjects.ContractorsElementsDataTable contrElsTable)
        {
            // Result stays successful when no identifier is given, since no query runs.
            CResult result = new CResult("_GetContractorAdditionalElements");

            // The out table is always created, so callers get an empty table, not null, for an
            // empty identifier or a failed read.
            contrElsTable = new DSSubjects.ContractorsElementsDataTable();

            // An empty identifier skips the query; the contractor cannot have stored links yet.
            if (!CIdentifier.IsNullOrEmpty(contractorId))
            {
                var tabs = new DSSubjects();

                // Reads the link columns, joining links to Elements and to Contractors and
                // filtering on the contractor's Id or Guid; Distinct removes duplicate rows the
                // joins may produce.
                IDALResult result1 = DALFExec.ExecuteCmd(
                    new CDALRequest(tabs.ContractorsElements, null,
                                    DALMaker.MakeSelectItems(new System.Data.DataTable[] { tabs.ContractorsElements }),
                                    new IJoinCriteria[]
                                    {
                                        new CJoinCriteria(tabs.Elements.GuidColumn,
                                                          tabs.ContractorsElements.ElementGuidColumn),
                                        new CJoinCriteria(tabs.ContractorsElements.ContractorGuidColumn,
                                                          tabs.Contractors.GuidColumn)
                                    },
                                    new ICondition[]
                                    {
                                        new CCondition(DALMaker.MakeIdentifierCondition(
                                                       contractorId,
                                                       tabs.Contractors.IdColumn,
                                                       tabs.Contractors.GuidColumn,
                                                       SSOperationType.Equal))
                                    },
                                    null, null, null,
                                    ResultSetModifiers.Distinct));
                
                result.Check(result1);

                // On a failed read the out table remains empty.
                if (result.Error) { return result; }

                // Rows are taken from the returned table named LastJoinRead and merged into the
                // typed link table.
                contrElsTable.Merge(result1.ResultDataSet.Tables["LastJoinRead"]);
            }

            return result;
        }

        /// <summary>
        /// Removes relations between contractor and his/her elements.
        /// </summary>
        /// <param name="contractorId">Identifier of contractor.</param>
        /// <returns>Operation results.</returns>
        static IResult _RemoveContractorsElements(IIdentifier contractorId)
        {
            // Successful empty result is returned for an empty identifier.
            CResult result = new CResult("_RemoveContractorsElements");

            // Nothing is deleted when no identifier is given.
            if (CIdentifier.IsNullOrEmpty(contractorId)) { return result; }

            var tabs = new DSSubjects();

            // Deletes link rows joined to the contractor matched by Id or Guid; elements
            // themselves are not touched.
            var req = new CDALDeleteRequest(tabs.ContractorsElements,
                new IJoinCriteria[]
                {
                    new CJoinCriteria(tabs.ContractorsElements.ContractorGuidColumn,
                                      tabs.Contractors.GuidColumn)
                },
                new ICondition[]
                {
                    new CCondition(DALMaker.MakeIdentifierCondition(contractorId,
                                   tabs.Contractors.IdColumn,
                                   tabs.Contractors.GuidColumn))
                });

            // Delete outcome is folded into result.
            result.Check(DALFExec.ExecuteCmd(req));

            return result;
        }
        #endregion /// Private methods


        #region Public methods ---------------------------------------------------------------------

        /// <summary>
        /// Creates contractor element for specified contractor.
        /// </summary>
        /// <param name="contractor">A contractor for which should be element generated.</param>
        /// <param name="elem">A generated element, or null if <paramref name="contractor"/> is not valid.</param>
        /// <returns>An operation result.</returns>
        public static IResult ElementForContractor(IContractor contractor, out IStructTreeElement elem)
        {
            // default element for contractor
            elem = null;

            // Validation outcome only travels back in result; the element is still built inside
            // the try below.
            CResult result = EVRIVIKParamsValidator.Validate("ElementForContractor",
                                                         new CParamValidator("contractor", contractor));

            try
            {
                // Element is filled while holding the state lock returned for the logged-on firm
                // state; the using disposes it even if a property read throws.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Element is only created in memory, not saved; account number is set to an
                    // empty string.
                    elem = new CElement();
                    elem.Shortcut   = contractor.Shortcut;
                    elem.Title      = contractor.Name;
                    elem.Active     = contractor.Active;
                    elem.AccountNo  = String.Empty;
                }
            }
            catch (Exception ex)
            {
                // Exceptions become errors in result; elem keeps whatever was assigned before the
                // throw.
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Adds element (node in the structure tree) for specified contractor.
        /// </summary>
        /// <param name="icontractor">A contractor for which should be element generated.</param>
        /// <returns>A result.</returns>
        static IResult _AddContractorElement(IContractor icontractor)
        {
            // protoţe táto funkcia musí byť volaná len na účely uloţenia nového obchodného partnera, preto test...
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.AddContractor,
                                                         new CParamValidator("icontractor", icontractor, icontractor != null),
                                                         new CParamValidator("icontractor.Id", icontractor.Id, 
                                                                           icontractor.Id != null && 
                                                                           icontractor.Id.GuidId != Guid.Empty),
                                                         new CParamValidator("icontractor.Element", icontractor.Element));
            // Requires a contractor with an identifier holding a non-empty GUID and an element;
            // the add path assigns these before calling here.
            if (result.Error) { return result; }

            // nadviazanie spojenia s dátovým skladom
            result.Check(Initialize());
            // A failed Initialize stops before the element is changed or saved.
            if (!result) { return result; }

            try
            {
                // nastavíme príznak, ţe táto funkcia bola volaná z vnútorneho prostredia EVRIVIK
                m_InternalCall = true;

                try
                {
                    // Only an exactly empty shortcut or title is replaced; a null one stays.
                    // Example: element shortcut "" and contractor shortcut "ABC" give "ABC".
                    if (icontractor.Element.Shortcut == String.Empty)
                    {
                        icontractor.Element.Shortcut = icontractor.Shortcut;
                    }

                    if (icontractor.Element.Title == String.Empty)
                    {
                        icontractor.Element.Title = icontractor.Name;
                    }

                    // Active, CompleteRead and the element kind are always overwritten, so the
                    // element is tied to the contractors dictionary whatever the caller set.
                    icontractor.Element.Active    = icontractor.Active;
                    icontractor.Element.CompleteRead = true;
                    icontractor.Element.ElementKind = SessionData.ContractorsDictionary.Id;

                    // Save failure returns early; the finally still clears the flag.
                    if (!result.Add(FElements.SaveElement(icontractor.Element))) { return result; }

                }
                finally { m_InternalCall = false; }  // zrušíme príznak
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        } /// _AddContractorElement

        /// <summary>
        /// Saves main person.
        /// </summary>
        /// <param name="icontractor">Contractor to save.</param>
        /// <returns>Operation result.</returns>
        static IResult _SaveMainPerson(IContractor icontractor)
        {
            // parameter checking
            CResult result = EVRIVIKParamsValidator.Validate(
                             FContractorsResource.AddContractor,
                             new CParamValidator("icontractor", icontractor, icontractor != null),
                             new CParamValidator("icontractor.Id", icontractor.Id, 
                                                 icontractor.Id != null && icontractor.Id.GuidId != Guid.Empty));
            // Requires an identifier with a non-empty GUID; the add path assigns it before saving
            // the main person.
            if (result.Error) { return result; }

            // connection to DataBasic
            result.Check(Initialize());
            // Initialize must succeed before any person data is modified.
            if (!result) { return result; }

            // nothing to save without main person
            if (icontractor.MainPerson == null) { return result; }

            // save main person
            try
            {
                // An exactly empty first name or surname is replaced by the no-data resource text
                // before saving; null values are left as they are.
                if (String.Empty.Equals(icontractor.MainPerson.Firstname))
                {
                    icontractor.MainPerson.Firstname = FContractorsResource.NoDataSpecified;
                }

                if (String.Empty.Equals(icontractor.MainPerson.Surname))
                {
                    icontractor.MainPerson.Surname = FContractorsResource.NoDataSpecified;
                }

                // Person save outcome decides the add path's continuation.
                if (!result.Check(Persons.FPersons.SavePerson(icontractor.MainPerson))) { return result; }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded in result instead of propagating into the caller's
                // transaction.
                result.Add(ex);
            }

            return result;
        } /// _SaveMainPerson
        #endregion /// Public methods


        #region Validation -------------------------------------------------------------------------

        /// <summary>
        /// Validates contractor and obtains validation result.
        /// </summary>
        /// <param name="ic">An object to be validated.</param>
        /// <param name="correct">False if validation found errors.</param>
        /// <returns>Operation result.</returns>
        public static IResult ValidateContractor(IContractor ic, out bool correct)
        {
            // Stays true unless object validation errors are found; other errors in result leave
            // it true.
            correct = true;

            // Calls the single-argument overload and copies its result so errors can be removed.
            CResult result = new CResult(ValidateContractor(ic));

            // collect errors related to ObjectValidationException
            Exception[] errs = result.GetErrors(true, typeof(ObjectValidationException));
            // Only ObjectValidationException errors clear correct. Example: one such error plus
            // one other error gives false, and the other error stays in the result.
            if (errs.Length > 0) { correct = false; }
            // remove collected errors from result
            result.RemoveError(errs);

            // The returned result no longer holds the object validation errors; their presence is
            // reported only through correct.
            return result;
        }

        #endregion /// Validation

    } /// FContractors

    #endregion /// FContractors

} /// Lorvomex.Common.Subjects.Contractors
