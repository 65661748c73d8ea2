/*
 * Hosts the switch-to-demo-licence screen behind ISwitchToDemoLicenceControl, with all behaviour
 * in the SwitchToDemoLicenceViewModel. That view model becomes DataContext after
 * InitializeComponent, so bindings from the XAML attach to it on assignment.
 */
using System.Windows.Controls;
using DevExpress.Mvvm;
using PrilaDex.OnlineLicencing.Interfaces.UI;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for SwitchToDemoLicenceControl.xaml
    /// </summary>
    public partial class SwitchToDemoLicenceControl : UserControl, ISwitchToDemoLicenceControl
    {
        public SwitchToDemoLicenceControl(SwitchToDemoLicenceViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
