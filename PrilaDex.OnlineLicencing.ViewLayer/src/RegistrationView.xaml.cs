/*
 * Hosts the registration form on a RegistrationViewModel and turns its Result changes into a
 * RegistrationCompleted event carrying the result and multi-company flags. It implements Prism's
 * IActiveAware, raising IsActiveChanged only on real changes. It forwards two display options to
 * the view model when DataContext is a RegistrationDataViewModel, and registers a fixed help ID on
 * each load.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using PrilaDex.OnlineLicencing.Interfaces.UI;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using PrilaDex.OnlineLicencing.Interfaces.Data;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using Prism;
using System.Windows;
using PrilaDex.App.Interfaces;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for RegistrationView.xaml
    /// </summary>
    public partial class RegistrationView : UserControl, IRegistrationControl, IActiveAware
    {
        private Boolean isActive = false;

        private IHelpOnline helpService;

        public RegistrationView(RegistrationViewModel viewModel, IHelpOnline helpService)
        {
            DataContext = viewModel;
            viewModel.PropertyChanged += ViewModelPropertyChanged;
            InitializeComponent();
            Loaded += registrationDataView_Loaded;
            this.helpService = helpService;
        }

        public event EventHandler IsActiveChanged;

        /// <summary>
        /// Setting the same value twice raises IsActiveChanged once, since only a real change
        /// passes the comparison.
        /// </summary>
        public Boolean IsActive
        {
            get { return isActive; }
            set
            {
                if (value != isActive)
                {
                    isActive = value;
                    // Copies the delegate to a local so a subscriber removing itself between the
                    // null check and the call cannot cause a null invocation.
                    var handler = IsActiveChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }        
        /// <summary>
        /// Reads false and drops writes when DataContext is not a RegistrationDataViewModel;
        /// ShowTargetID below behaves the same way.
        /// </summary>
        public bool HideExternalLicenceOptions
        {
            get { return this.ViewModel != null ? this.ViewModel.HideExternalLicenceOptions : false; }
            set
            {
                if(this.ViewModel != null)
                {
                    this.ViewModel.HideExternalLicenceOptions = value;
                }
                
            }
        }

        public bool ShowTargetID
        {
            get { return this.ViewModel != null ? this.ViewModel.ShowTargetID : false; }
            set
            {
                if (this.ViewModel != null)
                {
                    this.ViewModel.ShowTargetID = value;
                }

            }
        }

        /// <summary>
        /// Not raised when nobody is subscribed; handlers receive this control as sender.
        /// </summary>
        public event EventHandler<ActionCompletedEventArgs> RegistrationCompleted;
        protected virtual void OnRegistrationComplete(ActionResult result)
        {
            EventHandler<ActionCompletedEventArgs> handler = this.RegistrationCompleted;
            if (handler != null)
            {
                RegistrationViewModel viewModel = this.DataContext as RegistrationViewModel;
                // MultiCompany and MultiCompanyChanged are read from the view model at the moment
                // the event is raised, not when Result changed.
                handler(this, new ActionCompletedEventArgs() { Result = result, MultiCompany = viewModel.MultiCompany, MultiCompanyChanged = viewModel.MultiCompanyChanged });
            }
        }

        protected RegistrationDataViewModel ViewModel => this.DataContext as RegistrationDataViewModel;

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Result property matters here: Success, Cancel and Warning complete the
            // registration, while any other result value is ignored and raises nothing.
            if (String.Equals(e.PropertyName, "Result"))
            {
                RegistrationViewModel viewModel = this.DataContext as RegistrationViewModel;
                switch (viewModel.Result)
                {
                    case ActionResult.Success:
                    case ActionResult.Cancel:
                    case ActionResult.Warning:
                        OnRegistrationComplete(viewModel.Result);
                        break;
                }
            }
        }
        
        private void registrationDataView_Loaded(object sender, RoutedEventArgs e)
        {
            helpService.SetHelpID(this, 176204);
        }
    }
}
