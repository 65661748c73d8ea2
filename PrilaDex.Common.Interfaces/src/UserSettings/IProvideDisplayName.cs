/*
 * Exposes a single display name string.
 */
namespace PrilaDex.Common.Interfaces.UserSettings;

public interface IProvideDisplayName
{
  string DisplayName { get; }
}
