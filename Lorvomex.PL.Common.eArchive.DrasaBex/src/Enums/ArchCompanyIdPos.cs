/*
 * Declares enums naming a serializer, an invoice direction and three positions.
 */
namespace Lorvomex.PL.Common.eArchive.DrasaBex.Enums
{
    public enum SerializerType
    {
        /// <summary>
        /// Explicitly 1, so the default value 0 matches no member.
        /// </summary>
        NewtonsoftJson = 1
    }

    public enum InvoiceBoundEnumType
    {
        INTERNAL,
        EXTERNAL
    }

    internal enum ArchCompanyIdPos
    {
        OrganizationId, // = 0
        CompanyId, // = 1
        Nip // = 2
    }
}
