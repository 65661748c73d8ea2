/*
 * A numeric filter field that keeps every inherited operator and condition rule unchanged.
 */
namespace PrilaDex.Common.Application.ViewModels.FilterControls
{
    public class IntegerFilterControlViewModel : NumericBaseFilterControlViewModel
    {
    }
}
