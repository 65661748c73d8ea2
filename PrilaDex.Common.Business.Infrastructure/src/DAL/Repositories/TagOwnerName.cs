/*
 * Two string constants naming owner types: contact person and contractor.
 */
namespace PrilaDex.Common.Business.Infrastructure.DAL.Repositories
{
    public static class TagOwnerName
    {
        public const string ContactPerson = "ContactPerson";
        public const string Contractor = "Contractor";
    }
}
