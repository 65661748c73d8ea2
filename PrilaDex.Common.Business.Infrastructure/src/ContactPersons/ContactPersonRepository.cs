/*
 * Reads and updates contact-person records in SQL Server, mixing raw SQL through UserDbContext and
 * plain SqlConnection with Entity Framework queries through CommonSubjectsDbContext. Bulk updates
 * send their ids as a table-valued parameter built by ToSqlDataRecord and join it in a single
 * UPDATE statement. Scalar lookups open their own connection and turn the first cell into a
 * nullable int, so a missing row becomes null. Entity queries materialize their results with
 * ToList before the context is disposed, and some wrap them in ContactAdapter with a supervisor
 * login taken from the users service. Each method creates and disposes its own context or
 * connection, so no state is shared between calls.
 */
using PrilaDex.Common.Business.Infrastructure.DAL;
using PrilaDex.Common.Business.Interfaces.ContactPerson;
using PrilaDex.Common.Business.Interfaces.ContactPerson.Adapters;
using PrilaDex.Common.Business.Interfaces.Attachments;
using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;
using PrilaDex.Common.Business.Interfaces.ContactPersons.Extensions;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Users.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Server;

namespace PrilaDex.Common.Business.Infrastructure.ContactPersons
{
    public class ContactPersonRepository : IContactPersonRepository
    {
        /// <summary>
        /// Supplies the user list whose logins become the supervisor names passed to
        /// ContactAdapter.
        /// </summary>
        private readonly IUsersService _usersService;
        /// <summary>
        /// Used only by RemoveContacts to delete a contact's attachments along with the contact.
        /// </summary>
        private readonly IAttachmentsRepository _attachmentRepository;

        public ContactPersonRepository(IUsersService usersService, IAttachmentsRepository attachmentRepository
            )
        {
            _usersService = usersService;
            _attachmentRepository = attachmentRepository;
        }

        /// <summary>
        /// Sets the same supervisor on every listed contact in one UPDATE, so a duplicate id only
        /// assigns the same value again, and an id with no matching row changes nothing.
        /// </summary>
        public void SetSupervisor(IEnumerable<int> contactPersonIds, int supervisorId)
        {
            // An empty list returns before any context is created, so no statement is sent; the
            // sequence is enumerated again when the parameter is sent, so it should give the same
            // ids both times.
            if (!contactPersonIds.Any()) return;
            using var context = new UserDbContext();
            // Each id becomes one row of the Common.TableIds table type, which the UPDATE joins
            // against Common.ContactPersons.
            var idsParam = new SqlParameter("@ids", System.Data.SqlDbType.Structured)
            {
                Value = contactPersonIds.Select(x => ToSqlDataRecord(x)),
                TypeName = "Common.TableIds"
            };
            var supervisorParam = new SqlParameter("@supervisorId", System.Data.SqlDbType.Int)
            {
                Value = supervisorId
            };

            const string sql = @"UPDATE Common.ContactPersons
                            SET SupervisorId = @supervisorId
                            FROM Common.ContactPersons cp
                            JOIN @ids ids ON ids.Id = cp.Id";

            context.Database.ExecuteSqlCommand(sql, idsParam, supervisorParam);
        }

        /// <summary>
        /// Works like SetSupervisor but writes IsActive as a bit, so every listed contact gets the
        /// same active flag in one statement.
        /// </summary>
        public void ChangeActivity(IEnumerable<int> contactPersonIds, bool isActive)
        {
            if (!contactPersonIds.Any()) return;
            using var context = new UserDbContext();
            var idsParam = new SqlParameter("@ids", System.Data.SqlDbType.Structured)
            {
                Value = contactPersonIds.Select(x => ToSqlDataRecord(x)),
                TypeName = "Common.TableIds"
            };
            var activityParam = new SqlParameter("@activity", System.Data.SqlDbType.Bit)
            {
                Value = isActive
            };

            const string sql = @"UPDATE Common.ContactPersons
                            SET IsActive = @activity
                            FROM Common.ContactPersons cp
                            JOIN @ids ids ON ids.Id = cp.Id";

            context.Database.ExecuteSqlCommand(sql, idsParam, activityParam);
        }

