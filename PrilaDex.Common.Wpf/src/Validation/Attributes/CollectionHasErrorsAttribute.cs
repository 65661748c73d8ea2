/*
 * Fails a collection property as soon as one element that is a ViewModelBase reports IsValid()
 * false; null, non-collection values and elements of other types pass.
 */
using PrilaDex.Common.Wpf.ViewModel;
using System.Collections;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    public class CollectionHasErrorsAttribute : ValidationAttribute
    {
        public override bool IsValid(object propertyValue)
        {
            if (propertyValue is IEnumerable collection)
            {
                foreach (var item in collection)
                {
                    if (item is ViewModelBase viewModelBaseItem && !viewModelBaseItem.IsValid())
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
