using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// The user settings of a form: the settings of each of its items (by the item's settings key).
    /// Two are equal when they hold the same settings, so a save that changes nothing is skipped.
    /// </summary>
    public class FormUserSettings
    {
        public Dictionary<string, Dictionary<string, object>> Items { get; set; } = new Dictionary<string, Dictionary<string, object>>();

        public void SetProps(string key, Dictionary<string, object> props)
        {
            Items[key] = props;
        }

        public bool HasUIItemProps(string key)
        {
            return key != null && Items.ContainsKey(key);
        }

        public Dictionary<string, object> GetProps(string key)
        {
            return HasUIItemProps(key) ? Items[key] : null;
        }

        public override bool Equals(object obj)
        {
            var other = obj as FormUserSettings;
            if (other == null || other.Items.Count != Items.Count)
                return false;

            foreach (var item in Items)
            {
                if (!other.Items.TryGetValue(item.Key, out var otherProps))
                    return false;
                if (!PropsEqual(item.Value, otherProps))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return Items.Keys.Aggregate(17, (hash, key) => hash * 31 + key.GetHashCode());
        }

        private static bool PropsEqual(Dictionary<string, object> a, Dictionary<string, object> b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Count != b.Count)
                return false;
            return a.All(x => b.TryGetValue(x.Key, out var value) && Equals(x.Value, value));
        }
    }
}
