/*
 * Hosts the licence-source configuration screen with no logic of its own: the injected view model
 * becomes DataContext, and other layers reach the control only through
 * ILicenceSourceConfigurationControl.
 */
using System.Windows.Controls;
using DevExpress.Mvvm;
using PrilaDex.OnlineLicencing.Interfaces.UI;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for LicenceSourceConfigurationControl.xaml
    /// </summary>
    public partial class LicenceSourceConfigurationControl : UserControl, ILicenceSourceConfigurationControl
    {
        public LicenceSourceConfigurationControl(LicenceSourceConfigurationViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
