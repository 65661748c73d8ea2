/*
 * Presentation definition of the Full style. It stores a background image, its layout, a
 * background colour, a text colour and a font passed to the constructor, and returns them
 * unchanged. ControlPresentationManager applies the image, layout and colour for this style, and
 * ControlPresentationBackImage reuses it with SystemColors.Control as the colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Presentation
{
    /// <summary>
    ///  Prezentacja na elemencie mozaika
    /// </summary>
    public class ControlPresentationFull : IControlPresentationDefinition
    {
        private Color _back;
        private Image _image;
        private Color _fore;
        private Font _font;
        private ImageLayout _layout;

        /// <summary>
        /// Konstruktor prezentacji
        /// </summary>
        /// <param name="backgroundImage">Obrazek tla</param>
        /// <param name="backgroundImageLayout">Sposob wyswietlania tla</param>
        /// <param name="backgroundColor">Kolor tla</param>
        /// <param name="foregroundColor">Kolor tekstu</param>
        /// <param name="foregroundFont">Font tekstu</param>
        public ControlPresentationFull(Image backgroundImage, ImageLayout backgroundImageLayout, Color backgroundColor, Color foregroundColor, Font foregroundFont)
        {
            // Values are stored as given, with no null or empty checks; a null font means the
            // manager keeps the control's own font.
            _image = backgroundImage;
            _back = backgroundColor;
            _fore = foregroundColor;
            _font = foregroundFont;
            _layout = backgroundImageLayout;
        }
        #region IControlPresentationDefinition Members

        public SpecificAppElementBackgroundStyle BackgroundStyle
        {
            // Full makes the manager set the image and its layout as well as BackColor.
            get { return SpecificAppElementBackgroundStyle.Full; }
        }

        public Image BackgroundImage
        {
            get { return _image; }
        }

        public Color BackgroundColor
        {
            get { return _back; }
        }

        public Color BackgroundSecondaryColor
        {
            // There is no separate secondary colour; it mirrors BackgroundColor.
            get { return this.BackgroundColor; }
        }

        public Color ForegroundColor
        {
            get { return _fore; }
        }

        public Font ForegroundFont
        {
            get { return _font; }
        }

        public ImageLayout BackgroundImageLayout
        {
            get { return _layout; }
        }
        #endregion
    }
}
