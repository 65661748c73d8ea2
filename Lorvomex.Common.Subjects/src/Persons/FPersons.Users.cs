/*
 * Links server users to persons and unlinks them in the PersonUsers table, then re-runs the
 * person-kind classification for every person whose set of links changed. Both methods first
 * validate parameters, call Initialize and then SupplyUserId, and return the result as soon as any
 * of these fails. The rest runs under the application state lock taken for
 * ApplicationState.FirmLoggedOn: load the user's link rows by user Guid, change them, save them
 * with the reserved save command, then repair each affected person. Exceptions inside are not
 * rethrown but added to the returned CResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Persons
{
    public static partial class FPersons
    {
        /// <summary>
        /// Łączy użytkownika z osobą (PersonUsers): użytkownik ma co najwyżej jedną osobę, więc istniejące powiązanie
        /// użytkownika przechodzi na wskazaną osobę. linkId jest identyfikatorem (Guid) powiązania; null - nowy.
        /// Klasyfikacja rodzaju osób (użytkownik) jest poprawiana.
        /// </summary>
        public static IResult AddUserToPerson(IIdentifier personId, IIdentifier userId, IIdentifier linkId)
        {
            // Only personId and userId go through CParamValidator; linkId is not checked, because
            // a null or empty linkId just means a new Guid for a new link.
            CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_AddUserToPerson,
                new CParamValidator("personId", personId, null, CIdentifier.Empty),
                new CParamValidator("userId", userId, null, CIdentifier.Empty));
            // The || chain short-circuits, so SupplyUserId runs only after validation and
            // Initialize succeed; it takes userId by ref, and the queries below use the GuidId it
            // leaves there.
            if (!result.Success || !result.Check(Initialize()).Success || !result.Check(SupplyUserId(ref userId)).Success)
                return result;

            try
            {
                // The lock covers the whole read, save and repair sequence, so the link change and
                // the reclassification happen inside one locked section.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var persons = new DSSubjects.PersonsDataTable();
                    // MakeIdentifierCondition builds the condition from both the Id and Guid
                    // columns, so a caller may identify the person either way.
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(persons,
                        DALMaker.MakeIdentifierCondition(personId, persons.IdColumn, persons.GuidColumn))));
                    // A missing person ends the call with ObjectNotFoundException in the result,
                    // before any link row is read or written.
                    if (persons.Count == 0)
                    {
                        result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString("Nie znaleziono osoby {0}", personId)));
                        return result;
                    }

                    var links = new DSSubjects.PersonUsersDataTable();
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(links, new CCondition(links.UserGuidColumn, userId.GuidId))));
                    // Persons this user is linked to now, other than the target, lose the link and
                    // need reclassifying; e.g. a user linked to person 7 and moved to person 9
                    // gives [7], and after the target is added below, 7 and 9 are both repaired.
                    List<int> repaired = links.Select(l => l.PersonId).Where(id => id != persons[0].Id).ToList();
                    // An existing link is reused and keeps its own Guid, so linkId only matters
                    // when no link exists yet.
                    DSSubjects.PersonUsersRow link = links.FirstOrDefault();
                    if (link == null)
                    {
                        link = links.NewPersonUsersRow();
                        link.Guid = CIdentifier.IsNullOrEmpty(linkId) ? Guid.NewGuid() : linkId.GuidId;
                        link.UserGuid = userId.GuidId;
                        link.PersonId = persons[0].Id;
                        links.AddPersonUsersRow(link);
                    }
                    else
                        link.PersonId = persons[0].Id;
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", links));

                    // The target is added even when it already held the link, so its
                    // classification is always re-checked; Distinct stops a person from being
                    // repaired twice.
                    repaired.Add(persons[0].Id);
                    foreach (int id in repaired.Distinct())
                        EVRIVIKUtility.Verify(_RepairPersonKindClasif(new CIdentifier(id, Guid.Empty)));
                }
            }
            catch (BadResultException ex)
            {
                // A BadResultException contributes the result it carries rather than the exception
                // itself.
                result.Add(ex.Result);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Zdejmuje powiązanie użytkownika z osobą (jeśli jest) i poprawia klasyfikację rodzaju tej osoby.
        /// </summary>
        public static IResult RemoveUserFromPerson(IIdentifier userId)
        {
            CResult result = EVRIVIKParamsValidator.Validate(Resource.FPersons_RemoveUserFromPerson,
                new CParamValidator("userId", userId, null, CIdentifier.Empty));
            if (!result.Success || !result.Check(Initialize()).Success || !result.Check(SupplyUserId(ref userId)).Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var links = new DSSubjects.PersonUsersDataTable();
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(links, new CCondition(links.UserGuidColumn, userId.GuidId))));
                    // A user with no link is not an error: the successful result returns with
                    // nothing saved or repaired.
                    if (links.Count == 0)
                        return result;

                    // Person ids are read before Delete, because the fields of a deleted DataRow
                    // can no longer be read.
                    List<int> personIds = links.Select(l => l.PersonId).Distinct().ToList();
                    // ToList iterates over a copy, since deleting rows changes the table the loop
                    // would otherwise be enumerating.
                    foreach (DSSubjects.PersonUsersRow link in links.ToList())
                        link.Delete();
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", links));
                    // Each person that lost the user is reclassified only after the deletions are
                    // saved.
                    foreach (int personId in personIds)
                        EVRIVIKUtility.Verify(_RepairPersonKindClasif(new CIdentifier(personId, Guid.Empty)));
                }
            }
            catch (BadResultException ex)
            {
                result.Add(ex.Result);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
    }
}
