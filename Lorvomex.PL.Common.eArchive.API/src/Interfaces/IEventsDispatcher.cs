namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    /// <summary>
    /// Hands an application event (e.g. KSeFInvoicesImportedToBufferEvent) to those who listen for it,
    /// as KSeFInvoicesImportService calls it.
    /// </summary>
    public interface IEventsDispatcher
    {
        void Publish<TEvent>(TEvent applicationEvent);
    }
}
