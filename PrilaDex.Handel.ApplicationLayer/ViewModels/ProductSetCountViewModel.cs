using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The number of sets entered in the set split dialog (ProductSetCountView).
    /// </summary>
    public class ProductSetCountViewModel : ViewModelBase
    {
        private int productSetCount;

        public int ProductSetCount
        {
            get { return productSetCount; }
            set
            {
                productSetCount = value;
                OnPropertyChanged(nameof(ProductSetCount));
            }
        }
    }
}
