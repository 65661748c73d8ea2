namespace PrilaDex.Company.Interfaces.DTO
{
    /// <summary>
    /// Whether the company is run by a person (whose name and birth date then describe it); the
    /// values are those the data layer stores.
    /// </summary>
    public enum CompanyPersonKind
    {
        NoPerson,
        Person
    }
}
