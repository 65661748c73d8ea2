namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A selling price type, net or gross; IsDefinedType marks the types defined by the program.
    /// </summary>
    public class PriceType
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Symbol { get; set; }

        public bool IsActive { get; set; }

        public bool IsGross { get; set; }

        public bool IsDefinedType { get; set; }
    }
}
