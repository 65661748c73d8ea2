/*
 * Hosts the licence-source switch screen with no logic of its own, binding its XAML to the
 * SwitchLicenceSourceViewModel supplied by the caller.
 */
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using System.Windows.Controls;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for SwitchLicenceSourceControl.xaml
    /// </summary>
    public partial class SwitchLicenceSourceControl : UserControl
    {
        public SwitchLicenceSourceControl(SwitchLicenceSourceViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
