using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Klasa zawierajšca funkcje typowe dla kontrolek.
    /// </summary>
    public sealed class DaltedorControlRenderer
    {
        /// <summary>
        /// Rysuje tło dla określonego obiektu Graphics za pomocš określonego obiektu Color i Rectangle.
        /// </summary>
        /// <param name="g">Obiekt Graphics określajšcy obszar roboczy.</param>
        /// <param name="rect">Struktura Rectangle odzwierciedlajšca wielkość i pozycję rysowanego tła.</param>
        /// <param name="backColor">Obiekt Color określajšcy kolor tła.</param>
        public static void DrawBackground(Graphics g, Rectangle rect, Color backColor)
        {
            // The brush is disposed right after filling, so no GDI handle outlives the call.
            using (Brush b = new SolidBrush(backColor)) g.FillRectangle(b, rect);
        }

        /// <summary>
        /// Rysuje ramkę dla określonego obiektu Graphics za pomocš określonego obiektu Rectangle, Color i backColor.
        /// </summary>
        /// <param name="g">Obiekt Graphics określajšcy obszar roboczy.</param>
        /// <param name="rect">Struktura Rectangle odzwierciedlajšca wielkość i pozycję rysowanego tła.</param>
        /// <param name="foreColor">Podstawowy obiektu Color określajšcy kolor ogólny dla linii lub tła, w zależności od wyniku.</param>
        /// <param name="backColor">Dodatkowy obiektu Color określajšcy kolor dodatkowy jako tło lub linie.</param>
        public static void DrawFocusRectangle(Graphics g, Rectangle rect, Color foreColor, Color backColor)
        {
            // Inverted or solid dashes are chosen by ControlPaint from the contrast between
            // foreColor and backColor.
            ControlPaint.DrawFocusRectangle(g, rect, foreColor, backColor);
        }

        /// <summary>
        /// Rysuje pole boolowskie.
        /// </summary>
        /// <param name="g">Obiekt Graphics określajšcy obszar roboczy.</param>
        /// <param name="rect">Struktura Rectangle odzwierciedlajšca wielkość i pozycję rysowanego tła.</param>
        /// <param name="state">Stan w jakim ma się znaleŽć pole.</param>
        /// <param name="foreColor">Obiekt Color okreœlajšcy kolor ogólny dla linii lub tła, w zależnoœci od wyniku</param>
        public static void DrawCheckBox(Graphics g, Rectangle rect, System.Windows.Forms.VisualStyles.CheckBoxState state, Color foreColor)
        {
            // Disabled states use a lighter shade of the given colour. The parameter is
            // reassigned, so the pen below gets the lightened colour too.
            switch (state)
            {
                case System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled:
                case System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled:
                case System.Windows.Forms.VisualStyles.CheckBoxState.MixedDisabled:
                    foreColor = ControlPaint.Light(foreColor);
                    break;
            }
            using (Pen p = new Pen(foreColor))
            {
                // Each state family picks its own bitmap. Mixed states have no case here, so they
                // get only the image drawn by the check below.
                switch (state)
                {
                    case System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled:
                        g.DrawImage(DaltedorResourceHelper.LoadBitmap(typeof(DaltedorCheckBox), DaltedorResourcesNames.bmpCheckBoxUncheckedDisabled, DaltedorResourceHelper.StandardTransparentPoint), rect);
                        break;
                    case System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled:
                        g.DrawImage(DaltedorResourceHelper.LoadBitmap(typeof(DaltedorCheckBox), DaltedorResourcesNames.bmpCheckBoxCheckedDisabled, DaltedorResourceHelper.StandardTransparentPoint), rect);
                        break;
                    case System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal:
                    case System.Windows.Forms.VisualStyles.CheckBoxState.CheckedHot:
                    case System.Windows.Forms.VisualStyles.CheckBoxState.CheckedPressed:
                        g.DrawImage(DaltedorResourceHelper.LoadBitmap(typeof(DaltedorCheckBox), DaltedorResourcesNames.bmpCheckBoxChecked, DaltedorResourceHelper.StandardTransparentPoint), rect);
                        break;
                    case System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal:
                    case System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedHot:
                    case System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedPressed:
                        g.DrawImage(DaltedorResourceHelper.LoadBitmap(typeof(DaltedorCheckBox), DaltedorResourcesNames.bmpCheckBoxUnchecked, DaltedorResourceHelper.StandardTransparentPoint), rect);
                        break;
                }
                // CheckBoxState orders the Unchecked values first, then Checked, then Mixed. So
                // this draws a mixed box for every Mixed state, greyed when disabled.
                if (state >= System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal)
                    ControlPaint.DrawMixedCheckBox(g, rect, ButtonState.Checked | (state == System.Windows.Forms.VisualStyles.CheckBoxState.MixedDisabled ? ButtonState.Inactive : ButtonState.Normal));
            }
        }

        /// <summary>
        /// Rysuje podany tekst w określonym prostokšcie.
        /// </summary>
        /// <param name="g">Obiekt Graphics określajšcy obszar roboczy.</param>
        /// <param name="rect">Struktura Rectangle odzwierciedlajšca wielkość i pozycję rysowanego obszaru.</param>
        /// <param name="foreColor">Obiekt Color określajšcy kolor ogólny dla rysowanego tekstu.</param>
        /// <param name="text">Tekst do narysowania.</param>
        /// <param name="font">Czcionka rysowanego tekstu.</param>
        /// <param name="sf">Format Stringa.</param>
        public static void DrawText(Graphics g, Rectangle rect, Color foreColor, string text, Font font, StringFormat sf)
        {
            // The text is clipped and aligned within rect according to sf. The brush lives only
            // for this call.
            using (SolidBrush b = new SolidBrush(foreColor)) g.DrawString(text, font, b, rect, sf);
        }

        /// <summary>
        /// Rysuje pole checkboksu z tekstem.
        /// </summary>
        /// <param name="g">Obiekt Graphics określajšcy obszar roboczy.</param>
        /// <param name="rect">Struktura Rectangle odzwierciedlajšca wielkość i pozycję rysowanego tła.</param>
        /// <param name="state">Stan w jakim ma się znaleŽć pole checkboksu.</param>
        /// <param name="foreColor">Obiekt Color okreœlajšcy kolor ogólny dla linii lub tła, w zależnoœci od wyniku</param>
        /// <param name="text">Tekst do narysowania.</param>
        /// <param name="font">Czcionka rysowanego tekstu.</param>
        /// <param name="sf">Format Stringa.</param>
        public static void DrawCheckBoxWithText(Graphics g, Rectangle rect, System.Windows.Forms.VisualStyles.CheckBoxState state, Color foreColor, string text, Font font, StringFormat sf)
        {
            // The box is a square as tall as the whole rectangle and is moved 2 px in from the
            // left edge.
            Rectangle rectCheckBox = rect;
            rectCheckBox.Width = rectCheckBox.Height;
            rectCheckBox.X += 2;

            // The text area starts after the box plus a 4 px gap and shrinks by the same amount.
            // For a 100x20 rect at X=0, the box is 20x20 at X=2 and the text is 76 wide at X=24.
            rect.X += rectCheckBox.Width + 4;
            rect.Width -= rectCheckBox.Width + 4;

            // The box already has the rectangle's height, so this offset stays zero and the box
            // keeps the top of the rectangle.
            if (rect.Height > rectCheckBox.Height)
                rectCheckBox.Y += (rect.Height - rectCheckBox.Height) / 2;

            // The box is drawn before the text, and both use the same foreColor. Disabled states
            // lighten the box only, not the text.
            DrawCheckBox(g, rectCheckBox, state, foreColor);

            DrawText(g, rect, foreColor, text, font, sf);
        }
    }
}
