/*
 * A shared base for numeric filter fields that binds an operator choice and value texts to the
 * view and turns them into a condition on Name. Numbers pass through FormatNumber, so the
 * condition holds invariant-culture text whatever the user typed. Changing SelectedOperator runs
 * ApplyChangeSelectionLogic, which empties and hides the range inputs for any operator but Range,
 * resets everything for Clear and shows the range inputs for Range. QangeVisible is the one flag
 * behind RangeVisible and RangeInVisible, and ClearMe resets every value and the operator.
 */
using System.Collections.Generic;
using System.Globalization;

using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Application.ViewModels.FilterControls
{
    public abstract class NumericBaseFilterControlViewModel : ViewModelBase, IFilterControlViewModel
    {
        private string _selectedOperator;
        private string _label;
        private string _value;
        private string _valueFrom;
        private string _valueTo;
        /// <summary>
        /// Backs QangeVisible; false keeps the single Value input shown.
        /// </summary>
        private bool _qangeVisible;

        #region Contructors

        /// <summary>
        /// Runs before the constructor body of any derived field, so Operators is already set when
        /// that body starts.
        /// </summary>
        public NumericBaseFilterControlViewModel()
        {
            this.InitializeViewModel();
        }


        /// <summary>
        /// Protected, so a derived field can call it again to restore the default operator list and
        /// hide the range inputs.
        /// </summary>
        protected void InitializeViewModel()
        {
            this.Operators = new List<string>()
            {
                FilterOperatorsConsts.ClearText
                , FilterOperatorsConsts.SmallerText
                , FilterOperatorsConsts.SmallerEqualsText
                , FilterOperatorsConsts.EqualsNumberText
                , FilterOperatorsConsts.GreaterEqualsText
                , FilterOperatorsConsts.GreaterText
                , FilterOperatorsConsts.RangeText
            };

            //początkowy stan kontrolki
            this.QangeVisible = false;

        }

        #endregion
        #region Properties

        /// <summary>
        /// Replacing the list sends no notification, so a view bound to it keeps the previous list.
        /// </summary>
        public List<string> Operators { get; set; }

        /// <summary>
        /// An empty Value gives no condition, except for Range, which uses ValueFrom and ValueTo
        /// instead. An empty or unknown operator gives an empty condition. Virtual, so
        /// derived fields may replace the whole rule.
        /// </summary>
        public virtual string GetWhereQueryCluase()
        {
            // Range is let through here because it ignores Value; e.g. Range with an empty Value
            // and ValueFrom "5" yields "Name >= 5".
            if (string.IsNullOrEmpty(this.Value) && this.SelectedOperator != FilterOperatorsConsts.RangeText) return string.Empty;

            if (this.SelectedOperator == FilterOperatorsConsts.SmallerText)
            {
                // E.g. Name "Amount", operator "<" and Value "2.50" give "Amount < 2.50".
                return Name + " < " + FormatNumber(Value);
            }
            if (this.SelectedOperator == FilterOperatorsConsts.SmallerEqualsText)
            {
                return Name + " <= " + FormatNumber(Value);
            }
            if (this.SelectedOperator == FilterOperatorsConsts.EqualsNumberText)
            {
                return Name + " = " + FormatNumber(Value);
            }
            if (this.SelectedOperator == FilterOperatorsConsts.GreaterEqualsText)
            {
                return Name + " >= " + FormatNumber(Value);
            }
            if (this.SelectedOperator == FilterOperatorsConsts.GreaterText)
            {
                return Name + " > " + FormatNumber(Value);
            }
            if (this.SelectedOperator == FilterOperatorsConsts.RangeText)
            {
                // Both ends are inclusive. An empty ValueFrom or ValueTo is left out.
                if (string.IsNullOrEmpty(ValueFrom) && string.IsNullOrEmpty(ValueTo)) return string.Empty;
                // Only ValueTo filled gives a single upper bound, e.g. "Amount <= 10".
                if (string.IsNullOrEmpty(ValueFrom)) return Name + " <= " + FormatNumber(ValueTo);
                if (string.IsNullOrEmpty(ValueTo)) return Name + " >= " + FormatNumber(ValueFrom);
                // E.g. ValueFrom "1" and ValueTo "10" give "Amount >= 1 AND Amount <= 10".
                return Name + " >= " + FormatNumber(ValueFrom) + " AND " + Name + " <= " + FormatNumber(ValueTo);
            }
            return string.Empty;
        }

        /// <summary>
        /// Parses and writes with the invariant culture, so the condition always uses a dot
        /// separator whatever the user's locale. Text the invariant culture can't read is parsed
        /// with the user's culture, so a comma decimal works there; a thousands separator throws
        /// FormatException. An exponent is accepted, so "1e3" becomes "1000", and scale is kept, so
        /// "1.50" stays "1.50".
        /// </summary>
        private static string FormatNumber(string text)
        {
            decimal number;
            // The invariant culture is tried first, so it wins when both could read the text, and
            // "1.5" stays 1.5 even under a culture with a comma separator.
            if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                number = decimal.Parse(text, NumberStyles.Float, CultureInfo.CurrentCulture);
            // A negative value keeps its leading minus sign, e.g. "-3" becomes "-3".
            return number.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region UI Properties


        public string SelectedOperator
        {
            get { return this._selectedOperator; }
            set
            {
                // The equality check stops the loop that would otherwise follow when ClearControl
                // sets the operator to empty from inside this setter.
                if (this._selectedOperator == value) return;
                this._selectedOperator = value;
                base.OnPropertyChanged("SelectedOperator");

                this.ApplyChangeSelectionLogic(value);
            }
        }

        /// <summary>
        /// For Clear, the range ends are emptied and ClearControl then resets Value and the
        /// operator. The operator reset re-enters the setter, which calls this method once more
        /// with the empty text and only repeats the range reset.
        /// </summary>
        private void ApplyChangeSelectionLogic(string value)
        {
            if (value != FilterOperatorsConsts.RangeText)
            {
                this.QangeVisible = false;
                this.ValueFrom = string.Empty;
                this.ValueTo = string.Empty;
            }

            if (value == FilterOperatorsConsts.ClearText)
            {
                this.ClearControl();
            }

            if (value == FilterOperatorsConsts.RangeText) //zakres
            {
                this.QangeVisible = true;
            }
        }

        /// <summary>
        /// Range ends are emptied only through the operator change that follows, so they stay as
        /// they were if the operator is already empty.
        /// </summary>
        public void ClearControl()
        {
            this.Value = string.Empty;
            this.SelectedOperator = string.Empty;
        }


        #region View Binding


        public string Label
        {
            get
            {
                return this._label;
            }
            set
            {
                if (this._label == value) return;
                this._label = value;
                this.OnPropertyChanged("Label");
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (this._value == value) return;
                _value = value;
                this.OnPropertyChanged("Value");
            }
        }

        public string ValueFrom
        {
            get
            {
                return this._valueFrom;
            }
            set
            {
                if (this._valueFrom == value) return;
                this._valueFrom = value;
                this.OnPropertyChanged("ValueFrom");
            }
        }

        public string ValueTo
        {
            get
            {
                return this._valueTo;
            }
            set
            {
                if (this._valueTo == value) return;
                this._valueTo = value;
                this.OnPropertyChanged("ValueTo");
            }
        }

        public string Name { get; set; }
        public string Type { get; set; }
        public bool IsBasic { get; set; }
        public bool IsDimension { get; set; }

        #endregion

        #region Range

        /// <summary>
        /// Raises notifications on every set, with no equality check, for the two names the view
        /// binds to rather than for QangeVisible itself.
        /// </summary>
        public bool QangeVisible
        {
            get { return this._qangeVisible; }
            set
            {
                this._qangeVisible = value;
                base.OnPropertyChanged("RangeVisible");
                base.OnPropertyChanged("RangeInVisible");
            }
        }

        public bool RangeVisible
        {
            get { return this.QangeVisible; }
        }

        public bool RangeInVisible
        {
            get { return !this.QangeVisible; }
        }

        #endregion

        #endregion

        /// <summary>
        /// Empties the values before the operator, so the operator change, when there is one, finds
        /// nothing left to clear and only hides the range inputs.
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
