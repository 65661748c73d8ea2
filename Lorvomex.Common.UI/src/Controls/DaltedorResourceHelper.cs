using System;
using System.Drawing;
using System.IO;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Nazwy obrazków kontrolek osadzonych w zasobach (w przestrzeni nazw typu kontrolki).
    /// </summary>
    public static class DaltedorResourcesNames
    {
        public const string bmpCheckBoxChecked = "CheckBoxChecked.bmp";
        public const string bmpCheckBoxUnchecked = "CheckBoxUnchecked.bmp";
        public const string bmpCheckBoxCheckedDisabled = "CheckBoxCheckedDisabled.bmp";
        public const string bmpCheckBoxUncheckedDisabled = "CheckBoxUncheckedDisabled.bmp";
    }

    /// <summary>
    /// Odczyt obrazków kontrolek z zasobów zestawu.
    /// </summary>
    public static class DaltedorResourceHelper
    {
        /// <summary>
        /// Punkt obrazka, którego kolor staje się przezroczysty (lewy górny róg).
        /// </summary>
        public static readonly Point StandardTransparentPoint = new Point(0, 0);

        /// <summary>
        /// Odczytuje obrazek zapisany w zasobach zestawu typu (nazwa w przestrzeni nazw typu); kolor
        /// punktu transparentPoint staje się przezroczysty. Zwraca null, gdy zasobu nie ma.
        /// </summary>
        public static Bitmap LoadBitmap(Type type, string resourceName, Point transparentPoint)
        {
            using (Stream stream = type.Assembly.GetManifestResourceStream(type, resourceName))
            {
                if (stream == null)
                    return null;
                // The copy keeps the image when the stream is closed.
                using (Bitmap loaded = new Bitmap(stream))
                {
                    Bitmap bitmap = new Bitmap(loaded);
                    bitmap.MakeTransparent(bitmap.GetPixel(transparentPoint.X, transparentPoint.Y));
                    return bitmap;
                }
            }
        }
    }
}
