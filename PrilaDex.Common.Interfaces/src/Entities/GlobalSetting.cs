/*
 * Plain key, value and description triple for a global setting.
 */
namespace PrilaDex.Common.Interfaces.Entities
{
    public class GlobalSetting
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
    }
}
