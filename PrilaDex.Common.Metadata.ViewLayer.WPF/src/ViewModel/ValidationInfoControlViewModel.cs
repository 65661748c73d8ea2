/*
 * Holds the messages shown by the validation dialog and derives from them the overall severity and
 * which of the Ok, Cancel and Continue buttons are visible. Field focusing and the dialog result
 * go to callers through the ChangeFocus and ValidationClosed delegates.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class ValidationInfoControlViewModel : INotifyPropertyChanged
    {
        #region Properties

        public ObservableCollection<DataFieldMessage> Messages { get; set; }

        public MessageSeverity Type
        {
            get
            {
                // The highest severity wins: any Error gives Error, otherwise any Warning gives
                // Warning. An empty list gives Info.
                if (Messages.Any(x => x.Severity == MessageSeverity.Error)) return MessageSeverity.Error;
                if (Messages.Any(x => x.Severity == MessageSeverity.Warning)) return MessageSeverity.Warning;
                return MessageSeverity.Info;
            }
        }

        /// <summary>
        /// Only a warning in interactive mode asks the user to choose, and then Cancel and Continue
        /// replace Ok. Example: one Warning and one Info with DisplayInformationOnly false give
        /// Type Warning, which hides Ok and shows Cancel and Continue. With DisplayInformationOnly
        /// true, only Ok shows.
        /// </summary>
        public bool OkVisible => DisplayInformationOnly || Type != MessageSeverity.Warning;

        public bool CancelVisible => !DisplayInformationOnly && Type == MessageSeverity.Warning;

        public bool ContinueVisible => !DisplayInformationOnly && Type == MessageSeverity.Warning;

        /// <summary>
        /// Changing this or Messages raises no PropertyChanged by itself. Bound views see new Type
        /// and button values only after FirePropertyChanged is called.
        /// </summary>
        public bool DisplayInformationOnly { get; set; }

        #endregion Properties

        #region Constructors

        public ValidationInfoControlViewModel()
        {
            Messages = new ObservableCollection<DataFieldMessage>();
        }

        #endregion Constructors

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Public Methods

        public void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public Action<PrilaDex.Common.Metadata.API.DTO.XPath> ChangeFocus;
        public Action<MessageResult> ValidationClosed;

        public void FocusField(DataFieldMessage context)
        {
            // The message path is treated as a UI path; nothing happens if no ChangeFocus handler
            // is set.
            var xpath = new PrilaDex.Common.Metadata.API.DTO.XPath(context.XPath, XPathType.Ui);
            ChangeFocus?.Invoke(xpath);
        }

        /// <summary>
        /// Each message appears as its ToString text, one per line.
        /// </summary>
        public string GetMessages() => string.Join("\n", Messages);

        #endregion Public Methods
    }
}
