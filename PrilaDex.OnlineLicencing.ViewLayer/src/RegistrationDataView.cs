/*
 * A WPF control for registration data that turns result changes in its view model into a
 * completion event and tracks an active flag. The view-model constructor sets the view model as
 * DataContext, subscribes to its PropertyChanged and then loads the XAML. Only changes to Result
 * matter: Success, Break and Error raise RegistrationDataCompleted with that value.
 * IsActiveChanged fires only when IsActive really changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Prism;

using PrilaDex.OnlineLicencing.Interfaces.UI;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.ViewLayer.Views
{
    /// <summary>
    /// Widok rejestracji danych firmowych.
    /// </summary>
    public partial class RegistrationDataView : UserControl, IRegistrationDataControl, IActiveAware
    {
        #region Constructors

        /// <summary>
        /// Konstruktor obiektu <see cref="RegistrationDataView"/>.
        /// </summary>
        public RegistrationDataView()
        {
            // No view model is attached here, so the PropertyChanged handler is never subscribed
            // and view model results raise no completion event.
            this.InitializeComponent();
        }

        /// <summary>
        /// Konstruktor obiektu <see cref="RegistrationDataView"/>.
        /// </summary>
        /// <param name="viewModel">Model widoku.</param>
        public RegistrationDataView(RegistrationDataViewModel viewModel)
        {
            // DataContext is assigned before InitializeComponent, so bindings created while
            // loading the XAML already see the view model.
            this.DataContext = viewModel;
            viewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModelPropertyChanged);
            this.InitializeComponent();
        }

        #endregion

        #region IActiveAware Members

        /// <inheritdoc cref="IActiveAware"/>
        private bool isActive;

        /// <inheritdoc cref="IActiveAware.IsActiveChanged"/>
        public event EventHandler IsActiveChanged;

        /// <inheritdoc cref="IActiveAware.IsActive"/>
        public bool IsActive
        {
            get => this.isActive;
            set
            {
                // Assigning the current value again raises nothing; for example, setting true
                // twice raises IsActiveChanged once.
                if (value != this.isActive)
                {
                    this.isActive = value;
                    // The field is updated first, so handlers that read IsActive see the new
                    // value.
                    this.IsActiveChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region IRegistrationDataControl Members

        /// <inheritdoc cref="IRegistrationDataControl"/>
        public event EventHandler<ActionCompletedEventArgs> RegistrationDataCompleted;

        /// <summary>
        /// Zakończenie akcji.
        /// </summary>
        /// <param name="result">Wynik działania akcji.</param>
        protected virtual void OnRegistrationDataComplete(ActionResult result)
        {
            // With no subscribers, the null-conditional call does nothing.
            this.RegistrationDataCompleted?.Invoke(this, new ActionCompletedEventArgs() { Result = result });
        }

        /// <summary>
        /// Obsługa zdarzenia wystąpienia zmiany w modelu widoku.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // string.Equals is ordinal here, so a null PropertyName, which signals that all
            // properties changed, does not match.
            if (string.Equals(e.PropertyName, nameof(RegistrationDataViewModel.Result)))
            {
                RegistrationDataViewModel registrationDataViewModel = this.DataContext as RegistrationDataViewModel;

                // Any other ActionResult value falls through without raising the event.
                switch (registrationDataViewModel.Result)
                {
                    case ActionResult.Success:
                    case ActionResult.Break:
                    case ActionResult.Error:
                        this.OnRegistrationDataComplete(registrationDataViewModel.Result);
                        break;
                }
            }
        }

        #endregion
    }
}
