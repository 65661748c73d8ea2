/*
 * Two authentication modes, each with display text in a Description attribute; numbering starts at
 * 1, so zero names no mode.
 */
using System.ComponentModel;

namespace PrilaDex.Users.Interfaces.DTO
{
    public enum AuthenticationMode
    {
        [Description("Standardowe")]
        UsingStandardLogon = 1,
        [Description("Zintegrowane")]
        UsingIntegratedLogon = 2
    }
}
