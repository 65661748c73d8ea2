/*
 * Maps a licence code to a module code by returning it unchanged, so null or empty input comes
 * back the same.
 */
using PrilaDex.OnlineLicencing.Interfaces;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    public class RegisteredModuleToLicenceRelationProvider : IRegisteredModuleToLicenceRelationProvider
    {
        public string GetModuleCodeForLicenceCode(string licenceCode)
        { 
            return licenceCode;
        }
    }
}
