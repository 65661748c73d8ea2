/*
 * Three kinds of change to a company list. Joined is the zero default value.
 */
namespace Lorvomex.Common.Subjects.Company
{
    public enum CompaniesListChangeType
    {
        Joined,
        Unlinked,
        NewAdded
    }
}
