/*
 * Two flags: whether a new web control version is available and whether it is used.
 */
namespace PrilaDex.Common.Interfaces;

public interface IWebControlPreferenceService
{
  bool IsNewVersionAvailable { get; }

  bool UseNewVersion { get; }
}
