/*
 * Chooses the horizontal alignment for a displayed value. A parseable explicit name wins;
 * otherwise numeric types align right, strings align left, and anything else stretches.
 */
using PrilaDex.Common.Metadata.API.Extensions;
using System;
using System.Windows;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class DefaultSettingsHelper
    {
        public static HorizontalAlignment GetHorizontalAlignment(string alignment, Type valueType)
        {
            HorizontalAlignment value;
            // Enum.TryParse is called without ignoring case, so "right" fails and falls through to
            // the type-based default.
            if (!string.IsNullOrEmpty(alignment) && Enum.TryParse<HorizontalAlignment>(alignment, out value))
            {
                return value;
            }

            if (valueType != null)
            {
                if (valueType.IsNumeric())
                {
                    return HorizontalAlignment.Right;
                }
                else if (valueType == typeof(string))
                {
                    return HorizontalAlignment.Left;
                }
            }

            // Also reached when valueType is null.
            return HorizontalAlignment.Stretch;
        }
    }
}
