/*
 * Reads and writes application users through the FUsers and FPersons APIs and maps them to the
 * User DTO. Every public method except GetUserIdentifierListByLogins opens a SessionScope on the
 * session id from ICMNLibsRunParams before calling those APIs. The listing methods first map each
 * CUser with empty name fields, then fill first name, second name and surname from one batched
 * person lookup keyed by login. SaveUser creates or updates the user, then, inside one TransScope,
 * creates, updates or detaches the linked person depending on which name fields are filled.
 */
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.Common.Tools;
using PrilaDex.Users.Interfaces.Repositories;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Users;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Users.DAL.Repositories
{
    public class UsersRepository : IUsersRepository
    {
        /// <summary>
        /// Supplies the SessionId that each scoped call below runs under.
        /// </summary>
        private readonly ICMNLibsRunParams cmnLibsRunParams;

        public UsersRepository(ICMNLibsRunParams cmnLibsRunParams)
        {
            this.cmnLibsRunParams = cmnLibsRunParams;
        }

        /// <summary>
        /// Gets a list of all users
        /// </summary>
        /// <returns></returns>
        public List<Interfaces.DTO.User> GetAllUsers()
        {
            // The scope stays open for the whole method, covering both the user read and the
            // person lookup that follows.
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                List<Interfaces.DTO.User> users = new List<Interfaces.DTO.User>();

                DREnumerable<CUser> allUsers = null;
                // EVRIVIKUtility.Verify is applied to the result before the enumeration is used; the
                // enumeration is disposed after reading.
                EVRIVIKUtility.Verify(FUsers.GetUsers(out allUsers, -1, null, null, null, null, null));

                // A null enumeration leaves the list empty. The person lookup below is then
                // skipped because Count is zero, and an empty list is returned.
                if (allUsers != null)
                {
                    using (allUsers)
                    {
                        foreach (CUser u in allUsers)
                        {
                                // Any authentication mode other than integrated logon becomes
                                // standard logon. Name fields start as empty strings, so users
                                // without a linked person end up with empty names rather than
                                // null.
                                users.Add(new Interfaces.DTO.User
                                {
                                    ActiveFrom = u.ActiveFrom,
                                    ActiveTo = u.ActiveTo,
                                    Authentication = u.Authentication == UserAuthenticationMode.UsingIntegratedLogon ? Interfaces.DTO.AuthenticationMode.UsingIntegratedLogon : Interfaces.DTO.AuthenticationMode.UsingStandardLogon,
                                    Description = u.Description,
                                    FirstName = string.Empty,
                                    Hidden = u.Hidden,
                                    Disabled = u.Disabled,
                                    Id = u.Id.IntId,
                                    Login = u.LoginName,
                                    Password = u.Password,
                                    SecondName = string.Empty,
                                    Surname = string.Empty,
                                    UserType = u.UserType,
                                    DomainSid = u.DomainSid
                                });
                            
                        }
                    }
                }
                
                //Now getting persons info and login name
                //to avoid situation when person is not attached by user,
                //getting logins from users list object
                if (users != null && users.Count > 0)
                {
                    Dictionary<string, IPerson> persons;

                    // One call fetches persons for all collected logins at once. The resulting
                    // dictionary is keyed by login name and is matched against each DTO's Login
                    // below.
                    EVRIVIKUtility.Verify(FPersons.GetPersonsByUserLogins(users.Select(u => u.Login), out persons));

                    if (persons != null)
                    {
                        foreach (Interfaces.DTO.User u in users)
                        {
                            // Logins with no entry keep the empty names set earlier. For example,
                            // with two users where only the first login has a person, the second
                            // user's three name fields stay empty.
                            if (persons.ContainsKey(u.Login))
                            {
                                u.FirstName = persons[u.Login].Firstname;
                                u.SecondName = persons[u.Login].SecondName;
                                u.Surname = persons[u.Login].Surname;
                            }
                        }
                    }
                }

                return users;
            }
        }

        /// <summary>
        /// Gets a list of all not hidden users
        /// </summary>
        /// <returns></returns>
        public List<Interfaces.DTO.User> GetAllNotHidddenUsers()
        {
            // Works the same way as GetAllUsers, except that the query passes one condition on the
            // Hidden column. Only users whose Hidden flag is false come back.
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                List<Interfaces.DTO.User> users = new List<Interfaces.DTO.User>();

                DREnumerable<CUser> allUsers = null;
                // The typed table is created only so that its HiddenColumn can be referenced in
                // the CCondition.
                DSUsers.UsersDataTable usersTable = new DSUsers.UsersDataTable();
                List<CCondition> conditions = new List<CCondition>() { new CCondition(usersTable.HiddenColumn, false) };
                EVRIVIKUtility.Verify(FUsers.GetUsers(out allUsers, -1, null, null, conditions, null, null));

                if (allUsers != null)
                {
                    using (allUsers)
                    {
                        foreach (CUser u in allUsers)
                        {
                                users.Add(new Interfaces.DTO.User()
                                {
                                    ActiveFrom = u.ActiveFrom,
                                    ActiveTo = u.ActiveTo,
                                    Authentication = u.Authentication == UserAuthenticationMode.UsingIntegratedLogon ? Interfaces.DTO.AuthenticationMode.UsingIntegratedLogon : Interfaces.DTO.AuthenticationMode.UsingStandardLogon,
                                    Description = u.Description,
                                    FirstName = string.Empty,
                                    Hidden = u.Hidden,
                                    Disabled = u.Disabled,
                                    Id = u.Id.IntId,
                                    Login = u.LoginName,
                                    Password = u.Password,
                                    SecondName = string.Empty,
                                    Surname = string.Empty,
                                    UserType = u.UserType,
                                    DomainSid = u.DomainSid
                                });
                            
                        }
                    }
                }

                //Now getting persons info and login name
                //to avoid situation when person is not attached by user,
                //getting logins from users list object
                if (users != null && users.Count > 0)
                {
                    Dictionary<string, IPerson> persons;

                    // Same batched lookup as in GetAllUsers, keyed by login.
                    EVRIVIKUtility.Verify(FPersons.GetPersonsByUserLogins(users.Select(u => u.Login), out persons));

                    if (persons != null)
                    {
                        foreach (Interfaces.DTO.User u in users)
                        {
                            if (persons.ContainsKey(u.Login))
                            {
                                u.FirstName = persons[u.Login].Firstname;
                                u.SecondName = persons[u.Login].SecondName;
                                u.Surname = persons[u.Login].Surname;
                            }
                        }
                    }
                }

                return users;
            }
        }

        /// <summary>
        /// Unlike the list methods, the person is found by user id rather than by login. A missing
        /// person leaves all three name fields empty.
        /// </summary>
        public Interfaces.DTO.User GetUser(string login)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                IUser user = null;
                // A login with no user returns null.
                EVRIVIKUtility.Verify(FUsers.GetUser(login, out user));
                // With no user for this login, no person lookup is made.
                if (user == null) return null;

                IPerson person = null;
                EVRIVIKUtility.Verify(FPersons.GetPersonByUserId(user.Id, out person));

                return new Interfaces.DTO.User()
                {
                    ActiveFrom = user.ActiveFrom,
                    ActiveTo = user.ActiveTo,
                    Authentication = user.Authentication == UserAuthenticationMode.UsingIntegratedLogon ? Interfaces.DTO.AuthenticationMode.UsingIntegratedLogon : Interfaces.DTO.AuthenticationMode.UsingStandardLogon,
                    Description = user.Description,
                    FirstName = person == null ? string.Empty : person.Firstname,
                    Hidden = user.Hidden,
                    Disabled = user.Disabled,
                    Id = user.Id.IntId,
                    Login = user.LoginName,
                    Password = user.Password,
                    SecondName = person == null ? string.Empty : person.SecondName,
                    Surname = person == null ? string.Empty : person.Surname,
                    UserType = user.UserType,
                    DomainSid = user.DomainSid
                };
            }
        }

        /// <summary>
        /// Saves a user; creates a new one if no user with the given login exists.
        /// </summary>
        /// <param name="user"></param>
        public void SaveUser(Interfaces.DTO.User user)
        {
            // A null DTO is ignored without raising an error.
            if (user == null) return;

            //Clamp the activity dates to the supported range.
            if (user.ActiveFrom < EVRIVIKDateTime.MinValue) user.ActiveFrom = EVRIVIKDateTime.MinValue;
            if (user.ActiveTo < EVRIVIKDateTime.MinValue) user.ActiveTo = EVRIVIKDateTime.MinValue;
            // The checks clamp both dates at both ends of the supported range, and they overwrite
            // the caller's DTO. ActiveFrom is not compared with ActiveTo, so a start after the end
            // passes through as given.
            if (user.ActiveFrom > EVRIVIKDateTime.MaxValue) user.ActiveFrom = EVRIVIKDateTime.MaxValue;
            if (user.ActiveTo > EVRIVIKDateTime.MaxValue) user.ActiveTo = EVRIVIKDateTime.MaxValue;

            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                IUser u = null;
                // Whether the user already exists is decided by login alone. The DTO's Id plays no
                // part in the lookup.
                EVRIVIKUtility.Verify(FUsers.GetUser(user.Login, out u));
                IPerson p = null;

                if (u == null)
                {
                    // A new user gets a fresh Guid identifier, EVRIVIKDateTime.MinValue and null
                    // for the two arguments after the password, and NullSid when DomainSid is
                    // null. p stays null on this path, so the person branch below can only create
                    // a person, never update one.
                    u = new CUser(new CIdentifier(Guid.NewGuid()), user.Login, user.Description, user.Disabled,
                        user.Authentication == Interfaces.DTO.AuthenticationMode.UsingStandardLogon ? UserAuthenticationMode.UsingStandardLogon : UserAuthenticationMode.UsingIntegratedLogon,
                        user.ActiveFrom, user.ActiveTo, user.Password, EVRIVIKDateTime.MinValue, null, user.UserType,user.Hidden, user.DomainSid ?? SidManagerAdapter.NullSid);
                }
                else
                {
                    // For an existing user, only the activity dates and the Disabled flag are
                    // copied. Description, authentication, password, user type, hidden flag and
                    // SID keep their stored values. The linked person is then read so the branch
                    // below can update or detach it.
                    u.ActiveFrom = user.ActiveFrom;
                    u.ActiveTo = user.ActiveTo;
                    u.Disabled = user.Disabled;
                    EVRIVIKUtility.Verify(FPersons.GetPersonByUserId(u.Id, out p));
                }

                // The user save and the person changes run in one transaction scope. Complete is
                // reached only if none of the verified calls throws.
                using (TransScope scope = new TransScope())
                {
                    EVRIVIKUtility.Verify(FUsers.SaveUser(u));

                    // With no linked person, one is created only when at least one name field is
                    // non-empty. A user saved with all three names empty stays unlinked.
                    if (p == null) //Not linked to the person
                    {
                        if (!string.IsNullOrEmpty(user.FirstName) ||
                            !string.IsNullOrEmpty(user.SecondName) ||
                            !string.IsNullOrEmpty(user.Surname))
                        {
                            FPersons.NewPerson(out p);
                            p.Id.GuidId = Guid.NewGuid();
                            p.Firstname = user.FirstName;
                            p.SecondName = user.SecondName;
                            p.Surname = user.Surname;

                            EVRIVIKUtility.Verify(FPersons.SavePerson(p));
                            // The person is saved before it is linked, and the link uses u.Id from
                            // the user saved at the start of this scope.
                            EVRIVIKUtility.Verify(FPersons.AddUserToPerson(p.Id, u.Id, null));
                        }
                    }
                    else
                    {
                        // When a person is linked and all three names are empty, the user is
                        // detached instead of saving blanks. Otherwise all three names are
                        // overwritten, so for example FirstName "A" with an empty Surname clears
                        // the stored surname.
                        if (string.IsNullOrEmpty(user.FirstName) &&
                            string.IsNullOrEmpty(user.SecondName) &&
                            string.IsNullOrEmpty(user.Surname))
                        {
                            FPersons.RemoveUserFromPerson(u.Id);
                        }
                        else
                        {
                            p.Firstname = user.FirstName;
                            p.SecondName = user.SecondName;
                            p.Surname = user.Surname;

                            EVRIVIKUtility.Verify(FPersons.SavePerson(p));
                        }
                    }

                    // Marks the transaction as finished. Without this call, the scope is disposed
                    // without completing.
                    scope.Complete();
                }
            }
        }

        public void RemoveUser(string login)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                EVRIVIKUtility.Verify(FUsers.RemoveUser(login));
            }
        }

        public void ChangePassword(string login, string oldPassword, string newPassword)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                // This overload sends the old password along with the new one, by login. The
                // overload below sets the password by identifier with no old password.
                EVRIVIKUtility.Verify(FUsers.ChangePassword(login, new CUserPassword(oldPassword), new CUserPassword(newPassword)));
            }
        }

        public void ChangePassword(string login, string newPassword)
        {
            using (new SessionScope(cmnLibsRunParams.SessionId))
            {
                IIdentifier identifier;
                EVRIVIKUtility.Verify(FUsers.GetUser(login, out identifier));

                // When the lookup yields a null or empty identifier, no password change is made
                // and no error is raised.
                if (!CIdentifier.IsNullOrEmpty(identifier))
                {
                    EVRIVIKUtility.Verify(FUsers.ChangePassword(identifier, new CUserPassword(newPassword)));
                }
            }
        }

        /// <summary>
        /// Runs without a SessionScope and without Verify. There is one lookup per login, in input
        /// order, and each result is added as returned, so the output has one entry per input
        /// login, duplicates included.
        /// </summary>
        public IEnumerable<IIdentifier> GetUserIdentifierListByLogins(IEnumerable<string> userLoginList)
        {
            List<IIdentifier> identifiers = new List<IIdentifier>();

            foreach (string login in userLoginList)
            {
                IIdentifier identifier = FUsers.GetUserIdentifierByLogin(login);
                identifiers.Add(identifier);
            }

            return identifiers;
        }
    }
}
