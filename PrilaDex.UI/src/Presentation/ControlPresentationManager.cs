/*
 * Holds the single registered presentation and applies its per-kind definitions to controls.
 * Initialize must run before forms load for styling to take effect. Until then
 * PerformSimplePresentation does nothing and GetPresentationDefinition throws.
 */
using System;
using System.Windows.Forms;

namespace PrilaDex.UI.Presentation
{
    /// <summary>
    ///  Manager prezentacji kontrolek (w sensie wyglądu)
    /// </summary>
    public static class ControlPresentationManager
    {
        private static IControlPresentation _curr;
        public static void Initialize(IControlPresentation data)
        {
            // A later call replaces the previous presentation.
            _curr = data;
        }
        public static void PerformSimplePresentation(Control control, SpecificAppElementKind kind)
        {
            if (Current != null)
            {
                IControlPresentationDefinition def = Current.GetDefinition(kind);
                // Solid sets only BackColor, while Full also sets the image and layout; any other
                // style leaves the background untouched.
                if (def.BackgroundStyle == SpecificAppElementBackgroundStyle.Solid)
                    control.BackColor = def.BackgroundColor;
                else if (def.BackgroundStyle == SpecificAppElementBackgroundStyle.Full)
                {
                    control.BackgroundImage = def.BackgroundImage;
                    control.BackgroundImageLayout = def.BackgroundImageLayout;
                    control.BackColor = def.BackgroundColor;
                }
                // ForeColor is assigned for every style, but the font changes only when the
                // definition supplies one.
                control.ForeColor = def.ForegroundColor;
                if (def.ForegroundFont != null)
                    control.Font = def.ForegroundFont;
            }
        }

        /// <summary>
        /// Zwraca element prezentacji
        /// </summary>
        public static IControlPresentationDefinition GetPresentationDefinition(SpecificAppElementKind kind)
        {
            // Unlike PerformSimplePresentation, this throws when nothing is registered.
            if (Current != null)
            {
                return Current.GetDefinition(kind);
            }
            else throw new Exception("Brak zarejestrowanej prezentacji");
        }

        internal static void RegisterEnabledControl(IPresentationEnabled control)
        {
        }
        internal static void UnregisterEnabledControl(IPresentationEnabled control)
        {
        }

        internal static IControlPresentation Current{get{return _curr;}}
    }
}
