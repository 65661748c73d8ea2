/*
 * View model holding a header text and a nullable dialog result; each setter stores the new value
 * and calls OnPropertyChanged with the property name only when the value actually changes, so
 * assigning an equal value raises no notification.
 */
using PrilaDex.Common.Wpf.ViewModel;

namespace Lorvomex.PodatekCukrowy.Models
{
    public class WPFModel : ViewModelBase
    {
        private string headerInfo = string.Empty;
        public string HeaderInfo
        {
            get => headerInfo;

            set
            {
                if (headerInfo != value)
                {
                    headerInfo = value;
                    OnPropertyChanged(nameof(HeaderInfo));
                }
            }
        }
        private bool? dialogResult ;
        public bool? DialogResult
        {
            get => dialogResult;

            set
            {
                if (dialogResult!= value)
                {
                    dialogResult = value;
                    OnPropertyChanged(nameof(DialogResult));
                }
            }
        }
    }
}
