/*
 * Contract for a web-view control: set its Endpoint, extra request headers and local-storage
 * entries, receive page messages through a callback, and close it.
 */
using Lorvomex.Authorization.Presentation.Controls;
using System;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public interface IDrasaBexUI
    {
        string Endpoint { get; set; }

        void CloseControl();

        Task<AuthenticatedWebView> GetWebControlAsync();

        void SetMessageReceivedAction(Action<string> action);

        void AddAdditionalHeaders(string name, string value);

        void AddLocalStorageItem(string key, string value);
    }
}
