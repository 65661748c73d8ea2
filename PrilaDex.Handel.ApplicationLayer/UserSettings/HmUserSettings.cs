/*
 * Declares HmUserSettings as an IApplicationRootUserSettings implementation with an empty body.
 */
using PrilaDex.Common.Interfaces.UserSettings;

namespace PrilaDex.Handel.ApplicationLayer.UserSettings
{
    public class HmUserSettings : IApplicationRootUserSettings
    {
    }
}
