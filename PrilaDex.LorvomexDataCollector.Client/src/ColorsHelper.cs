/*
 * Parses a colour written as three dot-separated decimal numbers, for example "255.0.128" gives
 * red 255, green 0, blue 128. A null or empty string, a part count other than three, or a part
 * that is not an integer returns defaultColor.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace PrilaDex.LorvomexDataCollector.Client
{
    class ColorsHelper
    {
        public static Color GetColorFromString(string rgbColor, Color defaultColor)
        {
            if (!string.IsNullOrEmpty(rgbColor))
            {
                string[] values = rgbColor.Split(new char[] { '.' });
                if (values.Length == 3)
                {
                    int r = 0;
                    int g = 0;
                    int b = 0;

                    // Color.FromArgb throws ArgumentException for a component outside 0–255, so
                    // "300.0.0" raises an exception instead of falling back.
                    if (int.TryParse(values[0], out r) && int.TryParse(values[1], out g) && int.TryParse(values[2], out b))
                    {
                        return Color.FromArgb(r, g, b);
                    }
                }
            }

            return defaultColor;
        }
    }
}
