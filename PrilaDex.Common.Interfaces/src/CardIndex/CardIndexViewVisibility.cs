/*
 * View visibility choices with Description labels; Both (3) equals New (1) plus Old (2), and
 * PreferredViewVisibility reuses New and Old.
 */
using System.ComponentModel;

namespace PrilaDex.Common.Interfaces.CardIndex;

public enum CardIndexViewVisibility
{
  [Description("New")]
  New = 1,
  [Description("Old")]
  Old = 2,
  [Description("Both")]
  Both = 3, // 0x00000003
  [Description("Hidden")]
  Hidden = 4,
}
