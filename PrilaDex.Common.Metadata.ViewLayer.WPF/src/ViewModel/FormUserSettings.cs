using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// The user settings of a form: the settings of each of its items (by the item's settings key),
    /// kept as XML with the user's settings. Two are equal when they hold the same settings, so a save
    /// that changes nothing is skipped.
    /// </summary>
    public class FormUserSettings
    {
        [XmlArrayItem("Item")]
        public List<FormUserSettingsItem> Items { get; set; } = new List<FormUserSettingsItem>();

        public void SetProps(string key, Dictionary<string, object> props)
        {
            Items.RemoveAll(x => x.Key == key);
            Items.Add(new FormUserSettingsItem
            {
                Key = key,
                Props = props.Select(x => new FormUserSetting { Name = x.Key, Value = x.Value }).ToList()
            });
        }

        public bool HasUIItemProps(string key)
        {
            return key != null && Items.Any(x => x.Key == key);
        }

        public Dictionary<string, object> GetProps(string key)
        {
            var item = Items.FirstOrDefault(x => x.Key == key);
            return item?.Props?.ToDictionary(x => x.Name, x => x.Value);
        }

        public override bool Equals(object obj)
        {
            var other = obj as FormUserSettings;
            if (other == null || other.Items.Count != Items.Count)
                return false;

            return Items.All(item =>
            {
                var otherItem = other.Items.FirstOrDefault(x => x.Key == item.Key);
                return otherItem != null && PropsEqual(item.Props, otherItem.Props);
            });
        }

        public override int GetHashCode()
        {
            return Items.Aggregate(17, (hash, item) => hash * 31 + (item.Key?.GetHashCode() ?? 0));
        }

        private static bool PropsEqual(List<FormUserSetting> a, List<FormUserSetting> b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Count != b.Count)
                return false;
            return a.All(x => b.Any(y => y.Name == x.Name && Equals(y.Value, x.Value)));
        }
    }

    /// <summary>
    /// The settings of one form item.
    /// </summary>
    public class FormUserSettingsItem
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlArrayItem("Setting")]
        public List<FormUserSetting> Props { get; set; } = new List<FormUserSetting>();
    }

    /// <summary>
    /// One setting of a form item: its name and value.
    /// </summary>
    public class FormUserSetting
    {
        [XmlAttribute]
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
