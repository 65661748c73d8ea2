using PrilaDex.Handel.ApplicationLayer.ViewModels;

namespace PrilaDex.Handel.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Asks for the number of sets when a product set is split into its components, and shows the
    /// progress message while the split runs.
    /// </summary>
    public interface IProductSetCountViewNavigator
    {
        /// <summary>
        /// Shows the set count dialog; true when the user confirms.
        /// </summary>
        bool? ShowProductSetCountDialog(ProductSetCountViewModel viewModel);

        /// <summary>
        /// Shows or hides the loading message of the set split.
        /// </summary>
        void ToggleLoadingMessage(bool show);
    }
}
