using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A user of the program (the metadata side of the users module User).
    /// The metadata contract's own type, not the PrilaDex.Users.Interfaces one: PrilaDex.Common.Business.Infrastructure's adapters (Users/Services, Users/Repositories, MetadataConvertExtensions) convert between the two.
    /// </summary>
    public class User
    {
        public int Id { get; set; }

        public string Login { get; set; }

        public string FirstName { get; set; }

        public string SecondName { get; set; }

        public string Surname { get; set; }

        public string Description { get; set; }

        public DateTime ActiveFrom { get; set; }

        public DateTime ActiveTo { get; set; }

        public bool Hidden { get; set; }

        public bool Disabled { get; set; }

        public string UserType { get; set; }

        public string DomainSid { get; set; }
    }
}
