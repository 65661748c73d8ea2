using System.ComponentModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// A property change of a form item with a tag telling where it comes from (e.g. "OnlyForWPF":
    /// an echo of the display that the form's handlers skip).
    /// </summary>
    public class PropertyChangedExtEventArgs : PropertyChangedEventArgs
    {
        public PropertyChangedExtEventArgs(string propertyName, string tag)
            : base(propertyName)
        {
            Tag = tag;
        }

        public string Tag { get; }

        public bool HasTag(string tag)
        {
            return Tag != null && string.Equals(Tag, tag);
        }
    }
}
