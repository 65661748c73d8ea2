/*
 * Builds the change-history card index screen: the view model goes to the base view, and the
 * embedded card index control is wired with the shared layout, settings, navigation, message and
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
    public partial class ChangeHistoryCardIndexView : CardIndexView
    {
        public ChangeHistoryCardIndexView(ChangeHistoryCardIndexViewModel viewModel, LayoutManagerViewModel layoutManagerViewModel, ISettingsService settingsService,
            ICardIndexIdentifiersRepository identifiersRepository, ICommonLayoutSettingsService layoutSettingsService, IShellNavigator shellNavigator, IShowMessage showMessageService, 
            IUserSettingsService userSettingsService, ISearchColumnFilter searchColumnFilter) : base(viewModel)
        {
            // This must run first, because CardIndexControl is created by the XAML and is null
            // before this call.
            this.InitializeComponent();

            base.Initialize(this.CardIndexControl, showMessageService);

            // A new ResourceDictionary loads the side bar templates from another assembly when its
            // Source is set, so a missing resource makes the constructor throw.
            this.CardIndexControl.Initialize(viewModel, layoutManagerViewModel, settingsService, identifiersRepository, layoutSettingsService, shellNavigator, 
                    new ResourceDictionary() { Source = new Uri("pack://application:,,,/PrilaDex.Common.Controls;component/DataTemplates/SideBarsDataTemplates.xaml") }, 
                    showMessageService, userSettingsService, null, searchColumnFilter, null);
        }
    }
}
