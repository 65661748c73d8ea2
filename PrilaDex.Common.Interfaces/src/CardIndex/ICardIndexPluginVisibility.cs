/*
 * Single read-write flag for whether a plugin is visible.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexPluginVisibility
{
  bool IsVisible { get; set; }
}
