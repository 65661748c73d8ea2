/*
 * Name-keyed string settings with save, read through an out parameter, remove, and an existence
 * check.
 */
namespace PrilaDex.Common.Interfaces;

public interface ISettingsRepository
{
  void SaveSettings(string name, string value);

  void ReadSettings(string name, out string value);

  void RemoveSettings(string name);

  bool IsExist(string name);
}
