/*
 * Builds the KSeF departments card index screen: the view model goes to the base view, and the
 * embedded card index control is set up with the shared layout, settings, navigation, message and
 * search-filter services.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Application.ViewModels;
using PrilaDex.Common.Controls.Views;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Interfaces.UserSettings;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KSeFDepartmentsCardIndexView : CardIndexView
    {
        public KSeFDepartmentsCardIndexView(KSeFDepartmentsCardIndexViewModel viewModel, LayoutManagerViewModel layoutManagerViewModel, ISettingsService settingsService,
            ICardIndexIdentifiersRepository identifiersRepository, ICommonLayoutSettingsService layoutSettingsService, IShellNavigator shellNavigator, IShowMessage showMessageService, 
            IUserSettingsService userSettingsService, ISearchColumnFilter searchColumnFilter) : base(viewModel)
        {
            // This creates CardIndexControl from the XAML, so it must come before both Initialize
            // calls or they would get null.
            this.InitializeComponent();

            base.Initialize(this.CardIndexControl, showMessageService);

            // Each view loads its own side bar template dictionary from a pack URI when Source is
            // assigned, so a missing resource makes construction fail.
            this.CardIndexControl.Initialize(viewModel, layoutManagerViewModel, settingsService, identifiersRepository, layoutSettingsService, shellNavigator, 
                    new ResourceDictionary() { Source = new Uri("pack://application:,,,/PrilaDex.Common.Controls;component/DataTemplates/SideBarsDataTemplates.xaml") }, 
                    showMessageService, userSettingsService, null, searchColumnFilter, null);
        }
    }
}
