/*
 * Shows one licence through a LicenceDetailsViewModel held as DataContext. It exposes the current
 * licence and licence-to-register to ILicenceDatailsControl callers as pass-through properties,
 * and registers a fixed online-help ID when the control loads.
 */
using PrilaDex.OnlineLicencing.Interfaces.UI;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using System.Windows.Controls;
using PrilaDex.App.Interfaces;
using System.Windows;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for LicenceDetailsControl.xaml
    /// </summary>
    public partial class LicenceDetailsControl : UserControl, ILicenceDatailsControl
    {
        private IHelpOnline helpService;

        public LicenceDetailsControl(LicenceDetailsViewModel licenceDatailsViewModel
            
            , IHelpOnline helpService)
        {
            DataContext = licenceDatailsViewModel;
            InitializeComponent();
            this.helpService = helpService;
            Loaded += licenceDatailsControl_Loaded;
        }

        /// <summary>
        /// Holds no value of its own: reads and writes go straight to the view model in
        /// DataContext, so the value lives only there.
        /// </summary>
        public Licence CurrentLicence
        {
            get { return (DataContext as LicenceDetailsViewModel).CurrentLicence; }
            set { (DataContext as LicenceDetailsViewModel).CurrentLicence = value; }
        }

        public LicenceToRegister CurrentLicenceToRegister
        {
            get { return (DataContext as LicenceDetailsViewModel).CurrentLicenceToRegister; }
            set { (DataContext as LicenceDetailsViewModel).CurrentLicenceToRegister = value; }
        }

        private void licenceDatailsControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, which WPF can raise again when the control re-enters the
            // visual tree.
            helpService.SetHelpID(this, 176202);
        }
    }
}
