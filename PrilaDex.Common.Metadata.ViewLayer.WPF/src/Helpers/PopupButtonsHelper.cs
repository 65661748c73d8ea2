/*
 * Maps a PossibleResults choice to the popup buttons shown for it and works out which result
 * counts as the default. Each button pairs an operation name with a caption, a MessageResult, and
 * focus, default and cancel flags. GetDefaultResult first looks for a default marked in XML view
 * metadata. Otherwise it falls back to the button built with the default flag.
 */
using PrilaDex.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public static class PopupButtonsHelper
    {
        /// <summary>
        /// Buttons come out in display order. For example, AbortRetryIgnore gives Abort, Retry
        /// (default) and Ignore (cancel), and YesNoCancel gives Yes (default), No and Cancel. Any
        /// value other than the six tested gives an empty list.
        /// </summary>
        internal static IList<PopupButton> GetDefaultButtons(PossibleResults possibleButtons)
        {
            var buttons = new List<PopupButton>();

            if(possibleButtons == PossibleResults.Ok)
            {
                buttons.Add(new PopupButton("Close", "OK", MessageResult.OK, true, true));
            }
            // The OK button uses the operation name Close when it stands alone, and Update when it
            // is paired with Cancel.
            if (possibleButtons == PossibleResults.OkCancel)
            {
                buttons.Add(new PopupButton("Update", "OK", MessageResult.OK, true, true));
            }
            if (possibleButtons == PossibleResults.YesNoCancel ||
                possibleButtons == PossibleResults.YesNo)
            {
                buttons.Add(new PopupButton("Update", "Tak", MessageResult.Yes, true, true));
                buttons.Add(new PopupButton("Close", "Nie", MessageResult.No, false));
            }
            if (possibleButtons == PossibleResults.AbortRetryIgnore)
            {
                buttons.Add(new PopupButton("Close", "Przerwij", MessageResult.Abort, false));
            }
            if (possibleButtons == PossibleResults.AbortRetryIgnore ||
                possibleButtons == PossibleResults.RetryCancel)
            {
                buttons.Add(new PopupButton("Update", "Ponów", MessageResult.Retry, true, true));
            }

            if (possibleButtons == PossibleResults.AbortRetryIgnore)
            {
                buttons.Add(new PopupButton("Undo", "Pomiń", MessageResult.Ignore, false, false, true));
            }
            if (possibleButtons == PossibleResults.YesNoCancel ||
                possibleButtons == PossibleResults.OkCancel ||
                possibleButtons == PossibleResults.RetryCancel)
            {
                buttons.Add(new PopupButton("Undo", "Anuluj", MessageResult.Cancel, false, false, true));
            }

            return buttons;
        }

        /// <summary>
        /// Zwraca wynik dla domyślnego przycisku 
        /// </summary>
        /// <param name="possibleButtons">Rodzaj przycisków możliwych do wyświetlenia</param>
        /// <param name="uiMetadata">Metadane widoku komunikatu</param>
        /// <returns></returns>
        public static MessageResult GetDefaultResult(PossibleResults possibleButtons, object uiMetadata)
        {
            // Every non-empty list built above has exactly one default button.
            var buttons = GetDefaultButtons(possibleButtons);

            if (uiMetadata != null)
            {
                // The metadata may be an XDocument or anything whose ToString is XML. The root's
                // DataXPath selects descendant elements with the same DataXPath and a non-empty
                // OperationName.
                var doc = uiMetadata as XDocument; ;
                if (doc == null)
                    doc = XDocument.Parse(uiMetadata.ToString());

                var dataXpath = doc.Root.Attribute("DataXPath")?.Value;
                if (dataXpath != null)
                {
                    var btns = from els in doc.Descendants()
                               where els.Attribute("DataXPath")?.Value == dataXpath &&
                                     !string.IsNullOrEmpty(els.Attribute("OperationName")?.Value)
                               select els;
                    // Buttons are tried in list order, and the first whose OperationName matches
                    // an element with IsDefault="true" (in any case) wins. For YesNo, a default
                    // element on Close returns No. Because operation names repeat, a match on
                    // Update in OkCancel returns OK.
                    foreach (var btn in buttons)
                    {
                        if (btns.Any(x =>
                           string.Equals(x.Attribute("IsDefault")?.Value, bool.TrueString, System.StringComparison.OrdinalIgnoreCase) &&
                           x.Attribute("OperationName").Value == btn.OperationName))
                        {
                            return btn.OperationResult;
                        }
                    }
                }
            }

            // With no metadata, no root DataXPath or no match, the flagged default is used. First
            // throws InvalidOperationException when the list is empty.
            return buttons.First(x => x.IsDefault).OperationResult;
        }
    }

    /// <summary>
    /// A plain data holder; isDefault and isCancel default to false.
    /// </summary>
    internal class PopupButton
    {
        public string OperationName { get; set; }

        public string DisplayName { get; set; }

        public MessageResult OperationResult { get; set; }

        public bool IsFocused { get; set; }

        public bool IsDefault { get; set; }

        public bool IsCancel { get; set; }

        public PopupButton(string operationName, string displayName, MessageResult operationResult, bool isFocused, bool isDefault = false, bool isCancel = false)
        {
            OperationName = operationName;
            DisplayName = displayName;
            OperationResult = operationResult;
            IsFocused = isFocused;
            IsDefault = isDefault;
            IsCancel = isCancel;
        }
    }
}