        /// <summary>
        /// Builds a one-column record named Id holding the given int; its shape has to match the
        /// Common.TableIds table type, otherwise the table-valued parameter is rejected.
        /// </summary>
        private SqlDataRecord ToSqlDataRecord(int id)
        {
            var sqlRecord = new SqlDataRecord(
                new SqlMetaData("Id", System.Data.SqlDbType.Int)
            );

            sqlRecord.SetInt32(0, id);

            return sqlRecord;
        }

        /// <summary>
        /// Calls the scalar database function common.HasOnlyOneContact with the three names and
        /// returns its value as an id, or null.
        /// </summary>
        public int? HasOnlyOneContact(string firstname, string surname, string companyname)
        {
            using (var connection = new SqlConnection(ConnectionStringSupplier.SAConnectionString))
            {
                connection.Open();

                var sqlStatement = new SqlCommand("SELECT common.HasOnlyOneContact(@firstname, @surname, @name);", connection);
                sqlStatement.Parameters.AddWithValue("@firstname", firstname);
                sqlStatement.Parameters.AddWithValue("@surname", surname);
                sqlStatement.Parameters.AddWithValue("@name", companyname);

                // The scalar goes through ToString so that both a null reference and any numeric
                // type can be parsed; for example a returned 42 becomes "42" and then 42, while a
                // NULL cell gives a string that is not a number and ends as null.
                var result = sqlStatement.ExecuteScalar()?.ToString();

                //result will not be converted to int if "result" equals null;
                if (int.TryParse(result, out var id))
                {
                    return id;
                };

                return null;
            }
        }

        /// <summary>
        /// Looks up a contractor id by exact name; a null name returns at once without opening a
        /// connection.
        /// </summary>
        public int? GetContractorId(string name)
        {
            if (name == null) { return null; }

            using (var connection = new SqlConnection(ConnectionStringSupplier.SAConnectionString))
            {
                connection.Open();

                // If several contractors share the name, ExecuteScalar takes the first row the
                // server returns.
                var sqlStatement = new SqlCommand("SELECT id FROM SSCommon.STContractors WHERE Name = @name;", connection);
                sqlStatement.Parameters.AddWithValue("@name", name);

                var result = sqlStatement.ExecuteScalar()?.ToString();

                //result will not be converted to int if "result" equals null;
                if (int.TryParse(result, out var id))
                {
                    return id;
                };
                return null;
            }
        }

        /// <summary>
        /// Reads the ContractorId column of one contact; id 0 is treated as "no contact" and
        /// returns null without a query.
        /// </summary>
        public int? GetContractorId(int contactId)
        {
            if (contactId == 0) { return null; }

            using (var connection = new SqlConnection(ConnectionStringSupplier.SAConnectionString))
            {
                connection.Open();

                var sqlStatement = new SqlCommand("SELECT ContractorId FROM Common.ContactPersons WHERE Id = @contactId;", connection);
                sqlStatement.Parameters.AddWithValue("@contactId", contactId);

                // The as cast gives null for a missing row, for a NULL column (DBNull) and for any
                // value that is not a boxed int.
                var result = sqlStatement.ExecuteScalar() as int?;

                return result;
            }
        }

        /// <summary>
        /// Resolves a login name to a user id in SSCommon.STUsers, using the same parse-or-null
        /// conversion as HasOnlyOneContact.
        /// </summary>
        public int? GetSupervisorId(string loginName)
        {
            if (loginName == null) { return null; }
            using (var connection = new SqlConnection(ConnectionStringSupplier.SAConnectionString))
            {
                connection.Open();

                var sqlStatement = new SqlCommand("SELECT id FROM SSCommon.STUsers WHERE LoginName = @loginname;", connection);
                sqlStatement.Parameters.AddWithValue("@loginname", loginName);

                var result = sqlStatement.ExecuteScalar()?.ToString();

                //result will not be converted to int if "result" equals null;
                if (int.TryParse(result, out var id))
                {
                    return id;
                };
                return null;
            }
        }

