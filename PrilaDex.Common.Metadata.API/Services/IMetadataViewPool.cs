using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// When forms of a data are made ahead and kept for reuse: made at log-on, made when the card
    /// index of the data opens, reverted (cleared for reuse) instead of destroyed on close. The
    /// module settings name the same flags as CreateOnLogon, CreateOnCardIndexOpen and
    /// RevertOnClose.
    /// </summary>
    [Flags]
    public enum PreallocateKind
    {
        None = 0,
        WhenLogIn = 1,
        WhenOpened = 2,
        DoWindowReverts = 4,
        CreateOnLogon = WhenLogIn,
        CreateOnCardIndexOpen = WhenOpened,
        RevertOnClose = DoWindowReverts,
    }

    /// <summary>
    /// A pool of ready metadata forms per data name.
    /// </summary>
    public interface IMetadataViewPool
    {
        void RegisterCreationProc(Action<object, Dictionary<string, object>> loadingFunc);
        void RegisterDataName(string dataName, PreallocateKind preallocateKind = PreallocateKind.None, Func<Dictionary<string, object>> additionalParametersFunc = null, ushort amountOfInstancesToPreallocate = 1, ushort minOfInstances = 1, ushort maxOfInstances = 2);
        void RegisterDataName(string dataName, Func<bool, PreallocateKind> getPreallocateKindFunc, Func<Dictionary<string, object>> additionalParametersFunc = null, ushort amountOfInstancesToPreallocate = 1, ushort minOfInstances = 1, ushort maxOfInstances = 2);
        bool Contains<TControl>(string dataName, TControl control) where TControl : class;
        void Clear(string dataName = "");
        void Refresh(string dataName = "");
        bool IsServed(string dataName);
        object Acquire(string dataName);
        bool Revert<TControl>(string dataName, TControl control, Action endLinkAction, Func<bool> prepeareAction) where TControl : class;
        void Preallocate(string dataName, PreallocateKind preallocateKind);
        Task<TControl> ShowControlAsync<TControl>(string dataName, OpenEditFormArgs args) where TControl : class;
    }
}
