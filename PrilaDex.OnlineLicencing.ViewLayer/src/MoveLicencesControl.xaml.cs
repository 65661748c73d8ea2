/*
 * Hosts the licence-move screen, keeping the injected MoveLicencesViewModel both as DataContext
 * for XAML bindings and as a typed ViewModel property for code.
 */
using System.Windows.Controls;
using DevExpress.Mvvm;
using PrilaDex.OnlineLicencing.Interfaces.UI;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for MoveLicencesControl.xaml
    /// </summary>
    public partial class MoveLicencesControl : UserControl
    {
        /// <summary>
        /// Assigning this later does not change DataContext, so bindings keep the original view
        /// model.
        /// </summary>
        public MoveLicencesViewModel ViewModel { get; set; }

        public MoveLicencesControl(MoveLicencesViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = viewModel;
        }
    }
}