        /// <summary>
        /// Returns the contractor's contacts as adapters that carry the login of each contact's
        /// supervisor.
        /// </summary>
        public IEnumerable<Contact> GetContactsWithContactor(int contactorId)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                // All users are loaded once into an id-to-login map, so each contact needs a
                // dictionary lookup and not a service call.
                var userNames = _usersService.GetAllUsers()
                 .ToDictionary(
                     u => u.Id,
                     u => u.Login
                 );

                // ToList runs the query while the context is still open; the Select after it works
                // on objects in memory, so the dictionary lookup does not have to be translated to
                // SQL.
                return context.Set<ContractorContactPersonDTO>()
                              .Where(c => c.ContractorId.HasValue && c.ContractorId == contactorId)
                              .Include(c => c.ContactDetails)
                              .ToList()
                              .Select(c =>
                              {
                                  // When no user has the supervisor id, TryGetValue leaves
                                  // userName null and the adapter is built with a null login.
                                  userNames.TryGetValue(c.SupervisorId, out var userName);
                                  return new ContactAdapter(c, userName);
                              })
                              .ToList();
            }
        }

        /// <summary>
        /// Same filter and included contact details as GetContactsWithContactor, but returns the
        /// entities without adapting them or looking up supervisor logins.
        /// </summary>
        public IEnumerable<ContractorContactPersonDTO> GetContactsWithContactorV2(int contactorId)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                return context.Set<ContractorContactPersonDTO>()
                              .Where(c => c.ContractorId.HasValue && c.ContractorId == contactorId)
                              .Include(c => c.ContactDetails)
                              .ToList();
            }
        }

        /// <summary>
        /// ContactDetails is not included here, unlike GetContact, so only the contact row itself
        /// is loaded.
        /// </summary>
        public ContractorContactPersonDTO GetContactWithContractor(int contactId)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                return context.Set<ContractorContactPersonDTO>().Where(c => c.Id == contactId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds a summary of one contact with its default phone and e-mail; a missing contact
        /// yields an empty summary object, never null.
        /// </summary>
        public ContractorContactPersonShort GetContact(int contactId)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                var contact = context.Set<ContractorContactPersonDTO>()
                           .Where(c => c.Id == contactId)
                           .Include(c => c.ContactDetails)
                           .ToList()
                           .FirstOrDefault();

                if (contact != null)
                {
                    // A default detail of type Mobile or Phone both qualify; when both exist, the
                    // one listed first in the loaded details wins.
                    var phone = contact.ContactDetails?
                                .Where(d => d.IsDefault &&
                                            (d.Type == Interfaces.ContactPersons.Enums.ContactDetailType.Mobile ||
                                             d.Type == Interfaces.ContactPersons.Enums.ContactDetailType.Phone))
                                .FirstOrDefault();

                    var email = contact.ContactDetails?
                        .Where(d => d.IsDefault && d.Type == Interfaces.ContactPersons.Enums.ContactDetailType.Email)
                        .FirstOrDefault();

                    // DocumentTypes comes from the default e-mail detail, so it is null when the
                    // contact has no default e-mail.
                    return new ContractorContactPersonShort
                    {
                        Id = contact.Id,
                        FirstName = contact.FirstName,
                        SurName = contact.SurName,
                        Role = contact.Role,
                        Phone = phone?.Content,
                        Email = email?.Content,
                        Tags = contact.Tags,
                        DocumentTypes = email?.DocumentTypes,
                        IsActive = contact.IsActive
                    };
                }

                else return new ContractorContactPersonShort();
            }
        }

        /// <summary>
        /// Like GetContactsWithContactor but keeps only contacts supervised by userId, so every
        /// adapter gets the same login, looked up once before the query.
        /// </summary>
        public IEnumerable<Contact> GetContactsWithContactorForUser(int contactorId, int userId)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                string userName = _usersService.GetAllUsers().FirstOrDefault(u => u.Id == userId)?.Login;

                return context.Set<ContractorContactPersonDTO>()
                              .Where(c => c.ContractorId.HasValue && c.ContractorId == contactorId && c.SupervisorId == userId)
                              .Include(c => c.ContactDetails)
                              .ToList()
                              .Select(c => new ContactAdapter(c, userName))
                              .ToList();
            }
        }

        /// <summary>
        /// Deletes each found contact in its own transaction, so one failure leaves the others
        /// deleted; ids with no row are skipped and do not appear in notRemoved.
        /// </summary>
        public void RemoveContacts(IEnumerable<int> ids, out IEnumerable<int> notRemoved)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                var contactSet = context.Set<ContractorContactPersonDTO>();
                var removingErrorList = new List<int>();
                // Find runs once per id as the list is built, and the null filter drops ids that
                // have no row.
                var contacts = ids.Select(id => contactSet.Find(id))
                    .Where(contact => contact != null)
                    .ToList();

                foreach (var contact in contacts)
                {
                    using (var transaction = context.Database.BeginTransaction())
                    {
                        try
                        {
                            contactSet.Remove(contact);
                            // Attachments are deleted for the owner kind "ContactPerson" before
                            // SaveChanges, so a failure in either step sends the contact to the
                            // catch block.
                            _attachmentRepository.DeleteAttachmentsForOwner("ContactPerson", contact.Id);
                            context.SaveChanges();
                            transaction.Commit();
                        }
                        catch (Exception)
                        {
                            removingErrorList.Add(contact.Id);
                            transaction.Rollback();
                            // Detaching the failed entity stops its pending delete from being sent
                            // again by the SaveChanges of later contacts in the loop.
                            context.Entry(contact).State = EntityState.Detached;
                        }
                    }
                }

                notRemoved = removingErrorList;
            }
        }

        /// <summary>
        /// Returns false when the contact does not exist; otherwise the contact is anonymized, its
        /// contact details are deleted, and both changes are saved in one SaveChanges.
        /// </summary>
        public bool MakeContactAnonymous(int contactId)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                var contact = context.Set<ContractorContactPersonDTO>()
                             .Include(c => c.ContactDetails)
                             .FirstOrDefault(c => c.Id == contactId);

                if (contact == null)
                {
                    return false;
                }

                contact.Anonymize();

                if (contact.ContactDetails != null)
                    context.Set<ContactDetails>().RemoveRange(contact.ContactDetails);

                context.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// The id list is turned into an SQL IN filter; ids with no row are simply missing from the
        /// result.
        /// </summary>
        public IEnumerable<ContractorContactPersonDTO> GetContactDtos(IEnumerable<int> ids)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                return context.Set<ContractorContactPersonDTO>()
                              .Where(c => ids.Contains(c.Id)).ToList();
            }
        }

        /// <summary>
        /// Same as GetContactDtos but with ContactDetails loaded.
        /// </summary>
        public IEnumerable<ContractorContactPersonDTO> GetContactWithDetailsDtos(IEnumerable<int> ids)
        {
            using (var context = new CommonSubjectsDbContext())
            {
                return context.Set<ContractorContactPersonDTO>().Include(c => c.ContactDetails)
                              .Where(c => ids.Contains(c.Id)).ToList();
            }
        }

        public IEnumerable<Contact> GetContacts(IEnumerable<int> ids)
        {
            // GetContactDtos has already materialized the list, so the lazy Select can build
            // adapters after its context is disposed; an adapter is created on each enumeration.
            return GetContactDtos(ids).Select(c => new ContactAdapter(c));
        }

        /// <summary>
        /// Loads every contact without details into memory.
        /// </summary>
        public IEnumerable<ContractorContactPersonDTO> GetAllContactDtos()
        {
            using (var context = new CommonSubjectsDbContext())
            {
                return context.Set<ContractorContactPersonDTO>().ToList();
            }
        }
    }
}
