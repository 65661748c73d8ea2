using System;

namespace PrilaDex.Company.Interfaces.DTO
{
    /// <summary>
    /// A currency of the currency dictionary: its code (e.g. PLN), name and whether it is active.
    /// </summary>
    public class Currency
    {
        public int Id { get; set; }

        public Guid GuidId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsActive { get; set; }
    }
}
