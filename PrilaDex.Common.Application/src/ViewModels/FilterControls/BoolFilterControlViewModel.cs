/*
 * A filter field for a boolean column that turns its text Value into a condition of the form "Name
 * = true " or "Name = false ". SelectedOperator, ValueFrom and ValueTo are stored and cleared but
 * play no part in the condition.
 */
using System;

using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Application.ViewModels.FilterControls
{
    public class BoolFilterControlViewModel : ViewModelBase, IFilterControlViewModel
    {
        private string label;
        private string value;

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
        public string SelectedOperator { get; set; }
        #region ToBeRefactored

        public string ValueFrom { get; set; }
        public string ValueTo { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public bool IsBasic { get; set; }
        public bool IsDimension { get; set; }

        #endregion
        public string GetWhereQueryCluase()
        {
            // An empty or null Value means no condition is added.
            if (string.IsNullOrEmpty(Value))
                return String.Empty;

            // Boolean.Parse ignores case and surrounding spaces but throws FormatException on
            // other text; e.g. " TRUE " gives "Name = true ", which keeps its trailing space.
            var value = Boolean.Parse(this.Value) ? "true" : "false";
            
            return Name + " = " + value + " ";
        }

        /// <summary>
        /// Resets to empty strings rather than null, so GetWhereQueryCluase then returns an empty
        /// condition.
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
