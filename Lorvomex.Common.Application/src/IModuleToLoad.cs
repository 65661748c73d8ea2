/*
 * Describes one module to load: its assembly, whether it is required, and whether it is external.
 */
using System.Reflection;

namespace Lorvomex.Common.Application
{
    public interface IModuleToLoad
    {
        bool Required { get; }
        AssemblyName AssemblyName { get; }
        bool External { get; }
    }
}
