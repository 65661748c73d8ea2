/*
 * Exposes a single read-only name string for a plugin.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface IPluginNameProvider
{
  string Name { get; }
}
