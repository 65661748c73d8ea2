namespace PrilaDex.Handel.Interfaces.Repositories
{
    /// <summary>
    /// The user's profile: string values kept by section and key.
    /// </summary>
    public interface IProfileRepository
    {
        /// <summary>
        /// The value stored under the section and key; null when none is stored.
        /// </summary>
        string GetUserProfileString(string section, string key);

        void WriteUserProfileString(string section, string key, string value);
    }
}
