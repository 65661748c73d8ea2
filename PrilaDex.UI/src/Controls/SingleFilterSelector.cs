/*
 * Builds and reads back one filter row for a single feature: a title label, a condition combo
 * (cbCondition) and a value panel (pnlValue) inside tlpMain. InitializeByFeature stores the
 * feature and dispatches on its FeatureType to a setup method. That method fills cbCondition with
 * FilterType items, places type-specific editors in pnlValue, and then calls its paired restore
 * method, which scans the given filter groups and selects the condition and editor values stored
 * for this feature. InitializeByCurrentFilters reruns only the restore step on the editors already
 * built. While the user works, cbCondition_SelectedIndexChanged shows or hides value boxes for the
 * chosen condition, and the SelectedFilter getter turns the selection and editor contents into a
 * new filter group or null. The fields _feature, _source1, _source2 and _fromToIndex carry state
 * between these steps, so InitializeByFeature has to run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrilaDex.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Reprezentuje kontrolke na której można wybrać filtr dla wybranej cechy w interfejscie ListedDetailedElement
    /// </summary>
    public partial class SingleFilterSelector : UserControl
    {
        /// <summary>
        /// Assigned only in InitializeByFeature. The restore methods, the selection handler,
        /// InitializeByCurrentFilters and SelectedFilter all read it without a null check, so none
        /// of them may run before that call.
        /// </summary>
        private IListedDetailedElementFeature _feature;

        /// <summary>
        /// Main value editor now sitting in pnlValue. Its concrete type follows the setup that last
        /// ran: TextBox for text, MoneyTextBox for money and decimal, DateTimePicker for dates,
        /// ListedComboBox for single elements, a plain ComboBox for dictionaries, IntegerTextBox
        /// for integers, and null for yes/no. Code that needs the concrete type tests it with is or
        /// as first.
        /// </summary>
        private Control _source1;
        /// <summary>
        /// Second editor, used as the upper bound of range conditions. Only the money, date and
        /// integer setups assign it; other setups leave whatever it held before.
        /// </summary>
        private Control _source2;

        /// <summary>
        /// Position of the range item in cbCondition, taken from the return value of Items.Add.
        /// With the lists built here it is 5 for money (after Clear, Equal, NotEqual, Grater,
        /// Smaler) and 4 for dates and integers. The restore methods jump to it when a stored value
        /// holds two entries.
        /// </summary>
        private int _fromToIndex;

        /// <summary>
        /// _Anyting is the default sub-type for items that need no extra meaning beyond their
        /// filter type.
        /// </summary>
        private enum FilterSubType
        {
            _Anyting = 0,
            /// <summary>
            /// Clear marks the clearing item of the money and date lists. Yes and No tell apart the
            /// two yes/no items, which share the Equal type, and the remaining values tell apart
            /// the date items, most of which share BetwenTwoValues. The yes/no clearing item uses
            /// _Anyting rather than Clear, and SelectedFilter depends on that.
            /// </summary>
            Clear, Yes, No, Before, After, Day, FromTo, Today, Yesterday, ThisWeek, LastWeek, ThisMonth, LastMonth

        }

        /// <summary>
        /// Captions shown in cbCondition through FilterType.ToString. Several fields hold identical
        /// text, for example the three clearing captions. This does not affect behavior, because
        /// restore matches on Type and SelectedFilter on Type and SubType; captions are never
        /// compared.
        /// </summary>
        private static readonly string fTxt_Clear = "Wyczyść filtr";
        private static readonly string fTxt_Before = "Przed ...";
        private static readonly string fTxt_After = "Po ...";
        private static readonly string fTxt_Day = "Dnia ...";
        private static readonly string fTxt_FromTo = "Od... do...";
        private static readonly string fTxt_Today = "Dziś";
        private static readonly string fTxt_Yesterday = "Wczoraj";
        private static readonly string fTxt_ThisWeek = "W tym tygodniu";
        private static readonly string fTxt_LastWeek = "W ubiegłym tygodniu";
        private static readonly string fTxt_ThisMonth = "W tym miesiącu";
        private static readonly string fTxt_LastMonth = "W ubiegłym miesiącu";
        private static readonly string fTxt_Equal = "Jest (dokładnie)...";
        private static readonly string fTxt_Like = "Zawiera...";
        private static readonly string fTxt_NotLike = "Nie zawiera...";
        private static readonly string fTxt_StartWith = "Rozpoczyna się na...";
        private static readonly string fTxt_EndWith = "Kończy się na...";
        /// <summary>
        /// Used only for the clearing item of the yes/no list; the yes and no captions below may be
        /// replaced per feature in _SetYesNo.
        /// </summary>
        private static readonly string fTxt_None = "Wyczyść filtr";
        private static readonly string fTxt_Yes = "Tak";
        private static readonly string fTxt_No = "Nie";
        /// <summary>
        /// Shared by the integer list and by the Equal item of the money list; the money list has
        /// its own fields for the other comparisons.
        /// </summary>
        private static readonly string fTxt_NumberEqual = "Równy";
        private static readonly string fTxt_NumberNotEqual = "Różny od";
        private static readonly string fTxt_NumberGrater = "Większy od";
        private static readonly string fTxt_NumberSmaler = "Mniejszy od";
        /// <summary>
        /// Also reused by _GetTitleConditionComboItems, where the Equal and NotEqual captions label
        /// Like and NotLike items.
        /// </summary>
        private static readonly string fTxt_DictNone = "Wyczyść filtr";
        private static readonly string fTxt_DictEqual = "Równy";
        private static readonly string fTxt_DictNotEqual = "Różny od";
        private static readonly string fTxt_MoneyNotEqual = "Różny od";
        private static readonly string fTxt_MoneyGrater = "Większy od";
        private static readonly string fTxt_MoneySmaler = "Mniejszy od";
        private static readonly string fTxt_MoneyFromTo = "Od... do...";


        // klasa opisująca kryteria
        private class FilterType
        {
            /// <summary>
            /// The three fields are set once in the constructor and exposed read-only, so an item
            /// never changes after it is put into cbCondition. Type is the value sent in filters
            /// and matched on restore, and SubType separates items that share a Type.
            /// </summary>
            private ListedDetailedElementFeatureFilterType _typ;
            private string _text;
            private FilterSubType _subTyp;

            /// <summary>
            /// Items built with this overload get SubType _Anyting, including the clearing items of
            /// the dictionary and title lists; there, only Type = Clear identifies them.
            /// </summary>
            public FilterType(ListedDetailedElementFeatureFilterType typ, string text)
                : this(typ, text, FilterSubType._Anyting)
            {
            }

            public FilterType(ListedDetailedElementFeatureFilterType typ, string text, FilterSubType subTyp)
            {
                _typ = typ;
                _text = text;
                _subTyp = subTyp;
            }

            /// <summary>
            /// Returning the caption lets cbCondition show it as the item text, while the item
            /// object itself keeps the Type and SubType that the rest of the control reads.
            /// </summary>
            public override string ToString()
            {
                return _text;
            }

            public ListedDetailedElementFeatureFilterType Type
            {
                get
                {
                    return _typ;
                }
            }
            internal FilterSubType SubType
            {
                get
                {
                    return _subTyp;
                }
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SingleFilterSelector()
        {
            // Must run before any setup method, because they all use tlpMain, lblTitle,
            // cbCondition and pnlValue without creating them.
            InitializeComponent();
        }

        /// <summary>
        /// The condition combo is placed in column 1 on each setup, because the yes/no setup moves
        /// it into pnlValue instead.
        /// </summary>
        private void _SetComboInPlace()
        {
            // Adding cbCondition to tlpMain at column 1, row 0 also takes it out of pnlValue if
            // the yes/no setup put it there, because a WinForms control has only one parent.
            tlpMain.Controls.Add(cbCondition, 1, 0);
        }



        #region ComboBox items generate

        #region Text

        /// <summary>
        /// Offers five text comparisons with no clearing item, so a text row stops filtering only
        /// when its box is left blank, which makes SelectedFilter return null. A single TextBox
        /// fills pnlValue; _source2 is not touched.
        /// </summary>
        private void _SetText(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            cbCondition.Items.Clear();
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Equal, fTxt_Equal));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Like, fTxt_Like));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.NotLike, fTxt_NotLike));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.StartWith, fTxt_StartWith));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.EndWith, fTxt_EndWith));
            // This index is overwritten straight away when _SetTextFilter resets it to 0.
            cbCondition.SelectedIndex = 1;
            _SetComboInPlace();

            TextBox source1 = new TextBox();
            source1.Text = "";
            source1.Dock = DockStyle.Fill;
            _source1 = source1;
            // Removes whatever editors the previous setup left, so only this setup's box remains
            // for _source1 to point at.
            pnlValue.Controls.Clear();
            pnlValue.Controls.Add(source1);

            // Runs last, after _source1 points at the new box, because the restore step writes
            // into _source1.
            _SetTextFilter(currentFilters);
        }

        /// <summary>
        /// Restore pass for text rows. Worked example: a RequireAllValues group holding a value for
        /// this feature with type Like and list ["abc"] selects the Like item (index 1) and puts
        /// "abc" in the box. With no matching value, the row shows Equal and an empty box.
        /// </summary>
        private void _SetTextFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            // Resetting first means that a rerun through InitializeByCurrentFilters does not keep
            // a condition or text from an earlier restore when no stored value matches.
            cbCondition.SelectedIndex = 0;
            if (_source1 is TextBox)
                (_source1 as TextBox).Text = "";

            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                        {
                            // Only groups with RequireAllValues are read back, and only values
                            // that belong to this feature's Identifier. The first condition item
                            // with the same filter type wins.
                            if (value.ParentFeature.Identifier == _feature.Identifier)
                            {
                                foreach (FilterType fItem in cbCondition.Items)
                                {
                                    if (fItem.Type == value.FilterType)
                                    {
                                        cbCondition.SelectedItem = fItem;
                                        // FilerValue must be a List<object> with at least one
                                        // entry; the first entry's ToString becomes the box text,
                                        // and any further entries are ignored.
                                        if (_source1 is TextBox)
                                            (_source1 as TextBox).Text = (value.FilerValue as List<object>)[0].ToString();
                                        // This break ends only the search through condition items;
                                        // the outer loops go on, so a later value or group for the
                                        // same feature overwrites the selection and text.
                                        break;
                                    }
                                }
                            }
                        }
        }

        #endregion

        #region Money

        /// <summary>
        /// Money, nullable money and decimal rows share this setup: a Clear item first, four
        /// single-value comparisons, then the range item at index 5. Two MoneyTextBox editors sit
        /// side by side in pnlValue and are shown by the selection handler as the condition needs.
        /// </summary>
        private void SetMoney(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            cbCondition.Items.Clear();
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Clear, fTxt_Clear, FilterSubType.Clear));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Equal, fTxt_NumberEqual));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.NotEqual, fTxt_MoneyNotEqual));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Grater, fTxt_MoneyGrater));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Smaler, fTxt_MoneySmaler));
            // Items.Add returns the new item's index; it is kept so that a two-value filter can
            // select "from-to" later.
            _fromToIndex = cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_MoneyFromTo));
            _SetComboInPlace();

            MoneyTextBox source1 = new MoneyTextBox();
            MoneyTextBox source2 = new MoneyTextBox();
            source1.Width = 120;
            source1.TabIndex = 0;
            source2.Width = 120;
            source2.TabIndex = 1;
            // Box 1 spans 0 to 120 pixels and box 2 starts at 130, leaving a 10-pixel gap;
            // TabIndex 0 and 1 keep the tab order left to right.
            source1.Left = 0;
            source2.Left = 130;
            // Both boxes start hidden; the selection handler shows the ones that the chosen
            // condition needs.
            source1.Visible = false;
            source2.Visible = false;
            _source1 = source1;
            _source2 = source2;
            pnlValue.Controls.Clear();
            pnlValue.Controls.Add(source1);
            pnlValue.Controls.Add(source2);
            // Index 0 is selected only after _source1 and _source2 point at the new boxes, since
            // the money branch of the selection handler dereferences both. Selecting Clear keeps
            // both boxes hidden.
            cbCondition.SelectedIndex = 0;

            SetMoneyFilter(currentFilters);
        }

        /// <summary>
        /// Restore pass for money rows. Examples: a stored Grater value [100] selects the Grater
        /// item (index 3) and shows 100 in box 1 only; a stored BetwenTwoValues value [10, 20]
        /// selects the range item, fills both boxes and shows them. A value whose type has no item
        /// in the list leaves Clear selected.
        /// </summary>
        private void SetMoneyFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            // Setting Clear first makes a rerun start from a blank row before any stored value is
            // applied.
            cbCondition.SelectedIndex = 0;
            if (_source1 is MoneyTextBox && _source2 is MoneyTextBox)
            {
                (_source1 as MoneyTextBox).Text = "";
                (_source2 as MoneyTextBox).Text = "";
            }

            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                        {
                            if (value.ParentFeature.Identifier == _feature.Identifier)
                            {
                                foreach (FilterType fItem in cbCondition.Items)
                                {
                                    if (fItem.Type == value.FilterType)
                                    {
                                        // If the selection handler is attached, selecting the item
                                        // sets box visibility for the condition; the explicit
                                        // Visible assignments below then show the boxes that
                                        // receive values.
                                        cbCondition.SelectedItem = fItem;
                                        if (_source1 is MoneyTextBox && _source2 is MoneyTextBox)
                                        {
                                            MoneyTextBox source1 = _source1 as MoneyTextBox;
                                            MoneyTextBox source2 = _source2 as MoneyTextBox;
                                            // FilerValue is expected to be a List<object> holding
                                            // 1 or 2 entries; any other count keeps the matched
                                            // condition but leaves the boxes empty and hidden.
                                            // Values are passed through ToString and
                                            // decimal.Parse, so they must parse in the current
                                            // culture.
                                            if ((value.FilerValue as List<object>).Count == 2)
                                            {
                                                source1.Value = decimal.Parse((value.FilerValue as List<object>)[0].ToString());
                                                source2.Value = decimal.Parse((value.FilerValue as List<object>)[1].ToString());
                                                source1.Visible = source2.Visible = true;
                                                // A two-value filter forces the "from-to" item
                                                // regardless of which item matched earlier, because
                                                // _fromToIndex was recorded when the items were
                                                // added.
                                                cbCondition.SelectedIndex = _fromToIndex;
                                            }
                                            else if ((value.FilerValue as List<object>).Count == 1)
                                            {
                                                source1.Value = decimal.Parse((value.FilerValue as List<object>)[0].ToString());
                                                source1.Visible = true;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
        }
        #endregion

        #region Date

        /// <summary>
        /// Date rows offer Clear, Before (Smaler), After (Grater), Day, the from-to item at index
        /// 4, and six relative periods at indices 5 to 10. Two DateTimePickers are placed like the
        /// money boxes and found again by name in the selection handler.
        /// </summary>
        private void _SetDate(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            cbCondition.Items.Clear();
            // "Day" and the relative periods all use BetwenTwoValues, so when an existing filter
            // is restored, type matching picks the first of them, "Day", unless the value has two
            // entries.
            FilterType fTxt_Day_ = new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_Day, FilterSubType.Day);
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Clear, fTxt_Clear, FilterSubType.Clear));
            // Before and After are stored as Smaler and Grater, so a restored Smaler value brings
            // back the Before item and a Grater value brings back the After item.
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Smaler, fTxt_Before, FilterSubType.Before));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Grater, fTxt_After, FilterSubType.After));
            cbCondition.Items.Add(fTxt_Day_);
            _fromToIndex = cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_FromTo, FilterSubType.FromTo));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_Today, FilterSubType.Today));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_Yesterday, FilterSubType.Yesterday));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_ThisWeek, FilterSubType.ThisWeek));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_LastWeek, FilterSubType.LastWeek));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_ThisMonth, FilterSubType.ThisMonth));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_LastMonth, FilterSubType.LastMonth));
            _SetComboInPlace();

            DateTimePicker source1 = new DateTimePicker();
            DateTimePicker source2 = new DateTimePicker();
            // Short format shows only the date. SelectedFilter rebuilds the time of day itself, so
            // any time part in the pickers does not matter.
            source1.Format = DateTimePickerFormat.Short;
            source1.Name = "d1";
            source1.Width = 120;
            source1.TabIndex = 0;
            source2.Format = DateTimePickerFormat.Short;
            source2.Name = "d2";
            source2.Width = 120;
            source2.TabIndex = 1;
            source1.Left = 0;
            source2.Left = 130;
            source1.Visible = false;
            source2.Visible = false;
            _source1 = source1;
            _source2 = source2;
            pnlValue.Controls.Clear();
            pnlValue.Controls.Add(source1);
            pnlValue.Controls.Add(source2);
            // Index 0 is the Clear item, whose SubType makes the handler hide both pickers. The
            // pickers are already in pnlValue at this point, so the handler's name lookups
            // succeed.
            cbCondition.SelectedIndex = 0;

            _SetDateFilter(currentFilters);
        }

        /// <summary>
        /// Restore pass for date rows. It reads only the stored type and the number of dates, never
        /// a SubType, so the chosen item is rebuilt from Smaler, Grater or BetwenTwoValues.
        /// </summary>
        private void _SetDateFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            cbCondition.SelectedIndex = 0;
            if (_source1 is DateTimePicker && _source2 is DateTimePicker)
            {
                (_source1 as DateTimePicker).Value = DateTime.Today;
                (_source2 as DateTimePicker).Value = DateTime.Today;
            }

            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                        {
                            if (value.ParentFeature.Identifier == _feature.Identifier)
                            {
                                foreach (FilterType fItem in cbCondition.Items)
                                {
                                    if (fItem.Type == value.FilterType)
                                    {
                                        cbCondition.SelectedItem = fItem;
                                        if (_source1 is DateTimePicker && _source2 is DateTimePicker)
                                        {
                                            DateTimePicker source1 = _source1 as DateTimePicker;
                                            DateTimePicker source2 = _source2 as DateTimePicker;
                                            if ((value.FilerValue as List<object>).Count == 2)
                                            {
                                                // Date values are cast directly, so each entry must
                                                // be a boxed DateTime.
                                                source1.Value = ((DateTime)(value.FilerValue as List<object>)[0]);
                                                source2.Value = ((DateTime)(value.FilerValue as List<object>)[1]);
                                                source1.Visible = source2.Visible = true;
                                                // SelectedFilter writes two dates for Day, from-to
                                                // and every relative period, so all of them come
                                                // back here as the from-to item with concrete start
                                                // and end dates. A row saved as Today reopens as a
                                                // fixed range, not as Today.
                                                cbCondition.SelectedIndex = _fromToIndex;
                                            }
                                            else if ((value.FilerValue as List<object>).Count == 1)
                                            {
                                                // Single-date values, as written for Before and
                                                // After, match their Smaler or Grater item above, so
                                                // only picker 1 is shown.
                                                source1.Value = ((DateTime)(value.FilerValue as List<object>)[0]);
                                                source1.Visible = true;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
        }
        #endregion

        #region ListSingle

        /// <summary>
        /// The element list alone defines the filter here: cbCondition is emptied and hidden, and
        /// _SetComboInPlace is not called, so SelectedFilter's single-selection branch never reads
        /// a condition.
        /// </summary>
        private void _SetSingleList(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            cbCondition.Items.Clear();
            cbCondition.Visible = false;

            ListedComboBox source1 = new ListedComboBox();
            // The element list is set up from the feature's element type, and the condition combo
            // is hidden, since matching is by the selected element alone.
            source1.InitializeByType(_feature.GetElementType(), true, false);
            source1.Dock = DockStyle.Fill;
            _source1 = source1;
            pnlValue.Controls.Clear();
            pnlValue.Controls.Add(source1);

            // Called after _source1 is assigned, so the restore step finds the ListedComboBox.
            _SetSingleListFilter(currentFilters);
        }

        /// <summary>
        /// Restore pass for single-element rows. Any stored filter type for this feature is
        /// accepted. Only the first entry of FilerValue is used, and an entry that is not an
        /// IListedDetailedElement gives a null selection through the as cast.
        /// </summary>
        private void _SetSingleListFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            // Clearing the selection first means that a rerun with no matching value leaves the
            // list with nothing selected, which SelectedFilter turns into an empty group.
            if (_source1 is ListedComboBox)
                (_source1 as ListedComboBox).SelectedElement = null;

            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                        {
                            if (value.ParentFeature.Identifier == _feature.Identifier)
                            {
                                if (_source1 is ListedComboBox)
                                    (_source1 as ListedComboBox).SelectedElement = (value.FilerValue as List<object>)[0] as IListedDetailedElement;
                                // This break leaves only the inner value loop, so a later group
                                // can still replace the selection.
                                break;

                            }
                        }
        }

        #endregion

        #region DictSingle

        /// <summary>
        /// Used for dictionaries keyed by Guid or by Int32. The condition list is Clear, then Equal
        /// and, when the feature allows it, NotEqual. The value combo is filled with
        /// KeyValuePair&lt;string, string&gt; items requested with ComboBoxElementKey.ID, and
        /// isFixed is passed straight to GetElements.
        /// </summary>
        private void _SetDictionarySingle(List<IListedDetailedElementFeatureGroupValue> currentFilters, bool isFixed)
        {
            cbCondition.Items.Clear();

            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Clear, fTxt_DictNone));
            // Equal, and NotEqual when ShowDifferent is set, are offered only when the feature can
            // supply combo entries; otherwise the only choice is to clear.
            if (_feature is IComboBoxSourceFeature)
            {
                cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Equal, fTxt_DictEqual));
                if ((_feature as IComboBoxSourceFeature).ShowDifferent)
                {
                    cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.NotEqual, fTxt_DictNotEqual));
                }
            }

            cbCondition.SelectedIndex = 0;

            _SetComboInPlace();

            ComboBox source1 = new ComboBox();
            // DropDownList stops free typing, so the only values SelectedFilter can read are the
            // keys that GetElements supplied.
            source1.DropDownStyle = ComboBoxStyle.DropDownList;
            source1.Dock = DockStyle.Fill;



            // If the feature is not an IComboBoxSourceFeature, or it returns no entries, the value
            // combo stays empty and no filter can be built from it.
            Dictionary<string, string> keyValuePairs = null;
            if (_feature is IComboBoxSourceFeature)
            {
                (_feature as IComboBoxSourceFeature).GetElements(isFixed, out keyValuePairs, ComboBoxElementKey.ID);
            }

            if (keyValuePairs != null && keyValuePairs.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in keyValuePairs)
                {
                    source1.Items.Add(item);
                }
                // DisplayMember shows each pair's Value text, while SelectedFilter and the restore
                // code read the Key straight from SelectedItem, not through SelectedValue.
                source1.DisplayMember = "Value";
                source1.ValueMember = "Key";
                // The first entry is pre-selected here, but the matching *Filter method called
                // next resets SelectedItem to null.
                source1.SelectedIndex = 0;
            }

            _source1 = source1;
            pnlValue.Controls.Clear();
            pnlValue.Controls.Add(source1);


            _SetDictionarySingleFilter(currentFilters);
        }

        /// <summary>
        /// Restore pass for the two dictionary types built by _SetDictionarySingle. Worked example
        /// for Int32 keys: a stored Equal value [42], given as the int 42 or the string "42",
        /// selects the Equal item and then the combo entry whose Key is "42". If no entry has that
        /// key, the condition stays selected with no entry chosen.
        /// </summary>
        private void _SetDictionarySingleFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            cbCondition.SelectedIndex = 0;
            if (_source1 is ComboBox)
                (_source1 as ComboBox).SelectedItem = null;

            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                        {
                            if (value.ParentFeature.Identifier == _feature.Identifier)
                            {
                                foreach (FilterType fItem in cbCondition.Items)
                                {
                                    // Unlike the text, money, date and integer restore passes,
                                    // this item search has no break after a match. It relies on
                                    // each Type appearing only once in this list, which holds for
                                    // Clear, Equal and NotEqual.
                                    if (fItem.Type == value.FilterType)
                                    {
                                        cbCondition.SelectedItem = fItem;
                                        if (_source1 is ComboBox)
                                        {
                                            // Guid-keyed dictionaries are matched by comparing the
                                            // string form of the Guid with the combo item Key, so
                                            // the keys must use the same Guid text format.
                                            if (_feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeKeySingleSelection &&
                                                (value.FilerValue as List<object>)[0] is Guid)
                                            {
                                                ComboBox combo = _source1 as ComboBox;
                                                foreach (var cmb in combo.Items)
                                                {
                                                    if (cmb is KeyValuePair<string, string>)
                                                    {
                                                        KeyValuePair<string, string> comboValue = (KeyValuePair<string, string>)cmb;
                                                        // String equality here is ordinal and
                                                        // case-sensitive. Guid.ToString() gives lowercase
                                                        // hex digits in hyphenated groups, so a key written
                                                        // in uppercase would not match.
                                                        if (comboValue.Key == (value.FilerValue as List<object>)[0].ToString())
                                                        {
                                                            combo.SelectedItem = comboValue;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            else if (_feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32SingleSelection)
                                            {
                                                string valueString = string.Empty;
                                                // Values that are neither int nor string skip to the
                                                // next filter value, leaving the condition selected
                                                // but no entry chosen.
                                                if ((value.FilerValue as List<object>)[0] is int || (value.FilerValue as List<object>)[0] is string)
                                                    valueString = (value.FilerValue as List<object>)[0].ToString();
                                                else
                                                    continue;

                                                ComboBox combo = _source1 as ComboBox;
                                                foreach (var cmb in combo.Items)
                                                {
                                                    if (cmb is KeyValuePair<string, string>)
                                                    {
                                                        KeyValuePair<string, string> comboValue = (KeyValuePair<string, string>)cmb;
                                                        if (comboValue.Key == (value.FilerValue as List<object>)[0].ToString())
                                                        {
                                                            combo.SelectedItem = comboValue;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
        }

        #endregion

        #region DictionaryWithKeyAndValue

        /// <summary>
        /// "Like" types reuse the Equal/NotEqual captions but send Like/NotLike as the filter type.
        /// </summary>
        private FilterType[] _GetTitleConditionComboItems(bool like)
        {
            // Both arrays keep the same order: Clear at index 0, then the positive and negative
            // conditions at 1 and 2. Callers can therefore select index 0 for no filter without
            // knowing which set they got. A new array is built on each call.
            if (like)
                return new FilterType[]{
                            new FilterType(ListedDetailedElementFeatureFilterType.Clear, fTxt_DictNone),
                            new FilterType(ListedDetailedElementFeatureFilterType.Like, fTxt_DictEqual),
                            new FilterType(ListedDetailedElementFeatureFilterType.NotLike, fTxt_DictNotEqual)};
            else
                return new FilterType[]{
                            new FilterType(ListedDetailedElementFeatureFilterType.Clear, fTxt_DictNone),
                            new FilterType(ListedDetailedElementFeatureFilterType.Equal, fTxt_DictEqual),
                            new FilterType(ListedDetailedElementFeatureFilterType.NotEqual, fTxt_DictNotEqual)};
        }

        /// <summary>
        /// comboBoxElementKey chooses whether GetElements keys the items by ID or by Key. The
        /// stored filter is later matched against that same Key string.
        /// </summary>
        private void SetListWithDisplayKeyTitle(List<IListedDetailedElementFeatureGroupValue> currentFilters, bool isFixed, bool useLike, ComboBoxElementKey comboBoxElementKey = ComboBoxElementKey.ID)
        {
            // Serves four dictionary types routed from InitializeByFeature. Unlike
            // _SetDictionarySingle, the negative condition is always offered here, whatever the
            // feature's ShowDifferent setting.
            cbCondition.Items.Clear();
            cbCondition.Items.AddRange(_GetTitleConditionComboItems(useLike));
            cbCondition.SelectedIndex = 0;
            _SetComboInPlace();

            ComboBox source1 = new ComboBox();
            source1.DropDownStyle = ComboBoxStyle.DropDownList;
            source1.Dock = DockStyle.Fill;

            Dictionary<string, string> keyValuePairs = null;
            // Without IComboBoxSourceFeature, or with no entries returned, the combo stays empty;
            // SelectedFilter then returns a group with no values for any non-Clear condition.
            if (_feature is IComboBoxSourceFeature)
            {
                (_feature as IComboBoxSourceFeature).GetElements(isFixed, out keyValuePairs, comboBoxElementKey);
            }

            if (keyValuePairs != null && keyValuePairs.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in keyValuePairs)
                {
                    source1.Items.Add(item);
                }
                source1.DisplayMember = "Value";
                source1.ValueMember = "Key";
                // As in the dictionary setup, this pre-selection is undone by
                // SetListWithTitleFilter, which sets SelectedItem to null before scanning.
                source1.SelectedIndex = 0;
            }

            _source1 = source1;
            pnlValue.Controls.Clear();
            pnlValue.Controls.Add(source1);

            SetListWithTitleFilter(currentFilters);
        }

        /// <summary>
        /// Restore pass for the title-list types. Worked example: for a
        /// DictionaryElementWitTypeIdStringLike feature, a stored Like value ["A1"] selects item 1
        /// and then the combo entry whose Key is "A1". The feature-type test inside matches exactly
        /// the four types that reach this method.
        /// </summary>
        private void SetListWithTitleFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            cbCondition.SelectedIndex = 0;
            if (_source1 is ComboBox)
                (_source1 as ComboBox).SelectedItem = null;

            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                        {
                            if (value.ParentFeature.Identifier == _feature.Identifier)
                            {
                                foreach (FilterType fItem in cbCondition.Items)
                                {
                                    // There is no break after a match here either. The three items
                                    // always have distinct types, so at most one item matches each
                                    // value.
                                    if (fItem.Type == value.FilterType)
                                    {
                                        cbCondition.SelectedItem = fItem;
                                        if (_source1 is ComboBox)
                                        {
                                            // An empty stored key leaves the value combo without a
                                            // selection, even though a condition was matched.
                                            if ((_feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringSingleSelection ||
                                                _feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdKeyInt16SingleSelection ||
                                                _feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringLike ||
                                                _feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32Like)
                                                && !String.IsNullOrEmpty((value.FilerValue as List<object>)[0].ToString()))
                                            {
                                                ComboBox combo = _source1 as ComboBox;
                                                foreach (var cmb in combo.Items)
                                                {
                                                    if (cmb is KeyValuePair<string, string>)
                                                    {
                                                        KeyValuePair<string, string> comboValue = (KeyValuePair<string, string>)cmb;
                                                        if (comboValue.Key == (value.FilerValue as List<object>)[0].ToString())
                                                        {
                                                            combo.SelectedItem = comboValue;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
        }

        #endregion

        #region YesNo

        /// <summary>
        /// Overload without a default, used when filters are restored through
        /// InitializeByCurrentFilters.
        /// </summary>
        private void _SetYesNo(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            _SetYesNo(currentFilters, null);
        }

        /// <summary>
        /// Builds the yes/no row: Clear at index 0, Yes at 1 and No at 2, with both Yes and No of
        /// type Equal. Custom captions from an IYesNoSourceFeature replace the defaults only when
        /// Use is set and the text is not blank.
        /// </summary>
        private void _SetYesNo(List<IListedDetailedElementFeatureGroupValue> currentFilters, Boolean? defaultValue)
        {
            cbCondition.Items.Clear();
            string fTxt_Yes_ = fTxt_Yes;
            string fTxt_No_ = fTxt_No;

            if ((_feature is IYesNoSourceFeature))
            {
                IYesNoSourceFeature yesNoSourceFeature = (_feature as IYesNoSourceFeature);
                if (yesNoSourceFeature.Use)
                {
                    if (!string.IsNullOrWhiteSpace(yesNoSourceFeature.YesText))
                        fTxt_Yes_ = yesNoSourceFeature.YesText;
                    if (!string.IsNullOrWhiteSpace(yesNoSourceFeature.NoText))
                        fTxt_No_ = yesNoSourceFeature.NoText;
                }
            }

            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Clear, fTxt_None, FilterSubType._Anyting));
            // Both answers share type Equal, so restore cannot match them by Type. Instead,
            // _SetYesNoFilter picks index 1 or 2 from the stored boolean, and SelectedFilter reads
            // SubType.
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Equal, fTxt_Yes_, FilterSubType.Yes));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Equal, fTxt_No_, FilterSubType.No));

            _source1 = null;
            // For yes/no, the condition combo itself becomes the value control inside pnlValue,
            // and _source1 is set to null; any code path that dereferences _source1 must not run
            // for the Abstract type.
            pnlValue.Controls.Add(cbCondition);

            _SetYesNoFilter(currentFilters, defaultValue);
        }

        private void _SetYesNoFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            _SetYesNoFilter(currentFilters, null);
        }

        private void _SetYesNoFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters, Boolean? defaultValue)
        {
            // The loop keeps the last matching value, so a later filter for the same feature
            // overrides an earlier one. The value is cast straight to Boolean, so each single-item
            // value for this feature must hold a bool.
            cbCondition.SelectedItem = null;

            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                        {
                            // Only values with exactly one entry are read, and their filter type
                            // is ignored. Example: a stored [true] selects index 1, and [false]
                            // selects index 2.
                            if (value.ParentFeature.Identifier == _feature.Identifier && (value.FilerValue as List<object>).Count == 1)
                            {
                                if ((Boolean)(value.FilerValue as List<object>)[0] == true)
                                    cbCondition.SelectedIndex = 1;
                                else
                                    cbCondition.SelectedIndex = 2;
                            }
                        }

            // The default is applied only after the scan, so an existing filter always takes
            // precedence over defaultValue.
            if (cbCondition.SelectedItem == null && defaultValue.HasValue)
            {
                // Example: for the "Anonymized" feature with no stored Yes or No value,
                // defaultValue is false, so index 2 (No) is selected.
                cbCondition.SelectedIndex = defaultValue.Value ? 1 : 2;
            }
        }

        #endregion

        /// <summary>
        /// The feature counts as fixed if it is fixed itself, or if the first existing filter value
        /// for this feature (in a group with RequireAllValues) has a fixed parent feature; the
        /// search stops at that first match.
        /// </summary>
        private bool _GetFixed(IListedDetailedElementFeature feature, List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            // Called from InitializeByFeature after _feature has been set from the same argument,
            // so comparing with _feature.Identifier while reading feature.Fixed refers to one
            // feature. Example: feature.Fixed false and a matching stored value whose
            // ParentFeature.Fixed is true gives true.
            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                            if (value.ParentFeature.Identifier == _feature.Identifier)
                                return feature.Fixed || value.ParentFeature.Fixed;

            return feature.Fixed;
        }

        #region Integer

        /// <summary>
        /// Integer rows have no clearing item: Equal is index 0, followed by NotEqual, Grater,
        /// Smaler and the range item at index 4. The two IntegerTextBox editors are laid out like
        /// the money boxes.
        /// </summary>
        private void _SetInteger(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            cbCondition.Items.Clear();
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Equal, fTxt_NumberEqual));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.NotEqual, fTxt_NumberNotEqual));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Grater, fTxt_NumberGrater));
            cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.Smaler, fTxt_NumberSmaler));
            _fromToIndex = cbCondition.Items.Add(new FilterType(ListedDetailedElementFeatureFilterType.BetwenTwoValues, fTxt_FromTo));
            _SetComboInPlace();

            IntegerTextBox source1 = new IntegerTextBox();
            IntegerTextBox source2 = new IntegerTextBox();
            source1.Width = 120;
            source1.TabIndex = 0;
            source2.Width = 120;
            source2.TabIndex = 1;
            source1.Left = 0;
            source2.Left = 130;
            source1.Visible = false;
            source2.Visible = false;
            _source1 = source1;
            _source2 = source2;
            pnlValue.Controls.Clear();
            pnlValue.Controls.Add(source1);
            pnlValue.Controls.Add(source2);
            // Selecting Equal after the boxes are assigned makes the handler show box 1 and hide
            // box 2, so a new integer row starts with one empty visible box. Leaving it empty
            // later gives an empty group.
            cbCondition.SelectedIndex = 0;

            _SetIntegerFilter(currentFilters);
        }

        /// <summary>
        /// Restore pass for integer rows. Each entry goes through ToString and int.Parse, so it
        /// must be whole-number text within Int32 range, or Parse throws. Example: a stored Smaler
        /// value [7] selects index 3 and shows 7 in box 1; [1, 9] selects index 4 and shows both
        /// boxes.
        /// </summary>
        private void _SetIntegerFilter(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            // Equal (index 0) is the starting condition here, since the integer list has no Clear
            // item.
            cbCondition.SelectedIndex = 0;
            if (_source1 is IntegerTextBox && _source2 is IntegerTextBox)
            {
                (_source1 as IntegerTextBox).Text = "";
                (_source2 as IntegerTextBox).Text = "";
            }

            if (currentFilters != null)
                foreach (IListedDetailedElementFeatureGroupValue item in currentFilters)
                    if (item.RequireAllValues)
                        foreach (IListedDetailedElementFeatureFilterValue value in item.FilterValues)
                        {
                            if (value.ParentFeature.Identifier == _feature.Identifier)
                            {
                                foreach (FilterType fItem in cbCondition.Items)
                                {
                                    if (fItem.Type == value.FilterType)
                                    {
                                        cbCondition.SelectedItem = fItem;
                                        if (_source1 is IntegerTextBox && _source2 is IntegerTextBox)
                                        {
                                            IntegerTextBox source1 = _source1 as IntegerTextBox;
                                            IntegerTextBox source2 = _source2 as IntegerTextBox;
                                            if ((value.FilerValue as List<object>).Count == 2)
                                            {
                                                source1.Value = int.Parse((value.FilerValue as List<object>)[0].ToString());
                                                source2.Value = int.Parse((value.FilerValue as List<object>)[1].ToString());
                                                source1.Visible = source2.Visible = true;
                                                cbCondition.SelectedIndex = _fromToIndex;
                                            }
                                            else if ((value.FilerValue as List<object>).Count == 1)
                                            {
                                                source1.Value = int.Parse((value.FilerValue as List<object>)[0].ToString());
                                                source1.Visible = true;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
        }

        #endregion

        #endregion

        #region Event Metods

        /// <summary>
        /// Only date, integer and money rows switch the visibility of their value boxes here. The
        /// handler runs whenever the items change, so it reads _feature, which must already be set
        /// before items are added.
        /// </summary>
        private void cbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The date branch does not return at its end and falls through to the numeric checks,
            // which do not match a date type.
            if (_feature.FeatureType == ListedDetailedElementFeatureType.DateTime)
            {
                // The date branch uses the sender, while the numeric branches read cbCondition
                // directly; both refer to the same combo when the handler is attached to it.
                ComboBox c = sender as ComboBox;
                if (c == null)
                    return;

                FilterType filterType = c.SelectedItem as FilterType;
                if (filterType == null)
                    return;

                // The date pickers are looked up by the names "d1" and "d2" given in _SetDate;
                // renaming them would make these lookups return null.
                Control control1 = pnlValue.Controls["d1"];
                Control control2 = pnlValue.Controls["d2"];

                // The date list is switched on SubType because eight items share BetwenTwoValues.
                // For example, Day shows one picker, from-to shows both, and Today shows none.
                switch (filterType.SubType)
                {
                    case FilterSubType.FromTo:
                        control1.Visible = true;
                        control2.Visible = true;
                        break;

                    case FilterSubType.Before:
                    case FilterSubType.After:
                    case FilterSubType.Day:
                        control1.Visible = true;
                        control2.Visible = false;
                        break;

                    case FilterSubType.Clear:
                    case FilterSubType.Today:
                    case FilterSubType.Yesterday:
                    case FilterSubType.ThisWeek:
                    case FilterSubType.LastWeek:
                    case FilterSubType.ThisMonth:
                    case FilterSubType.LastMonth:
                        control1.Visible = false;
                        control2.Visible = false;
                        break;
                }
            }
            if (_feature.FeatureType == ListedDetailedElementFeatureType.Integer32 || _feature.FeatureType == ListedDetailedElementFeatureType.NullableInteger32)
            {
                FilterType filterType = cbCondition.SelectedItem as FilterType;
                if (filterType == null)
                    return;


                // The integer list has no Clear item, so no Clear case is needed here; a type not
                // listed leaves visibility as it was.
                switch (filterType.Type)
                {
                    case ListedDetailedElementFeatureFilterType.Equal:
                    case ListedDetailedElementFeatureFilterType.Grater:
                    case ListedDetailedElementFeatureFilterType.Smaler:
                    case ListedDetailedElementFeatureFilterType.NotEqual:
                        _source1.Visible = true;
                        _source2.Visible = false;
                        break;
                    case ListedDetailedElementFeatureFilterType.BetwenTwoValues:
                        _source1.Visible = true;
                        _source2.Visible = true;
                        break;

                    case ListedDetailedElementFeatureFilterType.Like:
                        break;
                    case ListedDetailedElementFeatureFilterType.NotLike:
                        break;
                    default:
                        break;
                }
            }
            else if (_feature.FeatureType == ListedDetailedElementFeatureType.Money || _feature.FeatureType == ListedDetailedElementFeatureType.NullableMoney || _feature.FeatureType == ListedDetailedElementFeatureType.Decimal)
            {
                FilterType filterType = cbCondition.SelectedItem as FilterType;
                if (filterType == null)
                    return;


                // Money lists include Clear, so this switch handles it in addition to the
                // comparisons shared with integers.
                switch (filterType.Type)
                {
                    // Clearing a money condition hides both boxes and clears their text, so a
                    // hidden value can no longer be picked up.
                    case ListedDetailedElementFeatureFilterType.Clear:
                        _source1.Visible = false;
                        _source2.Visible = false;
                        _source1.ResetText();
                        _source2.ResetText();
                        break;
                    case ListedDetailedElementFeatureFilterType.Equal:
                    case ListedDetailedElementFeatureFilterType.Grater:
                    case ListedDetailedElementFeatureFilterType.Smaler:
                    case ListedDetailedElementFeatureFilterType.NotEqual:
                        _source1.Visible = true;
                        _source2.Visible = false;
                        break;
                    case ListedDetailedElementFeatureFilterType.BetwenTwoValues:
                        _source1.Visible = true;
                        _source2.Visible = true;
                        break;

                    case ListedDetailedElementFeatureFilterType.Like:
                        break;
                    case ListedDetailedElementFeatureFilterType.NotLike:
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #region Panel Metods

        /// <summary>
        /// Inicjalizuje statyczny naglówek kontrolera
        /// </summary>
        public void InitializeHeader()
        {
            // Turns the row into a header. The title label gets a fixed caption, a condition label
            // goes into column 1, row 0 (the cell _SetComboInPlace uses for cbCondition), and a
            // value label goes into pnlValue. Any later setup would clear pnlValue and remove that
            // label.
            lblTitle.Text = "Cecha:";

            Label cond = new Label();
            cond.Text = "Warunek:";
            cond.Padding = new Padding(5);

            Label val = new Label();
            val.Text = "Wartość:";

            tlpMain.Controls.Add(cond, 1, 0);
            pnlValue.Controls.Add(val);
        }

        /// <summary>
        /// Inicjalizuje kontroler wartościami wynikającymi z cechy
        /// </summary>
        /// <param name="feature">Cecha która określa wygląd i rodzaj kontrolki</param>
        /// <param name="currentFilters">Istniejące już elelmenty </param>
        public void InitializeByFeature(IListedDetailedElementFeature feature, List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            // Stored before anything else because _GetFixed, every setup method, and the selection
            // handler (which runs when setups change the selection) all read it.
            _feature = feature;
            lblTitle.Text = _feature.FeatureName;

            // feature_Fixed is the negation of _GetFixed, so true means the row is editable; it
            // sets Enabled at the end, and callers pass !feature_Fixed back in as the "fixed" flag
            // to GetElements.
            bool feature_Fixed = !_GetFixed(feature, currentFilters);

            // Left null for every other feature, so only the yes/no setup receives a default, and
            // only through this call.
            Boolean? defaultValue = null;

            // Only a feature whose XmlElementName is exactly "Anonymized" gets a default of "No",
            // and that default applies only when no existing filter selects Yes or No.
            if (feature.XmlElementName == "Anonymized")
                defaultValue = false;

            switch (_feature.FeatureType)
            {
                case ListedDetailedElementFeatureType.Text:
                    _SetText(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.DateTime:
                    _SetDate(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.SingleSelectionElement:
                    _SetSingleList(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.Abstract:
                    _SetYesNo(currentFilters, defaultValue);
                    break;
                case ListedDetailedElementFeatureType.NullableInteger32:
                case ListedDetailedElementFeatureType.Integer32:
                    _SetInteger(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringSingleSelection:
                    // Every dictionary setup gets !feature_Fixed, which is the plain _GetFixed
                    // result. Example: a fixed stored filter makes _GetFixed true, so GetElements
                    // receives isFixed true while the row itself is disabled.
                    SetListWithDisplayKeyTitle(currentFilters, !feature_Fixed, false);
                    break;
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeKeySingleSelection:
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32SingleSelection:
                    _SetDictionarySingle(currentFilters, !feature_Fixed);
                    break;
                case ListedDetailedElementFeatureType.Money:
                case ListedDetailedElementFeatureType.NullableMoney:
                case ListedDetailedElementFeatureType.Decimal:
                    SetMoney(currentFilters);
                    break;

                /////////////////////////////////////////////////////////rozszerzenia

                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdKeyInt16SingleSelection:
                    // The Int16 and Int32Like types ask GetElements for entries keyed by
                    // ComboBoxElementKey.Key, while the other title-list types use the default ID;
                    // the two Like types get Like and NotLike conditions.
                    SetListWithDisplayKeyTitle(currentFilters, !feature_Fixed, false, ComboBoxElementKey.Key);
                    break;
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringLike:
                    SetListWithDisplayKeyTitle(currentFilters, !feature_Fixed, true);
                    break;
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32Like:
                    SetListWithDisplayKeyTitle(currentFilters, !feature_Fixed, true, ComboBoxElementKey.Key);
                    break;

                default:
                    // Unknown types show a message but still leave the control built, empty, and
                    // enabled according to the fixed state.
                    Messenger.ShowMessageNotImplemented();
                    break;
            }
            // A fixed feature is shown but disabled, so its restored filter cannot be edited.
            this.Enabled = feature_Fixed;
        }

        /// <summary>
        /// Inicjalizue istniejące kryteria wzgelem cech danego interfejsu ListedDetailedElement
        /// </summary>
        /// <param name="currentFilters">Interfejsy z cechami i filtrami</param>
        public void InitializeByCurrentFilters(List<IListedDetailedElementFeatureGroupValue> currentFilters)
        {
            // Reruns only the restore pass for the feature type, reusing the editors and condition
            // items built by the last InitializeByFeature. It does not recompute the fixed state,
            // reload dictionary entries or apply the yes/no default.
            switch (_feature.FeatureType)
            {
                case ListedDetailedElementFeatureType.Text:
                    _SetTextFilter(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.DateTime:
                    _SetDateFilter(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.SingleSelectionElement:
                    _SetSingleListFilter(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.Abstract:
                    // The default from InitializeByFeature is not passed here, so a yes/no row
                    // with no matching stored value ends with no selection.
                    _SetYesNoFilter(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.NullableInteger32:
                case ListedDetailedElementFeatureType.Integer32:
                    _SetIntegerFilter(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringSingleSelection:
                    SetListWithTitleFilter(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeKeySingleSelection:
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32SingleSelection:
                    _SetDictionarySingleFilter(currentFilters);
                    break;
                case ListedDetailedElementFeatureType.Money:
                case ListedDetailedElementFeatureType.NullableMoney:
                case ListedDetailedElementFeatureType.Decimal:
                    SetMoneyFilter(currentFilters);
                    break;

                /////////////////////////////////////////////////////////rozszerzenia

                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdKeyInt16SingleSelection:
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringLike:
                case ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32Like:
                    SetListWithTitleFilter(currentFilters);
                    break;

                default:
                    Messenger.ShowMessageNotImplemented();
                    break;
            }
        }

        #endregion

        #region

        /// <summary>
        /// Pobierz selekcje poukt SelectedFilter
        /// </summary>
        public IListedDetailedElementFeatureGroupValue SelectedFilter
        {
            get
            {
                // Selection can be null, for instance when the user has picked nothing, or for
                // single-element rows, where cbCondition is empty.
                FilterType Selection = cbCondition.SelectedItem as FilterType;
                // The group is built with true, matching the RequireAllValues groups that are read
                // back on initialization.
                IListedDetailedElementFeatureGroupValue result = new BaseListedDetailedElementFeatureFilterGroup(true);
                // For yes/no, the result is always an Equal filter with a boolean; this row cannot
                // produce NotEqual. Example: the No item (SubType No) yields Equal false.
                if (_feature.FeatureType == ListedDetailedElementFeatureType.Abstract)
                {
                    // _Anyting marks the clearing item, so choosing it, or choosing nothing, gives
                    // no filter.
                    if (Selection == null || Selection.SubType == FilterSubType._Anyting)
                        return null;
                    Boolean yes = true;
                    if (Selection.SubType == FilterSubType.No)
                        yes = false;
                    result.FilterValues.Add(new SimpleYesNoFeatureFilterValue(_feature, yes, ListedDetailedElementFeatureFilterType.Equal));
                }
                else if (_feature.FeatureType == ListedDetailedElementFeatureType.DateTime)
                {
                    if (Selection == null)
                        return null;


                    List<DateTime> values = new List<DateTime>();
                    FilterType selection = Selection;
                    // Both casts rely on _SetDate having put DateTimePickers in _source1 and
                    // _source2. The picker values are read for every date item, even for items
                    // that ignore them.
                    DateTime d1 = (_source1 as DateTimePicker).Value;
                    DateTime d2 = (_source2 as DateTimePicker).Value;

                    if (selection.SubType == FilterSubType.Clear)
                    {
                        return null;
                    }


                    // "Before" keeps midnight at the start of the chosen day, and "After" keeps
                    // the last moment of that day, so the chosen day itself falls outside both
                    // conditions.
                    if (selection.SubType == FilterSubType.Before)
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0, 0));
                    else if (selection.SubType == FilterSubType.After)
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 23, 59, 59, 997));
                    else if (selection.SubType == FilterSubType.Day)
                    {
                        // Example: for picker day D, Day gives D 00:00:00.000 and D 23:59:59.997,
                        // the latter 3 ms before the next midnight, with type BetwenTwoValues.
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0, 0));
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 23, 59, 59, 997));
                    }
                    else if (selection.SubType == FilterSubType.FromTo)
                    {
                        // The start comes from picker 1 and the end from picker 2, with no
                        // ordering check, so a second date earlier than the first gives an end
                        // before the start.
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0, 0));
                        values.Add(new DateTime(d2.Year, d2.Month, d2.Day, 23, 59, 59, 997));
                    }
                    else if (selection.SubType == FilterSubType.Today)
                    {
                        // Relative ranges are taken from EVRIVIKDateTime.Now rather than from the
                        // pickers, so whatever is shown in the pickers is ignored for these
                        // choices.
                        d1 = EVRIVIKDateTime.Now;
                        // Only the date part of EVRIVIKDateTime.Now is used, so the range covers
                        // the whole current day whatever the time.
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0, 0));
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 23, 59, 59, 997));
                    }
                    else if (selection.SubType == FilterSubType.Yesterday)
                    {
                        d1 = EVRIVIKDateTime.Now;
                        // AddDays crosses month and year boundaries, so on the first of a month
                        // the range is the last day of the previous month.
                        d1 = d1.AddDays(-1);
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0, 0));
                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 23, 59, 59, 997));
                    }
                    else if (selection.SubType == FilterSubType.ThisWeek || selection.SubType == FilterSubType.LastWeek)
                    {
                        d1 = EVRIVIKDateTime.Now;
                        // LastWeek shifts the reference date back seven days first, then applies
                        // the same Monday-to-Sunday calculation.
                        if (selection.SubType == FilterSubType.LastWeek)
                            d1 = d1.AddDays(-7);
                        // DayOfWeek runs from Sunday = 0, so subtracting 1 gives Monday = 0 ...
                        // Saturday = 5 and Sunday = -1, which is then moved to 6 so the week runs
                        // Monday to Sunday. Example: on Sunday the 14th, j = 6, so the range is
                        // Monday the 8th to Sunday the 14th.
                        int j = (int)d1.DayOfWeek - 1;
                        //sobota i niedziela są tego samego tygodnia
                        if (j == -1)
                            j = 6;

                        d1 = d1.AddDays(-j);
                        d2 = d1.AddDays(6);

                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0, 0));
                        values.Add(new DateTime(d2.Year, d2.Month, d2.Day, 23, 59, 59, 997));
                    }
                    else if (selection.SubType == FilterSubType.ThisMonth || selection.SubType == FilterSubType.LastMonth)
                    {
                        // The month range runs from the 1st at 00:00 to the last day at
                        // 23:59:59.997, found as the first of the next month minus one day.
                        // Example: for February of a leap year, 1 Feb + 1 month − 1 day gives 29
                        // Feb.
                        DateTime d = EVRIVIKDateTime.Now;
                        // AddMonths(-1) may clamp the day, for instance from the 31st to the 30th,
                        // but only the Year and Month of d are used next, so the clamp does not
                        // change the range.
                        if (selection.SubType == FilterSubType.LastMonth)
                            d = d.AddMonths(-1);
                        d1 = new DateTime(d.Year, d.Month, 1, 0, 0, 0, 0);
                        d2 = d1.AddMonths(1);
                        d2 = d2.AddDays(-1);


                        values.Add(new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0, 0));
                        values.Add(new DateTime(d2.Year, d2.Month, d2.Day, 23, 59, 59, 997));
                    }

                    // The filter type comes from the item: Smaler for Before with one date, Grater
                    // for After with one date, and BetwenTwoValues with two dates for every other
                    // item.
                    result.FilterValues.Add(new SimpleDateFeatureFilterValue(_feature, values, selection.Type));
                }
                else if (_feature.FeatureType == ListedDetailedElementFeatureType.Text)
                {

                    // Text that is blank after trimming yields no filter, but the untrimmed text
                    // is what gets stored.
                    if (Selection == null || _source1.Text.Trim().Length == 0)
                        return null;
                    // Selection.Type is whichever of the five text comparisons is chosen, and the
                    // single value is the raw box text.
                    result.FilterValues.Add(new SimpleStringFeatureFilterValue(_feature, _source1.Text, Selection.Type));
                }
                else if (_feature.FeatureType == ListedDetailedElementFeatureType.SingleSelectionElement)
                {
                    // If nothing is chosen in the element list, an empty group is returned, not
                    // null.
                    ListedComboBox lb = _source1 as ListedComboBox;
                    // No condition is read here; the filter value carries the chosen element
                    // itself.
                    if (lb != null && lb.SelectedElement != null)
                    {
                        IListedDetailedElement value = lb.SelectedElement;
                        result.FilterValues.Add(new SimpleListFeatureFilterValue(_feature, value));
                    }
                }
                else if (_feature.FeatureType == ListedDetailedElementFeatureType.Integer32 || _feature.FeatureType == ListedDetailedElementFeatureType.NullableInteger32)
                {
                    if (Selection == null)
                    {
                        return null;
                    }
                    List<object> values = new List<object>();
                    int? i1 = (_source1 as IntegerTextBox).Value;
                    int? i2 = null;
                    // Box 2 is read only for the range condition, so a value left in it under
                    // another condition is ignored. Example: Grater with box 1 = 5 yields [5] and
                    // Grater; from-to with 1 and 9 yields [1, 9] and BetwenTwoValues.
                    if (Selection.Type == ListedDetailedElementFeatureFilterType.BetwenTwoValues)
                    {
                        i2 = (_source2 as IntegerTextBox).Value;
                    }

                    // Only filled boxes contribute a value; if box 1 is empty and box 2 is filled
                    // under "from-to", the list holds a single value that is then paired with
                    // BetwenTwoValues.
                    if (i1.HasValue && i1.HasValue)
                        values.Add(i1.Value);
                    if (i2.HasValue && i2.HasValue)
                        values.Add(i2.Value);

                    // With no value entered, the result is an empty group rather than null.
                    if (values.Count > 0)
                        result.FilterValues.Add(new SimpleObjetcsFeatureFilterValue(_feature, values, Selection.Type));
                }
                else if (_feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeKeySingleSelection)
                {
                    if (Selection == null)
                        return null;

                    // Choosing the clearing item here returns an empty group, not null. The date
                    // and yes/no rows, by contrast, return null for their clearing items.
                    if (Selection.Type != ListedDetailedElementFeatureFilterType.Clear)
                    {
                        List<object> values = new List<object>();

                        ComboBox combo = _source1 as ComboBox;
                        if (combo == null)
                            return null;

                        if (combo.SelectedItem is KeyValuePair<string, string>)
                        {
                            // Keys are parsed back into Guid for this type, so every key returned
                            // by GetElements must be valid Guid text.
                            values.Add(new Guid(((KeyValuePair<string, string>)combo.SelectedItem).Key));
                        }

                        if (values.Count > 0)
                            result.FilterValues.Add(new SimpleObjetcsFeatureFilterValue(_feature, values, Selection.Type));
                    }
                }
                else if (_feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32SingleSelection)
                {
                    if (Selection == null)
                        return null;

                    if (Selection.Type != ListedDetailedElementFeatureFilterType.Clear)
                    {
                        List<object> values = new List<object>();

                        ComboBox combo = _source1 as ComboBox;
                        if (combo == null)
                            return null;

                        if (combo.SelectedItem is KeyValuePair<string, string>)
                        {
                            // Keys are parsed as int for this type; a key that is not numeric
                            // throws here.
                            values.Add(int.Parse(((KeyValuePair<string, string>)combo.SelectedItem).Key));
                        }

                        if (values.Count > 0)
                            result.FilterValues.Add(
                                new SimpleObjetcsFeatureFilterValue(_feature, values, Selection.Type));
                    }
                }
                else if (_feature.FeatureType == ListedDetailedElementFeatureType.Money || _feature.FeatureType == ListedDetailedElementFeatureType.NullableMoney || _feature.FeatureType == ListedDetailedElementFeatureType.Decimal)
                {
                    if (Selection == null)
                    {
                        return null;
                    }
                    List<object> values = new List<object>();
                    // Box 1 is read for every selection, including Clear, so the group carries
                    // type Clear whenever box 1 still holds a value. Example: Smaler with box 1 =
                    // 12.5 yields [12.5] and Smaler.
                    decimal? i1 = (_source1 as MoneyTextBox).Value;
                    decimal? i2 = null;
                    if (Selection.Type == ListedDetailedElementFeatureFilterType.BetwenTwoValues)
                    {
                        i2 = (_source2 as MoneyTextBox).Value;
                    }

                    if (i1.HasValue && i1.HasValue)
                        values.Add(i1.Value);
                    if (i2.HasValue && i2.HasValue)
                        values.Add(i2.Value);

                    if (values.Count > 0)
                        result.FilterValues.Add(new SimpleObjetcsFeatureFilterValue(_feature, values, Selection.Type));
                }

                else if (_feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringSingleSelection ||
                    _feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdKeyInt16SingleSelection ||
                    _feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdStringLike ||
                    _feature.FeatureType == ListedDetailedElementFeatureType.DictionaryElementWitTypeIdInt32Like)
                {
                    // The Clear item skips the test below and leaves the group empty, as in the
                    // other dictionary branches.
                    if (Selection == null)
                        return null;

                    //Nie używam kluszczy Filter values by mozliwe było przecesowanie jako join'a lub w koleności jako contains

                    if (Selection.Type != ListedDetailedElementFeatureFilterType.Clear)
                    {
                        // Example: with the Like item and the entry keyed "A1" chosen, the group
                        // holds one string value "A1" with type Like.
                        ComboBox combo = _source1 as ComboBox;
                        if (combo == null)
                            return null;

                        if (combo.SelectedItem is KeyValuePair<string, string>)
                        {
                            // The key stays a string for these types, whatever the key kind, and
                            // Selection.Type decides between Equal/NotEqual and Like/NotLike.
                            result.FilterValues.Add(new SimpleStringFeatureFilterValue(_feature, ((KeyValuePair<string, string>)combo.SelectedItem).Key, Selection.Type));
                        }
                    }
                }


                else
                {
                    // Feature types not handled above give no filter.
                    result = null;

                }

                // The returned group may hold no values, for example for an integer row with empty
                // boxes or a single-element row with nothing chosen. Callers get null only from
                // the branches above that return it.
                return result;
            }
        }

        #endregion
    }
}
