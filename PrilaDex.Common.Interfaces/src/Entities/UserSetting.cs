namespace PrilaDex.Common.Interfaces.Entities
{
    public class UserSetting
    {
        public int UserId { get; set; }
        /// <summary>
        /// Key made from the index name and a suffix.
        /// </summary>
        public string SettingKey { get; set; } //Nazwa indeksu + klucz
        public string SettingName { get; set; } //Nazwa ustawienia w user settings 
        public string Value { get; set; }
    }
}
