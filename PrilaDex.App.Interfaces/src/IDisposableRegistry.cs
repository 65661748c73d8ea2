using System;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Takes an object to be disposed together with the one that registers it.
    /// </summary>
    public interface IDisposableRegistry
    {
        void RegisterDisposable(IDisposable obj);
    }
}
