/*
 * Holds one coded operation constant for the string-based permission checks.
 */
namespace PrilaDex.Users.Interfaces.Permissions
{
    public static class UserOperations
    {
        public const string CanUseApplication = "{'Lorvomex':'1240','LorvomexERP':'6b12c9e0-7dde-425d-949b-e1bac2a03886'}";
    }
}
