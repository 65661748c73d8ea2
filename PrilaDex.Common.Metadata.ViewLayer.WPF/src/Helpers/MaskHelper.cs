/*
 * Chooses DevExpress editor mask types and mask strings, keeping an explicit setting and otherwise
 * supplying defaults for DateTime and floating-point value types.
 */
using DevExpress.Xpf.Editors;
using PrilaDex.Common.Metadata.API.Extensions;
using System;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class MaskHelper
    {
        /// <summary>
        /// Parsing is case-sensitive. Unknown text yields default(MaskType), because the TryParse
        /// result is ignored.
        /// </summary>
        public static MaskType ConvertMaskTypeFromString(string maskType)
        {
            if (maskType == null)
                return MaskType.None;

            MaskType _maskType;
            _ = Enum.TryParse(maskType, out _maskType);

            return _maskType;
        }

        public static MaskType GetDefaultOrSetMaskType(string maskType, Type valueType)
        {
            return GetDefaultOrSetMaskType(ConvertMaskTypeFromString(maskType), valueType);
        }

        public static MaskType GetDefaultOrSetMaskType(MaskType maskType, Type valueType)
        {
            // Only exact typeof(DateTime) matches, so a DateTime? value type gets no default here.
            if (maskType != MaskType.None)
                return maskType;

            if (valueType == typeof(DateTime))
                return MaskType.DateTime;

            if (valueType != null && valueType.IsFloating())
                return MaskType.Numeric;

            return maskType;
        }

        public static string GetDefaultOrSetMask(string mask, Type valueType)
        {
            if (string.IsNullOrEmpty(mask))
            {
                // "d" is the short date format and "N2" is a number with two decimals. Other types
                // keep the given mask, even when it is null or empty.
                if (valueType == typeof(DateTime))
                    return "d";

                if (valueType != null && valueType.IsFloating())
                    return "N2";
            }

            return mask;
        }
    }
}
