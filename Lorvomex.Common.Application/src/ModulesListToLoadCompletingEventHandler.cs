using System.Collections.Generic;

namespace Lorvomex.Common.Application
{
    /// <summary>
    /// Each handler must assign the list. With several subscribers, the caller sees only the last
    /// handler's list.
    /// </summary>
    public delegate void ModulesListToLoadCompletingEventHandler(out IEnumerable<IModuleToLoad> modulesToLoad);
}
