/*
 * A filter field for a text column that writes its condition as a method call or equality on Name,
 * with the typed Value in double quotes and every embedded quote doubled by EscapeLiteral.
 * Operators offers Clear, contains, not-contains, equals, starts-with and ends-with. Choosing
 * Clear resets Value and the operator. ValueFrom and ValueTo are plain properties that are only
 * cleared and never used in the condition.
 */
using System;
using System.Collections.Generic;

using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Application.ViewModels.FilterControls
{
    public class StringFilterControlViewModel : ViewModelBase, IFilterControlViewModel
    {
        private string label;
        private string value;
        private string selectedOperator;

        #region Contructors

        public StringFilterControlViewModel()
        {
            this.InitializeViewModel();
        }


        private void InitializeViewModel()
        {
            this.Operators = new List<string>()
            {
                FilterOperatorsConsts.ClearText
                , FilterOperatorsConsts.ContainsText
                , FilterOperatorsConsts.NotContainsText
                , FilterOperatorsConsts.EqualsText
                , FilterOperatorsConsts.StartsWithText
                , FilterOperatorsConsts.EndsWithText
            };
        }

        #endregion

        public List<string> Operators { get; set; }

        public string Label
        {
            get
            {
                return this.label;
            }
            set
            {
                if (this.label == value) return;
                this.label = value;
                this.OnPropertyChanged("Label");
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                if (this.value == value) return;
                this.value = value;
                this.OnPropertyChanged("Value");
            }
        }
        public string ValueFrom { get; set; }
        public string ValueTo { get; set; }

        public string Name { get; set; }
        public string Type { get; set; }
        public bool IsBasic { get; set; }
        public bool IsDimension { get; set; }

        public string GetWhereQueryCluase()
        {
            // An empty or null Value gives no condition, whatever the operator is.
            if (string.IsNullOrEmpty(this.Value)) return string.Empty;

            // E.g. Value ab"c becomes ab""c, so Contains gives Name.Contains("ab""c").
            var literal = EscapeLiteral(Value);

            if (this.SelectedOperator == FilterOperatorsConsts.ContainsText)
            {
                return Name + ".Contains(\"" + literal + "\")";
            }
            if (this.SelectedOperator == FilterOperatorsConsts.EqualsText)
            {
                // The literal sits in parentheses, e.g. Name = ("abc").
                return Name + " = (\"" + literal + "\")";
            }
            if (this.SelectedOperator == FilterOperatorsConsts.NotContainsText)
            {
                // Negation is written as a comparison of the Contains result with false, e.g.
                // Name.Contains("abc") == false.
                return Name + ".Contains(\"" + literal + "\") == false";
            }
            if (this.SelectedOperator == FilterOperatorsConsts.StartsWithText)
            {
                return Name + ".StartsWith(\"" + literal + "\")";
            }
            if (this.SelectedOperator == FilterOperatorsConsts.EndsWithText)
            {
                return Name + ".EndsWith(\"" + literal + "\")";
            }
            // Reached for the Clear text and for an empty, null or unlisted operator.
            return string.Empty;
        }

        /// <summary>
        /// Only double quotes are changed; every other character, backslashes included, is copied
        /// as it stands.
        /// </summary>
        private static string EscapeLiteral(string text)
        {
            return text.Replace("\"", "\"\"");
        }

        public string SelectedOperator
        {
            get { return this.selectedOperator; }
            set
            {
                // Besides skipping redundant notifications, this ends the re-entry caused when
                // ClearControl sets the operator to empty.
                if (this.selectedOperator == value) return;
                this.selectedOperator = value;
                base.OnPropertyChanged("SelectedOperator");

                // Observers get the Clear text first, then Value and the operator are reset to
                // empty.
                if (value == FilterOperatorsConsts.ClearText)
                {
                    this.ClearControl();
                }
            }
        }

        public void ClearControl()
        {
            this.Value = String.Empty;
            this.SelectedOperator = String.Empty;
        }


        /// <summary>
        /// ValueFrom and ValueTo are auto-properties, so clearing them raises no notification.
        /// </summary>
        public void ClearMe()
        {
            Value = string.Empty;
            ValueFrom = string.Empty;
            ValueTo = string.Empty;
            SelectedOperator = string.Empty;
        }
    }
}
