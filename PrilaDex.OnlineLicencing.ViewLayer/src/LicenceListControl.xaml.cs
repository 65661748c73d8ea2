/*
 * Displays the licence list by binding its XAML to the given LicenceListViewModel, set as
 * DataContext before InitializeComponent so bindings resolve against it from the start.
 */
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using System.Windows.Controls;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for LicenceListControl.xaml
    /// </summary>
    public partial class LicenceListControl : UserControl
    {
        public LicenceListControl(LicenceListViewModel licenceListViewModel)
        {
            DataContext = licenceListViewModel;
            InitializeComponent();
        }
    }
}
