/*
 * Shows a filter condition view model; DataContext is set before InitializeComponent, so bindings
 * see the view model as soon as they are created.
 */
using System.Windows.Controls;
using PrilaDex.Handel.ApplicationLayer.ViewModels;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class FilterConditionView : UserControl
    {
        private readonly FilterConditionViewModel vm;
        public FilterConditionView(FilterConditionViewModel vm)
        {
            this.vm = vm;
            DataContext = this.vm;
            InitializeComponent();
        }
    }
}
