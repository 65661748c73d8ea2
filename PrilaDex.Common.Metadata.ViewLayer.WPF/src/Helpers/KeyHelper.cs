/*
 * Converts a WPF key press into the character it would type on a US keyboard layout, and returns
 * the null character for anything it does not map.
 */
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	public static class KeyHelper
    {
        public static char TranslateKey(KeyEventArgs e)
        {
            // Presses reported as system keys, such as those made with Alt held, produce no
            // character.
            if (e.SystemKey != 0)
                return '\0';

            // Only no modifier or Shift alone is handled; Ctrl, Alt, or Shift combined with
            // another modifier all return the null character.
            switch (e.KeyboardDevice.Modifiers)
            {
                case ModifierKeys.None:
                case ModifierKeys.Shift:
                    // Caps Lock is not considered; only Shift decides the case.
                    bool captial = e.KeyboardDevice.Modifiers == ModifierKeys.Shift;

                    // Letter keys are contiguous in the Key enumeration, so the offset from Key.A
                    // picks the letter: Key.C is 2 past A, which gives 'c', or 'C' with Shift.
                    if (Key.A <= e.Key && e.Key <= Key.Z)
                        return (char)((captial ? 'A' : 'a') + (e.Key - Key.A));


                    switch (e.Key)
                    {
                        case Key.D0: return captial ? ')' : '0';
                        case Key.D1: return captial ? '!' : '1';
                        case Key.D2: return captial ? '@' : '2';
                        case Key.D3: return captial ? '#' : '3';
                        case Key.D4: return captial ? '$' : '4';
                        case Key.D5: return captial ? '%' : '5';
                        case Key.D6: return captial ? '^' : '6';
                        case Key.D7: return captial ? '&' : '7';
                        case Key.D8: return captial ? '*' : '8';
                        case Key.D9: return captial ? '(' : '9';

                        // OEM keys are mapped by their US layout positions; numpad and other keys
                        // fall through to the default.
                        case Key.Oem1: return captial ? ':' : ';';
                        case Key.OemPlus: return captial ? '+' : '=';
                        case Key.OemComma: return captial ? '<' : ',';
                        case Key.OemMinus: return captial ? '_' : '-';
                        case Key.OemPeriod: return captial ? '>' : '.';
                        case Key.Oem2: return captial ? '?' : '/';
                        case Key.Oem3: return captial ? '~' : '`';
                        case Key.Oem4: return captial ? '{' : '[';
                        case Key.Oem5: return captial ? '|' : '\\';
                        case Key.Oem6: return captial ? '}' : ']';
                        case Key.Oem7: return captial ? '"' : '\'';

                        default: return '\0';
                    }
                default: return '\0';
            }
        }

    }
}
