/*
 * Shows licence XML on the tab LicencesControl labels as the multi-company licence, binding to a
 * LicenceXMLControlViewModel set as DataContext before the XAML loads.
 */
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using System.Windows.Controls;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for LicenceXMLControlExternal.xaml
    /// </summary>
    public partial class LicenceXMLControlExternal : UserControl
    {
        public LicenceXMLControlExternal(LicenceXMLControlViewModel licenceXMLControlViewModel)
        {
            DataContext = licenceXMLControlViewModel;
            InitializeComponent();
        }
    }
}
