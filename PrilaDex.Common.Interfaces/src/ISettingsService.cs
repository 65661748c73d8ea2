/*
 * Works like ISettingsRepository but scopes every call by SettingsLevel, and saves and reads each
 * value either as a string or as a MemoryStream; reads return their value through out parameters.
 */
using System.IO;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Interfaces;

public interface ISettingsService
{
  void SaveSettings(SettingsLevel level, string name, string value);

  void SaveSettings(SettingsLevel level, string name, MemoryStream stream);

  void ReadSettings(SettingsLevel level, string name, out string value);

  void ReadSettings(SettingsLevel level, string name, out MemoryStream stream);

  void RemoveSettings(SettingsLevel level, string name);

  bool IsExist(SettingsLevel level, string name);
}
