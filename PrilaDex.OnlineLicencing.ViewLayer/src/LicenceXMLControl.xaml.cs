/*
 * Shows licence XML by binding to a LicenceXMLControlViewModel set as DataContext; the same view
 * model type also backs LicenceXMLControlExternal, whose code-behind is identical.
 */
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using System.Windows.Controls;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for LicenceXMLControl.xaml
    /// </summary>
    public partial class LicenceXMLControl : UserControl
    {
        public LicenceXMLControl(LicenceXMLControlViewModel licenceXMLControlViewModel)
        {
            DataContext = licenceXMLControlViewModel;
            InitializeComponent();
        }
    }
}
