/*
 * Connects a client object to an ILinkServer, given a base name, a numeric type and a use action.
 */
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Links
{
    public interface ILinkConfigurator
    {
        void SetupLink(object client, ILinkServer server, string baseName, int nType, System.Action<UseLinkData> action);
    }
}
