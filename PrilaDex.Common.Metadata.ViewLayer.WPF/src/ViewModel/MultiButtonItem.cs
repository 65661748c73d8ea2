/*
 * Groups several ButtonItems into one control that shows a current button and a list of the other
 * buttons. The current button is the visible button whose operation DisplayName equals
 * LastUsedButton; failing that it is the first visible button, or null if none is visible.
 * SetLastUsed and CurrentButtonChanged rebuild OtherButtons and raise notifications, and child
 * buttons reach them through their MultiButtonParent. The last-used name is saved to and restored
 * from user settings.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class MultiButtonItem : ButtonItem
    {
        public string LastUsedButton { get; set; }
        public ButtonItem CurrentButton
        {
            get
            {
                if (!string.IsNullOrEmpty(LastUsedButton))
                {
                    // The match is case-sensitive and considers only visible buttons, so a hidden
                    // last-used button falls back to the first visible one.
                    var button = ButtonItems.Where(x => x.IsVisible && x.OperationDetails.DisplayName.Equals(LastUsedButton)).FirstOrDefault();
                    if (button != null)
                    {
                        return button;
                    }
                }
                return ButtonItems.Where(x => x.IsVisible).FirstOrDefault();
            }
        }
        public List<ButtonItem> OtherButtons { get { return this.otherButtons; } }
        List<ButtonItem> otherButtons = new List<ButtonItem>();

        public MultiButtonItem(UIDataOperation operationDetails = null, UIMetadata uiMetadata = null)
            :base("", "", null, operationDetails, uiMetadata)
        {
        }

        public void SetLastUsed(ButtonItem bt)
        {
            SetLastUsed(bt?.OperationDetails?.DisplayName);
        }

        public void SetLastUsed(string displayName) 
        { 
            LastUsedButton = displayName;
            // Replacing the list gives OtherButtons a new reference before it is refilled.
            otherButtons = new List<ButtonItem>();
            CurrentButtonChanged();
        }

        public void CurrentButtonChanged()
        {
            otherButtons.Clear();
            // With A and B visible, C hidden and LastUsedButton "B", the current button is B and
            // OtherButtons holds A and C; hidden buttons are included in the list.
            ButtonItems.Where(x => !x.Equals(CurrentButton)).ToList().ForEach(x =>
            {
                otherButtons.Add(x);
            });
            FirePropertyChanged(nameof(CurrentButton));
            FirePropertyChanged(nameof(OtherButtons));
        }

        public override Dictionary<string, object> GetUserSettings()
        {
            // This key must match the one SetUserSettings reads.
            return new Dictionary<string, object>()
                   {
                       {"LastUsedButton", LastUsedButton}
                   };
        }
        /// <summary>
        /// A missing key or a non-string value keeps the current name, but SetLastUsed still runs,
        /// so the lists are rebuilt either way; a null settings argument throws.
        /// </summary>
        public override void SetUserSettings(Dictionary<string, object> settings)
        {
            var lastUsedButton = LastUsedButton;
            if (settings.ContainsKey("LastUsedButton"))
            {
                if (settings["LastUsedButton"] is string lb)
                {
                    lastUsedButton = lb;
                }
            }

            SetLastUsed(lastUsedButton);
        }
    }
}
