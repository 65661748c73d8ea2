/*
 * Implements IJPK_V7ServiceWithGui with a class body that declares no members.
 */
using PrilaDex.Handel.Interfaces.Metadata.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class JPK_V7ServiceWithGui : IJPK_V7ServiceWithGui
    {
    }
}
