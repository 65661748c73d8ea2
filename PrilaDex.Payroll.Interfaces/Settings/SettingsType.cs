namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// The kinds of the payroll application's settings (the type column of its KD.SETTINGS table),
    /// the ones PrilaDex.Payroll.Application's SettingsSafe and SettingsHelper name. The payroll application's numbering of
    /// them is not in this program: the values here follow the order of the names only.
    /// </summary>
    public enum SettingsType
    {
        MODE_SMTP,
        USED_ABS,
        MAX_ABS_TIME,
        M425_BASE_MODE,
        NOTIFY_MODE,
        SML_USED_ABS,
        SML_MAX_ABS_TIME,
        M425_BASE_MODE_NON_EVID,
        LIMIT_SML_NOTIFY_MODE,
        SML_USED_ABS_SUPERV,
        SML_MAX_ABS_TIME_SUPERV,
        SML_M425_BASE_MODE_NON_EVID,
        SML_NOTIFY_MODE_SUPERV,
    }
}
