/*
 * Display texts for filter operators, used both as the entries of each field's Operators list and
 * as the values that SelectedOperator is compared against, so a changed text changes both at once.
 */
namespace PrilaDex.Common.Application.ViewModels.FilterControls
{
    public static class FilterOperatorsConsts
    {
        public static string ClearText = "Wyczyść";
        public static string EqualsText = "Równa się";
        public static string ContainsText = "Zawiera";
        public static string NotContainsText = "Nie zawiera";
        public static string RangeText = "Zakres";
        public static string StartsWithText = "Rozpoczyna się";
        public static string EndsWithText = "Kończy się na";

        /// <summary>
        /// Symbol texts used by the numeric and date fields; numeric fields list EqualsNumberText,
        /// while date and string fields use EqualsText.
        /// </summary>
        public static string SmallerText = "<";
        public static string SmallerEqualsText = "<=";
        public static string EqualsNumberText = "=";
        public static string GreaterEqualsText = ">=";
        public static string GreaterText = ">";
    }
    ;
}
