namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IUserSessionService
    {
        /// <summary>
        /// Takes no argument to pick a session and returns its id as a string.
        /// </summary>
        string GetSessionId();
    }
}
