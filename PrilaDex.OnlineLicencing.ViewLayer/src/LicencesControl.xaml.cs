/*
 * Assembles the licences screen from injected child controls. The list fills the left pane, the
 * details and two XML views become tabs in that order, and the list and details view models
 * receive one shared ISynchroObject; the XML controls are not given it.
 */
using PrilaDex.OnlineLicencing.Interfaces.UI;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using System.Windows.Controls;
using DevExpress.Mvvm;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for LicencesControl.xaml
    /// </summary>
    public partial class LicencesControl : UserControl, IOnlineLicencingWPFControl
    {
        public LicencesControl(ISynchroObject synchroObject,
            LicenceListControl licenceListControl,
            LicenceDetailsControl licenceDetailsControl,
            LicenceXMLControl licenceXMLControl,
            LicenceXMLControlExternal licenceXMLControlExternal)
        {
            InitializeComponent();

            // InitializeComponent must run first because leftControl and tabControl are created
            // from the XAML.
            leftControl.Content = licenceListControl;
            tabControl.AddTab("Szczegóły", licenceDetailsControl);
            tabControl.AddTab("XML - licencja lokalna", licenceXMLControl);
            tabControl.AddTab("XML - licencja wielofirmowa", licenceXMLControlExternal);
            (licenceDetailsControl.DataContext as ISynchronizable).SynchroObject = synchroObject;
            (licenceListControl.DataContext as ISynchronizable).SynchroObject = synchroObject;
        }
    }

    public static class TabControlExtensions
    {
        /// <summary>
        /// Wraps the content in a new TabItem appended to the end of Items, so tabs appear in call
        /// order; header and content may be any object, such as a string or a control.
        /// </summary>
        public static void AddTab(this TabControl tabControl, object header, object content)
        {
            TabItem tabItem = new TabItem();
            tabItem.Header = header;
            tabItem.Content = content;
            tabControl.Items.Add(tabItem);
        }
    }
}
