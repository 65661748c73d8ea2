/*
 * Presentation definition of the Solid style: a background colour, text colour and font fixed at
 * construction, with no image. For this style ControlPresentationManager assigns only BackColor,
 * ForeColor and the font when it is not null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Presentation
{
    /// <summary>
    ///  Prezentacja na elemencie pojedynczym kolorze
    /// </summary>
    public class ControlPresentationSolid : IControlPresentationDefinition
    {
        private Color _back;
        private Color _fore;
        private Font _font;
        /// <summary>
        /// Konstruktor prezentacji
        /// </summary>
        /// <param name="backgroundColor"></param>
        /// <param name="foregroundColor"></param>
        /// <param name="foregroundFont"></param>
        public ControlPresentationSolid(Color backgroundColor, Color foregroundColor, Font foregroundFont)
        {
            // Stored unchecked; a null font leaves the control's font unchanged when applied.
            _back = backgroundColor;
            _fore = foregroundColor;
            _font = foregroundFont;
        }
        #region IControlPresentationDefinition Members
        public SpecificAppElementBackgroundStyle BackgroundStyle
        {
            get { return SpecificAppElementBackgroundStyle.Solid; }
        }

        public Image BackgroundImage
        {
            // A null image and ImageLayout.None are returned to fill the interface; the manager
            // reads neither for Solid.
            get { return null; }
        }

        public Color BackgroundColor
        {
            get { return _back; }
        }


        public Color BackgroundSecondaryColor
        {
            // The secondary colour is the same as the primary one.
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
            get { return ImageLayout.None; }
        }
        #endregion
    }
}
