using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Presentation
{
    /// <summary>
    ///  Prezentacja z określonym tylko jednym kolorem elementu
    /// </summary>
    public class ControlPresentationBackgroundColorOnly : IControlPresentationDefinition
    {
        private Color _back;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="backgroundColor">Kolor elementu</param>
        public ControlPresentationBackgroundColorOnly(Color backgroundColor)
        {
            _back = backgroundColor;
        }
        #region IControlPresentationDefinition Members

        public SpecificAppElementBackgroundStyle BackgroundStyle
        {
            get { return SpecificAppElementBackgroundStyle.Solid; }
        }

        public Image BackgroundImage
        {
            get { return null; }
        }

        public Color BackgroundColor
        {
            get { return _back; }
        }


        public Color BackgroundSecondaryColor
        {
            get { return this.BackgroundColor; }
        }

        /// <summary>
        /// Empty, so applying this definition leaves the control's text its inherited colour.
        /// </summary>
        public Color ForegroundColor
        {
            get { return Color.Empty; }
        }

        /// <summary>
        /// Null, so PerformSimplePresentation leaves the control's font unchanged.
        /// </summary>
        public Font ForegroundFont
        {
            get { return null; }
        }

        public ImageLayout BackgroundImageLayout
        {
            get { return ImageLayout.None; }
        }
        #endregion
    }
}
