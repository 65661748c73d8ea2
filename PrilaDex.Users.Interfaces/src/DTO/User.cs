/*
 * Describes one user account: login, names, an activity window, password, hidden and disabled
 * flags, a user type, an authentication mode and a domain SID. The parameterless constructor gives
 * every string empty text, leaves Id at 0, selects standard logon and widens the activity window
 * to the whole DateTime range, so a new instance holds no null strings. The copy constructor takes
 * each value from another user, and HasDefaultSid tells whether DomainSid matches a fixed null
 * SID.
 */
using System;

namespace PrilaDex.Users.Interfaces.DTO
{
    public class User
    {
        public User()
        {
            Login = string.Empty;
            FirstName = string.Empty;
            SecondName = string.Empty;
            Surname = string.Empty;
            Description = string.Empty;
            ActiveFrom = DateTime.MinValue;
            ActiveTo = DateTime.MaxValue;
            Password = string.Empty;
            Hidden = false;
            Disabled = false;
            UserType = string.Empty;
            Authentication = AuthenticationMode.UsingStandardLogon;
            DomainSid = string.Empty;
        }

        /// <summary>
        /// A null source leaves every property at its type default: strings stay null and
        /// Authentication is 0, which names no mode, unlike the parameterless constructor.
        /// </summary>
        public User(User source)
        {
            if (source != null)
            {
                Id = source.Id;
                Login = source.Login;
                FirstName = source.FirstName;
                SecondName = source.SecondName;
                Surname = source.Surname;
                Description = source.Description;
                ActiveFrom = source.ActiveFrom;
                ActiveTo = source.ActiveTo;
                Password = source.Password;
                Hidden = source.Hidden;
                Disabled = source.Disabled;
                UserType = source.UserType;
                Authentication = source.Authentication;
                DomainSid = source.DomainSid;

            }

        }

        public int Id { get; set; }
        public string Login { get; set; }

        public string FirstName { get; set; }

        public string SecondName { get; set; }

        public string Surname { get; set; }

        public string Description { get; set; }

        public DateTime ActiveFrom { get; set; }

        public DateTime ActiveTo { get; set; }

        public string Password { get; set; }

        public bool Hidden { get; set; }

        public bool Disabled { get; set; }

        public string UserType { get; set; }

        public AuthenticationMode Authentication { get; set; }

        public string DomainSid { get; set; }

        /// <summary>
        /// Case-insensitive ordinal-free comparison with the fixed SID; an empty or null DomainSid,
        /// as the constructors may leave it, returns false.
        /// </summary>
        public bool HasDefaultSid() => string.Compare(DomainSid, NullSid, StringComparison.InvariantCultureIgnoreCase) == 0;

        static readonly string NullSid = "S-1-0-0";
    }
}
