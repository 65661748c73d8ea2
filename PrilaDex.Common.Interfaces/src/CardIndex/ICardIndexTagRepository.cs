using System.Collections.Generic;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;

namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexTagRepository<T>
{
  /// <summary>
  /// Gets all available card index tags that can be assigned to items.
  /// </summary>
  IEnumerable<CardIndexTag> GetAvailableTags();

  /// <summary>Gets all card index tags in the database.</summary>
  IEnumerable<CardIndexTag> GetAllTags();

  /// <summary>
  /// Sets the tag on multiple items specified by the filter.
  /// </summary>
  void SetTags(string filter, string tag);

  /// <summary>
  /// Sets the tag on multiple items specified by the card index item IDs.
  /// </summary>
  void SetTags(IEnumerable<int> iterator, string tag);

  /// <summary>Sets the tag on single item specified by the ID.</summary>
  void SetTag(int id, string tag);

  /// <summary>
  /// This method defines the mechanism to set tags for multiple items:
  /// either through Entity Framework or through the service.
  /// </summary>
  SetTagsMethod SetTagsMethodSelector();

  /// <summary>
  /// Raised when tags that are no longer used should be cleaned up.
  /// </summary>
  event TagsCleanupEventHandler CleanupRequested;
}
