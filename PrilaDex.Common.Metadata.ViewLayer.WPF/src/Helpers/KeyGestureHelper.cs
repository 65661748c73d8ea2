/*
 * Parses text such as Ctrl+S into a KeyGesture with the same key and modifiers, and keeps the
 * original text as its display string.
 */
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public static class KeyGestureHelper
    {
        public static KeyGesture ConvertFromString(string keyGestureText)
        {
            KeyGesture keyGesture = null;
            // Null, empty or unparsable text returns null instead of throwing.
            if (!string.IsNullOrEmpty(keyGestureText))
            {
                KeyGestureConverter converter = new KeyGestureConverter();
                if (converter.IsValid(keyGestureText))
                {
                    KeyGesture keyBinding = (KeyGesture)converter.ConvertFromString(keyGestureText);
                    keyGesture = new KeyGesture(keyBinding.Key, keyBinding.Modifiers, keyGestureText);
                }
            }

            return keyGesture;
        }
    }
}
