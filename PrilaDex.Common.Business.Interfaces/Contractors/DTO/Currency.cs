namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A currency of the trade dictionaries.
    /// </summary>
    public class Currency
    {
        public int Id { get; set; }

        public string Shortcut { get; set; }

        public string Name { get; set; }

        public bool IsActive { get; set; }
    }
}
