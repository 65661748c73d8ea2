/*
 * Named plugin that prepares an untyped column object and returns a bool.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface IColumnSettingsPlugin
{
  string RegisteredName { get; set; }

  bool PreapereColumn(object column);
}
