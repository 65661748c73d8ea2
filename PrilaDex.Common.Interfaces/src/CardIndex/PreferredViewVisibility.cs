using System.ComponentModel;

namespace PrilaDex.Common.Interfaces.CardIndex;

/// <summary>
/// Auto is 0 and leaves the choice to CardIndexViewVisibility; New and Old reuse its values so
/// casts between the enums keep meaning.
/// </summary>
public enum PreferredViewVisibility
{
  [Description("Auto")]
  Auto = 0,
  [Description("New")]
  New = CardIndexViewVisibility.New, // 0x00000001
  [Description("Old")]
  Old = CardIndexViewVisibility.Old, // 0x00000002
  // Asked of a metadata form's edit view: show the preferred (new) view always, or only when the form's
  // view setting chooses it.
  UsePreferred,
  UseSettingsAndPreferred,
}
