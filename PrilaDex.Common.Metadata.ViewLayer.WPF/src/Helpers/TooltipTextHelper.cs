/*
 * Builds tooltip text for UI items. It picks the message that matches a validation status, joins
 * non-empty parts with newlines, and appends the read-only reason and key gesture text to a
 * caller's StringBuilder. When there is nothing to show, it returns null rather than an empty
 * string.
 */
using System;
using System.Linq;

using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	public static class TooltipTextHelper
	{
		public static string ValidationMessageJoiner => "\n";

		public static string GetTooltipTextFromValidationResult(IValidationResult validationResult)
		{
			// Only Error and Warning carry text; None and any other status give null.
			switch (validationResult.ValidationStatus)
			{
				case MessageSeverity.Error:
					return validationResult.ValidationError;
				case MessageSeverity.Warning:
					return validationResult.ValidationWarning;
				case MessageSeverity.None:
				default:
					return null;
			}
		}

		public static string PrepareTooltipText(params string[] parts)
		{
			// Null and empty parts are dropped, so ("a", null, "b") gives a and b on separate
			// lines, and all-empty input gives null.
			var parts2 = parts.Where(p => (!string.IsNullOrEmpty(p))).ToArray();
			return parts2.Length == 0 ? null : string.Join(Environment.NewLine, parts2);
		}

		public static string PrepareTooltipText(UIItem uIItem, System.Text.StringBuilder sb, bool alwaysCheckReadOnlyReason = false)
		{
			// && binds tighter than ||, so the reason is added when forced, or when the item is
			// read-only in edit mode.
			if (alwaysCheckReadOnlyReason || uIItem.IsReadOnly && uIItem.IsEditMode)
			{
				if (!string.IsNullOrEmpty(uIItem.ReadOnlyReason))
				{
					if (sb.Length > 0)
						sb.AppendLine();
					sb.Append(uIItem.ReadOnlyReason);
				}
			}

			if (!string.IsNullOrEmpty(uIItem.KeyGestureDisplayText))
			{
				if (sb.Length > 0)
					sb.AppendLine();
				sb.Append(uIItem.KeyGestureDisplayText);
			}

			return sb.Length == 0 ? null : sb.ToString();
		}

		public static string PrepareBooleanItemTooltipText(UIItem uIItem, bool value)
		{
			// The builder starts non-empty with the description and Tak or Nie, so this method
			// never returns null.
			var sb = new System.Text.StringBuilder($"{uIItem.Description}: {(value ? "Tak" : "Nie")}");
			return PrepareTooltipText(uIItem, sb, alwaysCheckReadOnlyReason: false);
		}
	}
}
