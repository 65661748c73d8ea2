using System;

namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// The payroll application's settings, per user (dwUser) and kind (wType); the getters return
    /// the given default when nothing is stored. PrilaDex.Payroll.Application's SettingsSafe calls it on the UI thread. It is
    /// the native program's settings object: values go in and come out as variants (object in,
    /// dynamic out), which is how SettingsSafe's calls bind.
    /// </summary>
    public interface ISettings
    {
        dynamic Get_X(int dwUser, SettingsType wType, object value);

        dynamic Get_L(int dwUser, SettingsType wType, object value);

        dynamic Put_X(int dwUser, SettingsType wType, object value);

        dynamic Set_X(int dwUser, SettingsType wType, object value);

        dynamic Get_Data(int dwUser, SettingsType wType, object defaultValue);

        dynamic Put_Data(int dwUser, SettingsType wType, object value);

        dynamic GetStringData(int dwUser, SettingsType wType, bool withEncryption);

        dynamic SetStringData(int dwUser, SettingsType wType, string strToSave, bool withEncryption);

        dynamic EncryptString(string stringToEncrypt);

        dynamic DecryptString(string stringToDecrypt);
    }
}
