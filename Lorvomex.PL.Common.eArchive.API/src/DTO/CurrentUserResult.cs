/*
 * Returns the current user's email address as one settable property.
 */
namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class CurrentUserResult
    {

        public string Email { get; set; }
    }
}
