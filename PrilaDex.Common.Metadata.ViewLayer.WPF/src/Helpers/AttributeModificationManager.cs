/*
 * Turns attribute modifiers from a UI item's metadata into condition items whose results are
 * written back onto that item. RegisterModifier wraps each attribute-and-layout group in a
 * ModifierItem for the base manager, and its RaiseAction evaluates, computes a value and calls
 * ModifyAttribute. SetLayoutName and Raise re-raise the registered items that match a filter.
 */
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class AttributeModificationManager : CalculatingConditionsManager
    {
        /// <summary>
        /// Holds the modifiers sharing one attribute and layout for a single UI item, plus that
        /// item's XPathUI for matching raise requests.
        /// </summary>
        protected class ModifierItem : ConditionItem
        {
            private readonly StringFieldParser ValueParser;

            private string XPathUI { get; set; }

            private string AttributeName { get; set; }

            private string LayoutName { get; set; }

            private List<AttributeModifier> Modifier { get; set; }

            protected override IEnumerable<string> Conditions => Modifier.Select(x => x.Expression);

            public ModifierItem(UIItem uiItem, string attributeName, string layoutName, IEnumerable<AttributeModifier> modifiers) : base(uiItem)
            {
                // The parser resolves names through Get on a PropertyExpression and uses its text,
                // with null staying null.
                ValueParser = new StringFieldParser(name => Get(new PropertyExpression(name))?.ToString());
                XPathUI = uiItem.XPathUI;
                AttributeName = attributeName;
                LayoutName = layoutName;
                Modifier = modifiers.ToList();
            }

            /// <summary>
            /// Walks the modifiers in order, so a later matching one overrides an earlier result;
            /// RaiseAction calls Evaluate just before this. For A (true, ValueIfTrue "X") then B
            /// (false, only ValueIfTrue "Y"), B picks nothing and "X" stays.
            /// </summary>
            public object CalculateValue()
            {
                object result = null;

                foreach (var item in Modifier)
                {
                    string ValueIfTrue = item.ValueIfTrue;
                    string ValueIfFalse = item.ValueIfFalse;
                    bool condResult = ComputedSubResults[item.Expression];

                    // With neither value set, the modifier yields the bare boolean condition
                    // result.
                    if (ValueIfTrue == null && ValueIfFalse == null)
                    {
                        result = condResult;
                    }
                    else if (condResult && ValueIfTrue != null)
                    {
                        result = ValueIfTrue;
                    }
                    else if (!condResult && ValueIfFalse != null)
                    {
                        result = ValueIfFalse;
                    }
                }

                // Only non-blank strings go through the parser; booleans, null and blank strings
                // are returned as they are.
                if (result is string && !string.IsNullOrWhiteSpace((string)result))
                {
                    return ValueParser.Parse((string)result);
                }

                return result;
            }

            public override void Dispose()
            {
                base.Dispose();
                // After disposal, Conditions and CalculateValue can no longer be used, since both
                // read Modifier.
                Modifier = null;
            }

            /// <summary>
            /// Matches when no path is given or this XPathUI starts with it, so the item itself and
            /// paths nested under it count, and when the layouts agree or either is empty; returns
            /// whether it raised.
            /// </summary>
            public bool Raise(string layoutName, string relatedXPathUI)
            {
                if (string.IsNullOrEmpty(relatedXPathUI) || (XPathUI?.StartsWith(relatedXPathUI) ?? false))
                {
                    if (string.IsNullOrEmpty(LayoutName) || string.IsNullOrEmpty(layoutName) || LayoutName.Equals(layoutName))
                    {
                        Raise(false);
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Matches on an equal XPathUI and attribute name, with an empty filter matching
            /// anything; returns whether it raised.
            /// </summary>
            public bool Raise(string attributeName, UIItem uiItem)
            {
                string uiItemXPath = uiItem?.XPathUI;
                if (string.IsNullOrEmpty(uiItemXPath) || XPathUI == uiItemXPath)
                {
                    if (string.IsNullOrEmpty(attributeName) || AttributeName == attributeName)
                    {
                        Raise(false);
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Modifiers for (Visible, none), (Visible, Edit) and (ReadOnly, none) give three items.
        /// Returns false when the item has no modifiers.
        /// </summary>
        public bool RegisterModifier(UIItem uiItem)
        {
            var modifiers = uiItem?.UIMetadata?.AttributeModifiers;
            if (modifiers != null && modifiers.Count() > 0)
            {
                foreach (var item in modifiers.GroupBy(x => new { AttributeName = x.AttributeName, LayoutName = x.LayoutName }).ToList())
                {
                    var desc = new ModifierItem(uiItem, item.Key.AttributeName, item.Key.LayoutName, item);

                    desc.RaiseAction = _ =>
                    {
                        Dictionary<string, object> properties = new Dictionary<string, object>();
                        // The layout goes in under the key LayoutName only when non-empty;
                        // otherwise the dictionary stays empty.
                        if (!string.IsNullOrEmpty(item.Key.LayoutName)) properties[nameof(item.Key.LayoutName)] = item.Key.LayoutName;

                        if (uiItem.CanModifyAttribute(properties))
                        {
                            desc.Evaluate();
                            var result = desc.CalculateValue();
                            // A null result leaves the attribute unchanged.
                            if (result != null)
                            {
                                uiItem.ModifyAttribute(item.Key.AttributeName, result, properties);
                            }
                        }
                    };

                    AddItem(desc);
                }

                return true;
            }

            return false;
        }

        public void SetLayoutName(string layoutName, string relatedXPathUI)
        {
            // An empty related path does nothing here, although an item would treat it as matching
            // everything.
            if (!string.IsNullOrEmpty(relatedXPathUI))
            {
                foreach (var item in Items)
                {
                    if (item is ModifierItem desc)
                    {
                        desc.Raise(layoutName, relatedXPathUI);
                    }
                }
            }
        }

        public void Raise(string attributeName, UIItem uiItem)
        {
            // Skipped when both filters are empty, so this method never raises every item
            // unfiltered.
            if (!string.IsNullOrEmpty(attributeName) || uiItem != null)
            {
                foreach (var item in Items)
                {
                    if (item is ModifierItem desc)
                    {
                        desc.Raise(attributeName, uiItem);
                    }
                }
            }
        }
    }
}
