namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A catalog of the contractors' tree; ParentId is that of the catalog it stands in.
    /// </summary>
    public class ContractorCatalog
    {
        public int Id { get; set; }

        public int? ParentId { get; set; }

        public string Name { get; set; }
    }
}
