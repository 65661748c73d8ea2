/*
 * A delegate that takes an EventPubSubManager and returns nothing.
 */
namespace PrilaDex.App.Interfaces.Services
{
    public delegate void SignalManagerReady(EventPubSubManager signalManager);
}
