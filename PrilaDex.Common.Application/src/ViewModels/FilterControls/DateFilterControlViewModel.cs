/*
 * A filter field for a date column: the user picks an operator from Operators and types either one
 * date in Value or range ends in ValueFrom and ValueTo. GetWhereQueryCluase compares Name with
 * DateTime(year,month,day) literals, so any time of day in the text is dropped. Changing
 * SelectedOperator also drives the view. Any operator other than Range hides the range inputs and
 * empties both ends, Clear also resets Value and the operator, and Range shows the range inputs.
 * QangeVisible is the single flag behind RangeVisible and RangeInVisible.
 */
using System;
using System.Collections.Generic;

using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Application.ViewModels.FilterControls
{
    public class DateFilterControlViewModel : ViewModelBase, IFilterControlViewModel
    {
        private string _label;
        private string _value;
        private string _valueFrom;
        private string _valueTo;
        private string _selectedOperator;
        /// <summary>
        /// Backing store for QangeVisible; false means the single Value input is shown.
        /// </summary>
        private bool _qangeVisible;


        #region Contructors


        public DateFilterControlViewModel()
        {
            this.InitializeViewModel();
        }


        /// <summary>
        /// Replaces Operators with a new list whose order is the order shown in the view, then
        /// hides the range inputs.
        /// </summary>
        protected void InitializeViewModel()
        {
            this.Operators = new List<string>()
            {
                FilterOperatorsConsts.ClearText
                , FilterOperatorsConsts.SmallerText
                , FilterOperatorsConsts.SmallerEqualsText
                , FilterOperatorsConsts.EqualsText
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
        /// Assigning a new list raises no property notification, so a bound view keeps showing the
        /// old entries.
        /// </summary>
        public List<string> Operators { get; set; }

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

        /// <summary>
        /// Range uses ValueFrom and ValueTo only; for the other operators an empty Value gives no
        /// condition. Dates are parsed with the current culture, and unparsable text throws
        /// FormatException. An empty or unknown operator gives an empty condition.
        /// </summary>
        public string GetWhereQueryCluase()
        {
            // Both range ends are inclusive and joined with AND; an empty end is left out.
            if (this.SelectedOperator == FilterOperatorsConsts.RangeText)
            {
                // Each non-empty range end adds one condition; e.g. both ends filled gives "Name
                // >= DateTime(...) AND Name <= DateTime(...)".
                var conditions = new List<string>();
                if (!string.IsNullOrEmpty(this.ValueFrom))
                {
                    var dtFrom = DateTime.Parse(this.ValueFrom);
                    conditions.Add(string.Format("{0} >= DateTime({1},{2},{3})", Name, dtFrom.Year, dtFrom.Month, dtFrom.Day));
                }
                if (!string.IsNullOrEmpty(this.ValueTo))
                {
                    var dtTo = DateTime.Parse(this.ValueTo);
                    conditions.Add(string.Format("{0} <= DateTime({1},{2},{3})", Name, dtTo.Year, dtTo.Month, dtTo.Day));
                }
                // With both ends empty the join yields an empty string, so Range then adds no
                // condition.
                return string.Join(" AND ", conditions);
            }

            if (string.IsNullOrEmpty(this.Value)) return string.Empty;

            var dt = DateTime.Parse(this.Value);
            // Only year, month and day are copied, so the compared value always falls at the start
            // of the day.
            var dtString = string.Format("DateTime({0},{1},{2})", dt.Year, dt.Month, dt.Day);

            if (this.SelectedOperator == FilterOperatorsConsts.SmallerText)
            {
                return Name + " < " + dtString;
            }
            if (this.SelectedOperator == FilterOperatorsConsts.SmallerEqualsText)
            {
                return Name + " <= " + dtString;
            }
            if (this.SelectedOperator == FilterOperatorsConsts.EqualsText)
            {
                return Name + " = " + dtString;
            }
            if (this.SelectedOperator == FilterOperatorsConsts.GreaterEqualsText)
            {
                return Name + " >= " + dtString;
            }
            if (this.SelectedOperator == FilterOperatorsConsts.GreaterText)
            {
                return Name + " > " + dtString;
            }
            // Reached for the Clear text and for an empty or null operator, since Range returned
            // above.
            return string.Empty;
        }

        public string SelectedOperator
        {
            get { return this._selectedOperator; }
            set
            {
                // The equality check also ends the re-entry that ClearControl causes when it sets
                // the operator back to empty.
                if (this._selectedOperator == value) return;
                this._selectedOperator = value;
                base.OnPropertyChanged("SelectedOperator");

                this.ApplyChangeSelectionLogic(value);
            }
        }

        /// <summary>
        /// For Clear, the first branch empties the range ends and ClearControl then resets Value
        /// and sets the operator to empty. That re-enters the setter, which runs this method again
        /// with the empty text and only repeats the range reset. Observers therefore see the Clear
        /// text briefly before the empty one.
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
        /// Leaves ValueFrom and ValueTo alone unless the operator actually changes, in which case
        /// ApplyChangeSelectionLogic empties them.
        /// </summary>
        public void ClearControl()
        {
            this.Value = String.Empty;
            this.SelectedOperator = String.Empty;
        }


        #region Range

        /// <summary>
        /// The setter does no equality check and notifies RangeVisible and RangeInVisible, the
        /// names the view binds to, but not QangeVisible itself.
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

        /// <summary>
        /// Value and the range ends are cleared first; the operator change that follows then also
        /// hides the range inputs whenever the operator was not already empty.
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
