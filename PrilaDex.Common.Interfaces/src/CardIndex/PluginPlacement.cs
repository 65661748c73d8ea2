/*
 * Values for ICardIndexPlugin.Placement: sidebar, top or bottom.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public enum PluginPlacement
{
  Sidebar,
  Top,
  Bottom,
}
