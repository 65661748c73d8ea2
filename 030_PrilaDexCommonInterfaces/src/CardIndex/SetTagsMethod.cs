namespace PrilaDex.Common.Interfaces.CardIndex;

/// <summary>
/// The result of SetTagsMethodSelector.
/// </summary>
public enum SetTagsMethod
{
  EntityFramework,
  Service,
}
