/*
 * Five read-only boolean flags for optional card index features, such as view layout management
 * and an alternative view.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexFeaturesSwitch
{
  bool AdditionalFieldsAvailable { get; }

  bool ViewLayoutManagementAvailable { get; }

  bool NewFormsCardIndexAvailable { get; }

  bool AllowNewFilterExcel { get; }

  bool UseAlternativeView { get; }
}
