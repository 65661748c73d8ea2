/*
 * Details view model that must be disposed and takes part in closing. It registers link clients
 * and exposes a signal manager along with a SignalManagerReady event.
 */
using System;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Services;

namespace PrilaDex.Common.Interfaces.ViewModels
{
  public interface ICardIndexDetailsViewModel :
        IDisposable,
        IClosingAware,
        IAskBeforeClose,
        IClosingFrame
  {
    void RegisterLinkClient(ILinkClient client);

    EventPubSubManager SignalManager { get; }

    event SignalManagerReady SignalManagerReady;
  }
}
