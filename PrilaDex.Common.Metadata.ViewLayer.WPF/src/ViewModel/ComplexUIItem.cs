/*
 * Holds child UIItems in eight named sections and forwards validation, focus, display changes,
 * value handling and searches to them. The sections are five main columns, two stretched columns
 * and a footer. Create picks the concrete type from the column count and the children's
 * SizeToContent flags. AddItem then places each child into a section by its column, its
 * SizeToContent flag and its Order. The value travels as XML: GetXElement builds an element from
 * the children that have data metadata, and SetValue parses XML and hands each child element's
 * text to the matching child. A static counter gives each instance an Id, which keeps its shared
 * size group names apart from those of other instances.
 */
using Prism.Events;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.Infrastructure;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    #region ComplexUIItem

    /// <summary>
    /// Composite item whose own value is exposed as text through ToString; all real data lives in
    /// the child items kept in the section dictionary.
    /// </summary>
    public class ComplexUIItem : UIItem<object>
    {
        /// <summary>
        /// Slownik zawierajacy posortowane listy obiektow UIItem odpowiednio w wydzielonych sekcjach.
        /// </summary>
        private Dictionary<string, SmartObservableCollection<UIItem>> UIItems = new Dictionary<string, SmartObservableCollection<UIItem>>();

        /// <summary>
        /// Zwraca wszystkie obiekty (typu UIItem) skupione w obiekcie.
        /// </summary>
        public override IList<UIItem> SubItems
        {
            // Returns the flattened AllItems list, which already appends base.SubItems, so callers
            // see both the section children and the base children.
            get { return this.AllItems; }
        }

        /// <summary>
        /// Main items in column 0
        /// </summary>
        public SmartObservableCollection<UIItem> MainItems_Col0 => GetUIItems("MainItems_Col0");
        /// <summary>
        /// Main items in column 1
        /// </summary>
        public SmartObservableCollection<UIItem> MainItems_Col1 => GetUIItems("MainItems_Col1");
        /// <summary>
        /// Main items in column 2
        /// </summary>
        public SmartObservableCollection<UIItem> MainItems_Col2 => GetUIItems("MainItems_Col2");
        /// <summary>
        /// Main items in column 3
        /// </summary>
        public SmartObservableCollection<UIItem> MainItems_Col3 => GetUIItems("MainItems_Col3");
        /// <summary>
        /// Main items in column 4
        /// </summary>
        public SmartObservableCollection<UIItem> MainItems_Col4 => GetUIItems("MainItems_Col4");

        /// <summary>
        /// Resizable items - stretched
        /// </summary>
        public SmartObservableCollection<UIItem> ResizeItems_Col0 => GetUIItems("ResizeItems_Col0");
        /// <summary>
        /// Resizable items - stretched
        /// </summary>
        public SmartObservableCollection<UIItem> ResizeItems_Col1 => GetUIItems("ResizeItems_Col1");

        /// <summary>
        /// Footer, not resizable
        /// </summary>
        public SmartObservableCollection<UIItem> FooterItems => GetUIItems("FooterItems");

        /// <summary>
        /// Grupy guzików, które pojawiają się na dole okna.
        /// </summary>
        public SmartObservableCollection<CommandContainerBase> BottomToolbars
        {
            get
            {
                // Takes a snapshot of CommandContainers and builds a new collection on every read,
                // so bindings get a fresh filtered copy; the result is null when there are no
                // containers at all.
                var containers = CommandContainers?.ToList();
                if (containers != null)
                {
                    return new SmartObservableCollection<CommandContainerBase>(containers.Where(o => o is BottomToolbarContainer));
                }

                return null;
            }
        }

        /// <summary>
        /// Grupy guzików, które pojawiają się u góry okna.
        /// </summary>
        public SmartObservableCollection<CommandContainerBase> TopToolbars
        {
            get
            {
                // Same snapshot-and-filter approach as BottomToolbars, keeping only top toolbar
                // containers.
                var containers = CommandContainers?.ToList();
                if (containers != null)
                {
                    return new SmartObservableCollection<CommandContainerBase>(containers.Where(o => o is TopToolbarContainer));
                }

                return null;
            }
        }

        /// <summary>
        /// Flat list of all items (main, bottom, resizable)
        /// </summary>
        public IList<UIItem> AllItems
        {
            get
            {
                // Builds a new list on every call: the section contents come first, in the
                // dictionary's enumeration order, followed by base.SubItems. Changing the returned
                // list does not change the sections.
                var items = new List<UIItem>();
                UIItems.ToList().ForEach(x => items.AddRange(x.Value));
                items.AddRange(base.SubItems);
                return items;
            }
        }

        /// <summary>
        /// Assigned once in the constructor from the static counter and used in the row group names
        /// "R_{Id}_{i}" and the column group names "C_{Id}_{column}".
        /// </summary>
        private int Id { get; }
        /// <summary>
        /// Liczba odstępu między kolumnami
        /// </summary>
        public int ColumnsSpacing => UIMetadata?.ColumnsSpacing ?? 0;

        /// <summary>
        /// Delegates to GetColumnCount, so the value never exceeds MaxColumnCount (5).
        /// </summary>
        public int ColumnCount => GetColumnCount(UIMetadata);

        /// <summary>
        /// Liczba kolumn dostosowywanych rozmiarem
        /// </summary>
        public int ResizeColumnCount => ResizeItems_Col1.Any() ? 2 : 1;

        /// <summary>
        /// Ciąg znaków zawierający indeksy wszystkich szerokości zawierający indeksy i szerokości oddzielone średnikami.
        /// </summary>
        public string ColumnsWidth
        {
            get
            {
                // An explicit ColumnsWidth string from metadata wins outright. Otherwise the
                // string is built from GroupOptions columns as "index:width", then "index:>min"
                // and "index:<max" parts, each appended after a comma. Example: column 0 with
                // Width "100" and column 1 with MinWidth "50" gives "0:100,1:>50".
                if (!string.IsNullOrEmpty(this.UIMetadata?.ColumnsWidth))
                {
                    return UIMetadata?.ColumnsWidth;
                }

                var width = string.Empty;

                var itemsWidth = (this.UIMetadata?.GroupOptions?.Columns?.Where(x => !string.IsNullOrEmpty(x.Width)));

                if (itemsWidth is not null && itemsWidth.Count() > 0)
                {
                    width = string.Join(",", itemsWidth.Select(x => string.Format("{0}:{1}", x.Index, x.Width)));
                }

                var itemsMinWidth = UIMetadata?.GroupOptions?.Columns?.Where(x => !string.IsNullOrEmpty(x.MinWidth));

                if (itemsMinWidth is not null && itemsMinWidth.Count() > 0)
                {
                    width = string.Join(",", width, string.Join(",", itemsMinWidth.Select(x => string.Format("{0}:>{1}", x.Index, x.MinWidth))));
                }

                var itemsMaxWidth = (this.UIMetadata?.GroupOptions?.Columns?.Where(x => !string.IsNullOrEmpty(x.MaxWidth)));

                if (itemsMaxWidth is not null && itemsMaxWidth.Count() > 0)
                {
                    width = string.Join(",", width, string.Join(",", itemsMaxWidth.Select(x => string.Format("{0}:<{1}", x.Index, x.MaxWidth))));
                }

                return width;
            }
        }


        public override string Tooltip
        {
            get
            {
                // A validation tooltip takes priority over everything else. Otherwise the text is
                // Description, then ReadOnlyReason (only when read-only in edit mode), then the
                // key gesture text, with each part on its own line. The property returns null when
                // all of these are empty.
                var validationTooltip = TooltipTextHelper.GetTooltipTextFromValidationResult(this);
                if (validationTooltip != null)
                {
                    return validationTooltip;
                }

                var result = new StringBuilder(Description);

                if (IsReadOnly && IsEditMode && !string.IsNullOrEmpty(ReadOnlyReason))
                {
                    if (result.Length > 0) result.AppendLine();
                    result.Append(ReadOnlyReason);
                }

                if (!string.IsNullOrEmpty(KeyGestureDisplayText))
                {
                    if (result.Length > 0) result.AppendLine();
                    result.Append(KeyGestureDisplayText);
                }

                if (result.Length == 0)
                {
                    return null;
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Defaults when there is no UIMetadata: no scrolling, ask on close, and do not cancel on
        /// close.
        /// </summary>
        public bool ScrollContent => UIMetadata?.ScrollContent ?? false;
        public bool ShowQuestionOnClose => UIMetadata?.ShowQuestionOnClose ?? true;
        public bool CancelOnCloseByDefault => UIMetadata?.CancelOnCloseByDefault ?? false;

        /// <summary>
        /// Incremented after use, so the first instance gets Id 0; the counter is shared by all
        /// instances.
        /// </summary>
        private static int MaxComplexUIItemId = 0;

        private void CreateUIItems()
        {
            // Recreates all eight sections. The keys must match the section property names and the
            // "MainItems_Col{n}" format used by GetUIItems(int).
            this.UIItems.Clear();
            this.UIItems["MainItems_Col0"] = new SmartObservableCollection<UIItem>();
            this.UIItems["MainItems_Col1"] = new SmartObservableCollection<UIItem>();
            this.UIItems["MainItems_Col2"] = new SmartObservableCollection<UIItem>();
            this.UIItems["MainItems_Col3"] = new SmartObservableCollection<UIItem>();
            this.UIItems["MainItems_Col4"] = new SmartObservableCollection<UIItem>();
            this.UIItems["ResizeItems_Col0"] = new SmartObservableCollection<UIItem>();
            this.UIItems["ResizeItems_Col1"] = new SmartObservableCollection<UIItem>();
            this.UIItems["FooterItems"] = new SmartObservableCollection<UIItem>();
        }

        private SmartObservableCollection<UIItem> GetUIItems(string groupName)
        {
            // An unknown group name raises a general Exception rather than returning null.
            if (!this.UIItems.ContainsKey(groupName))
            {
                throw new Exception(string.Format("Element złożony nie zawiera grupy '{0}'.", groupName));
            }

            return this.UIItems[groupName];
        }

        protected SmartObservableCollection<UIItem> GetUIItems(int column)
        {
            // Columns 0–4 map to MainItems_Col0..Col4. A column of 5 or more throws here, and a
            // negative column throws in the string lookup because "MainItems_Col-1" is not a key.
            if (column >= MaxColumnCount)
            {
                throw new Exception("Liczba kolumn w elemencie złożonym jest niewystarczająca.");
            }

            return this.GetUIItems($"MainItems_Col{column}");
        }

        public override void FirePropertyChangedWithChildren(string propertyName)
        {
            // Notifies this item first, then every child in AllItems; composite children repeat
            // this further down the tree.
            FirePropertyChanged(propertyName);
            AllItems.ToList().ForEach(x => x.FirePropertyChangedWithChildren(propertyName));
        }

        private void ReorderRows(IList<UIItem> items)
        {
            // Names each row group by its current position, so inserting an item renames every row
            // after it. Example: with Id 3 the rows become "R_3_0", "R_3_1" and so on.
            for (int i = 0; i < items.Count(); i++)
                items[i].RowSharedSizeGroup = $"R_{Id}_{i}";
        }

        /// <summary>
        /// Static, so every instance synchronizes its collections on the same lock.
        /// </summary>
        private static object lockObj = new object();

        public ComplexUIItem(string name, object value, DataMetadataExt metadata,
                             UIMetadata uiMetadata, UIItem parent) : base(name, value, metadata, uiMetadata, parent)
        {
            // Registers the collection instances that exist at this point for cross-thread binding
            // access under the shared lock.
            BindingOperations.EnableCollectionSynchronization(this.UIItems, lockObj);
            BindingOperations.EnableCollectionSynchronization(Commands, lockObj);
            BindingOperations.EnableCollectionSynchronization(this.ButtonItems, lockObj);


            // The sections must exist before any section property, GetUIItems or AddItem is used;
            // the Id is taken after them.
            CreateUIItems();
            Id = MaxComplexUIItemId++;
        }

        public override DataFieldMessagesList ValidationMessages
        {
            get
            {
                // Builds a new list with this item's own messages followed by the messages of
                // every child.
                var result = new DataFieldMessagesList();
                result.AddRange(base.ValidationMessages);

                foreach (var item in AllItems)
                {
                    result.AddRange(item.ValidationMessages);
                }

                return result;
            }
        }

        public override void ClearValidationMessages(bool firePropertyChanged = true)
        {
            // Clears this item first, then every child, passing the same notification flag down.
            base.ClearValidationMessages(firePropertyChanged);

            foreach (var item in AllItems)
            {
                item.ClearValidationMessages(firePropertyChanged);
            }
        }

        public override bool FireAllValidationMessages(bool forceFire = false)
        {
            // The flag starts as forceFire, and |= calls every child without short-circuiting. The
            // base fires its own messages only if some child reported messages or firing was
            // forced, and that combined flag is returned.
            var hasMessages = forceFire;
            foreach (var item in AllItems)
            {
                hasMessages |= item.FireAllValidationMessages(forceFire);
            }

            if (hasMessages)
            {
                base.FireAllValidationMessages(forceFire);
            }

            return hasMessages;
        }

        public override bool Validate(object value, bool fullValidation = false)
        {
            // Each child is validated against its own current value, and the loop does not stop at
            // the first failure, so every child updates its validation state. The result is true
            // only if all children and the base pass.
            bool result = true;
            foreach (var item in AllItems)
            {
                if (!item.Validate(item.GetValue(), fullValidation))
                {
                    result = false;
                }
            }

            result &= base.Validate(value, fullValidation);
            return result;
        }

        private SmartObservableCollection<ICommandPlugin> commands = new SmartObservableCollection<ICommandPlugin>();
        public SmartObservableCollection<ICommandPlugin> Commands
        {
            get
            {
                return this.commands;
            }
            set
            {
                // Replaces the whole collection and raises "Commands" so bindings pick up the new
                // instance.
                this.commands = value;

                FirePropertyChanged("Commands");
            }
        }

        public override XElement GetXElement()
        {
            // The root element is named XElementName. Children without data metadata are skipped,
            // and composite children contribute their own nested elements.
            var root = new XElement(XElementName);

            foreach (UIItem item in this.AllItems)
            {
                if (!item.Metadata.HasDataMetadata)
                    continue;

                root.Add(item.GetXElement());
            }

            return root;
        }

        public override bool IsFocused
        {
            get
            {
                // Reads as true when any child is focused; the setter writes only the base value,
                // so reading the property back can return a different result.
                return this.AllItems.Any(x => x.IsFocused == true);
            }
            set
            {
                base.IsFocused = value;
            }
        }

        public override void ClearFocus()
        {
            base.ClearFocus();
            this.AllItems.ToList().ForEach(x => x.ClearFocus());
        }

        public override void ClearUIMetadata()
        {
            base.ClearUIMetadata();
            this.AllItems.ToList().ForEach(x => x.ClearUIMetadata());
        }

        public override object GetValue()
        {
            // Returns the item's text form; SetValue expects XML in the shape that GetXElement
            // produces.
            return this.ToString();
        }

        public override void SetValue(object value, bool validate)
        {
            // Calls value.ToString() directly and trims the result. Only text starting with "<" is
            // parsed as XML. Text that fails to parse falls through to base.SetValue, which is
            // passed true for validation regardless of the validate argument.
            var stringValue = value.ToString();
            stringValue = stringValue.Trim();
            if (stringValue.StartsWith("<"))
            {
                try
                {
                    var element = XElement.Parse(stringValue);
                    if (element != null)
                    {
                        // Working list of direct children that have not yet received a value. An
                        // item is removed once it is set, so the fallback match below assigns it
                        // at most once.
                        var innerItems = this.AllItems.ToList();

                        foreach (var innerItem in element.Elements())
                        {
                            XElement xinnerItem = null;
                            // First tries to find the element's local name among the children by
                            // exact name, searching depth-first through nested composite items.
                            var item = FindFirstItemByNameRecursively(this.AllItems, innerItem.Name.LocalName);
                            if (item == null)
                            {
                                // Fallback for direct children whose XPath contains the element
                                // name: it looks inside the element for a descendant named after
                                // the child. On a match the child is removed without advancing i,
                                // because the list has shifted. Example: an <Address> element
                                // holding <City>, and a child with Name "City" and an XPath
                                // containing "Address", gives that child the City text.
                                int i = 0;
                                while (i < innerItems.Count)
                                {
                                    var iitem = innerItems[i];

                                    if (!iitem.XPath.Contains(innerItem.Name.LocalName))
                                    {
                                        i++;
                                        continue;
                                    }

                                    xinnerItem = innerItem.GetFirstElementByNameRecursively(iitem.Name);

                                    if (xinnerItem != null)
                                    {
                                        innerItems.Remove(iitem);
                                        iitem.SetValue(xinnerItem.Value, validate);
                                    }
                                    else
                                    { i = i + 1; }
                                }
                            }
                            else
                            {
                                if (item != null)
                                {
                                    innerItems.Remove(item);
                                    // The child receives XElement.Value, the concatenated text of
                                    // the element and all its descendants.
                                    item.SetValue(innerItem.Value, validate);
                                }
                            }
                        }
                    }

                    // After a successful parse the method returns even if no element matched any
                    // child, so the base value is left unchanged.
                    return;
                }
                catch (XmlException)
                {
                }
            }

            base.SetValue(value, true);
        }

        public override UIItem FindItemByXPath(string xPath)
        {
            // A blank path returns null. Otherwise this item is checked through base first, then
            // each child depth-first, and the first match is returned.
            if (string.IsNullOrWhiteSpace(xPath))
                return null;
            UIItem item = base.FindItemByXPath(xPath);
            if (item != null)
                return item;

            foreach (UIItem child in this.AllItems)
            {
                item = child.FindItemByXPath(xPath);
                if (item != null)
                    break;
            }
            return item;
        }

        public override UIItem FindItemByPredicate(Predicate<UIItem> fun, bool includeButtons = false)
        {
            // Same order as FindItemByXPath: base first, then each child in AllItems, stopping at
            // the first non-null result.
            UIItem item = base.FindItemByPredicate(fun, includeButtons);
            if (item != null)
                return item;

            foreach (UIItem child in this.AllItems)
            {
                item = child.FindItemByPredicate(fun, includeButtons);
                if (item != null)
                    break;
            }
            return item;
        }

        public virtual Type GetChildItemValueType(string xPath)
        {
            // Needs an exact ordinal XPath match anywhere in the child tree; returns null when no
            // item matches.
            UIItem item = FindFirstItemByXPathRecursively(this.AllItems, xPath);

            return item?.ValueType;
        }

        public static UIItem FindFirstItemRecursively(IEnumerable<UIItem> items, Func<UIItem, bool> predicate)
        {
            // Pre-order depth-first search: each item is tested before its children, and only
            // ComplexUIItem children are searched further. Returns null when nothing matches.
            if (predicate == null) throw new ArgumentNullException(nameof(predicate));

            UIItem item = null;
            foreach (UIItem it in items)
            {
                if (predicate(it))
                    return it;

                var ci = it as ComplexUIItem;
                if (ci != null)
                {
                    item = FindFirstItemRecursively(ci.AllItems, predicate);
                    if (item != null)
                        break;
                }
            }

            return item;
        }

        public static UIItem FindFirstItemByNameRecursively(IEnumerable<UIItem> items, string name)
        {
            // Name match is ordinal, so it is case-sensitive.
            return FindFirstItemRecursively(items, i => string.Equals(i.Name, name, StringComparison.Ordinal));
        }

        public static UIItem FindFirstItemByXPathRecursively(IEnumerable<UIItem> items, string name)
        {
            // XPath match is ordinal and exact, not a prefix or partial match.
            return FindFirstItemRecursively(items, i => string.Equals(i.XPath, name, StringComparison.Ordinal));
        }

        protected override void Dispose(bool disposing)
        {
            // Runs only once. When disposing, every section collection and the command collection
            // are disposed, the dictionary is emptied and commands is set to null. After that, the
            // section properties throw and Commands returns null.
            if (!this.disposedValue)
            {
                base.Dispose(disposing);
                if (disposing)
                {
                    foreach (var item in this.UIItems)
                    {
                        item.Value?.Dispose();
                    }
                    this.UIItems.Clear();

                    this.commands?.Dispose();
                    this.commands = null;
                }

                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Matches the five MainItems_Col sections created in CreateUIItems.
        /// </summary>
        private static readonly int MaxColumnCount = 5;

        public static int GetColumnCount(UIMetadata uiMetadata)
        {
            // Starts from ColumnCount (default 1), but the number of GroupOptions columns
            // overrides it when present. The result is capped at 5. Example: seven defined columns
            // give 5, and an empty Columns list gives 0.
            int columnCount = uiMetadata?.ColumnCount ?? 1;
            if (uiMetadata?.GroupOptions?.Columns != null)
            {
                columnCount = uiMetadata.GroupOptions.Columns.Count();
            }
            if (columnCount >= MaxColumnCount)
            {
                return MaxColumnCount;
            }

            return columnCount;
        }

        public static ComplexUIItem Create(DataMetadataExt metadata, UIItem parent
            ,UIMetadata uiMetadata
            ,IList<Tuple<DataMetadataExt, UIMetadata>> childs)
        {
            // The item starts with an empty string value.
            string name = metadata.Name;
            string value = "";

            // With no SizeToContent children (including an empty list), the type is picked by
            // column count. When every child is SizeToContent, ComplexUIItemResize is used. Mixed
            // children, or a column count outside 1–5, fall through to a plain ComplexUIItem.
            if (!childs.Any(x => x.Item2.SizeToContent))
            {
                switch (GetColumnCount(uiMetadata))
                {
                    case 1:
                        return new ComplexUIItem1(name, value, metadata, uiMetadata, parent);
                    case 2:
                        return new ComplexUIItem2(name, value, metadata, uiMetadata, parent);
                    case 3:
                        return new ComplexUIItem3(name, value, metadata, uiMetadata, parent);
                    case 4:
                        return new ComplexUIItem4(name, value, metadata, uiMetadata, parent);
                    case 5:
                        return new ComplexUIItem5(name, value, metadata, uiMetadata, parent);
                    default:
                        break;
                }
            }
            else if (!childs.Any(x => !x.Item2.SizeToContent))
            {
                return new ComplexUIItemResize(name, value, metadata, uiMetadata, parent);
            }

            return new ComplexUIItem(name, value, metadata, uiMetadata, parent);
        }

        public override void DisplaySettingsChanged() 
        {
            // Children are notified before the base handles the change.
            AllItems.ToList().ForEach(x => x.DisplaySettingsChanged());
            base.DisplaySettingsChanged();
        }

        public virtual int AddItem(UIItem item, int column = -1)
        {
            // Clamps the requested column to the range 0 to ColumnCount - 1.
            if (column < 0)
                column = 0;
            else if (column >= ColumnCount)
                column = ColumnCount - 1;


            // SizeToContent items go to ResizeItems_Col0 for column 0; any other column goes to
            // ResizeItems_Col1, and the reported column becomes 1.
            if (item.SizeToContent)
            {
                if (column == 0)
                    this.ResizeItems_Col0.Add(item);
                else
                {
                    this.ResizeItems_Col1.Add(item);
                    column = 1;
                }
            }
            else if (this.ResizeItems_Col0.Count + this.ResizeItems_Col1.Count > 0)
            {
                // Once any stretched item exists, later fixed-size items are placed in the footer
                // and treated as column 0.
                this.FooterItems.Add(item);
                column = 0;
            }
            else
            {
                var section = GetUIItems(column);
                // Inserts after the last item whose Order is less than or equal to the new one, so
                // equal orders keep their arrival order. Example: orders [1,3,5] plus a new item
                // with Order 3 gives [1,3,3(new),5].
                var itemWithGreaterOrder = section.Where(x => x.Order <= item.Order).OrderBy(x => x.Order).LastOrDefault();
                int index = itemWithGreaterOrder == null ? 0 : section.IndexOf(itemWithGreaterOrder) + 1;
                section.Insert(index, item);

                // Row groups are renamed only for the section that just changed.
                if (UIMetadata?.UseRowSharedSizeGroup == true)
                    ReorderRows(section);
            }

            // Uses the SharedSizeName of the matching GroupOptions column if there is one,
            // otherwise "C_{Id}_{column}". For example, Id 2 and column 1 give "C_2_1". Stretched
            // and footer items use column 0 or 1, so they share these names.
            if (UIMetadata == null || UIMetadata.UseColumnSharedSizeGroup)
                item.ColumnSharedSizeGroup = UIMetadata?.GroupOptions?.Columns?.FirstOrDefault(x => x.Index == column)?.SharedSizeName ?? $"C_{Id}_{column}";

            // The returned index is the item's position in the flattened AllItems list, not its
            // position within its section.
            return AllItems.IndexOf(item);
        }
    }
    #endregion
}
