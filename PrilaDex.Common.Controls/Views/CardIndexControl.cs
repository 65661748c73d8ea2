using System;
using System.Windows;
using System.Windows.Controls;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Application.ViewModels;
using PrilaDex.Common.Application.ViewModels.CardIndex;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Interfaces.UserSettings;

namespace PrilaDex.Common.Controls.Views
{
    public class CardIndexControl : Control
    {
        /// <summary>
        /// Sets the control up for a card index view: the card index view model is its data context and
        /// the side-bar templates join its resources. How the grid uses the layouts, settings,
        /// identifiers and filters is not in the checkout; the two arguments the views pass as null
        /// (the 10th and the 12th) are of a kind nothing names.
        /// </summary>
        public void Initialize(CardIndexViewModel viewModel, LayoutManagerViewModel layoutManagerViewModel, ISettingsService settingsService,
            ICardIndexIdentifiersRepository identifiersRepository, ICommonLayoutSettingsService layoutSettingsService, IShellNavigator shellNavigator,
            ResourceDictionary sideBarsTemplates, IShowMessage showMessageService, IUserSettingsService userSettingsService, object tenth,
            ISearchColumnFilter searchColumnFilter, object twelfth)
        {
            DataContext = viewModel;
            if (sideBarsTemplates != null)
                Resources.MergedDictionaries.Add(sideBarsTemplates);
        }

        public void SelectAll()
        {
            throw new NotSupportedException();
        }

        public void ReverseSelection()
        {
            throw new NotSupportedException();
        }
    }
}
