/*
 * Company data filled by CompanyMapper; BirthDate is nullable, so a DBNull birth date stays null,
 * while NaturalPerson falls back to false.
 */
using System;

namespace Lorvomex.PodatekCukrowy.Models
{
    public class CompanyModel
    {
        public string NIP { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public bool NaturalPerson { get; set; }

        public string FirstName { get; set; }

        public string Surname { get; set; }

        public DateTime? BirthDate { get; set; }
    }
}
