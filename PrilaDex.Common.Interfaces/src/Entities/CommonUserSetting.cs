/*
 * One stored user setting value, identified by App and SettingKey, with a nullable UserId and
 * flags for last-used and irremovable entries.
 */
namespace PrilaDex.Common.Interfaces.Entities
{
    public class CommonUserSetting
    {
        public int Id { get; set; }
        public string App { get; set; }
        public int? UserId { get; set; }
        public string SettingKey { get; set; }
        public string SettingName { get; set; }
        public bool LastUsed { get; set; }
        public bool Irremovable { get; set; }
        public string Value { get; set; }
    }
}
