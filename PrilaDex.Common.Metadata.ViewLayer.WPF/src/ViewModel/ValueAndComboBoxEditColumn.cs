/*
 * Fixes the generic drop-down grid column to concrete value types: nullable int, double and
 * decimal, and string. The checked variant supports multiple selection while keeping a single
 * string Value. SelectedValues parses that string into a list and serializes a list back into it
 * through ListSerializationHelper, and SetValue routes incoming lists there. The variant's
 * separator and custom-item settings fall back to the UI metadata when no own value is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class IntValueAndComboBoxEditColumn : ValueAndDropDownListColumn<int?>
    {
        public IntValueAndComboBoxEditColumn(int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc) : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }
    }

    public class DoubleValueAndComboBoxEditColumn : ValueAndDropDownListColumn<double?>
    {
        public DoubleValueAndComboBoxEditColumn(double? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc) : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }
    }

    public class DecimalValueAndComboBoxEditColumn : ValueAndDropDownListColumn<decimal?>
    {
        public DecimalValueAndComboBoxEditColumn(decimal? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc) : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }
    }

    public class StringValueAndComboBoxEditColumn : ValueAndDropDownListColumn<string>
    {
        public StringValueAndComboBoxEditColumn(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc) : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }
    }

    public class StringValueAndCheckedComboBoxEditColumn : ValueAndDropDownListColumn<string>, IValueMemberTypeProvider
    {
        private string _separatorString;
        private bool? _showCustomItems;
        public StringValueAndCheckedComboBoxEditColumn(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc) : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {

        }

        /// <summary>
        /// Type of the ValueMember property on the items in ItemsSource; it decides whether the
        /// stored values are parsed as integers.
        /// </summary>
        public Type ValueMemberType => (ItemsSource as IEnumerable).GetElementPropertyType(ValueMember);

        /// <summary>
        /// Lista tablic zaznaczonych wartości (ValueMember).
        /// </summary>
        public List<object> SelectedValues
        {
            // Rebuilt from Value on every read, so changing the returned list leaves Value
            // unchanged. Assign a new list instead.
            get => ListSerializationHelper.ToList(Value, ValueMemberType.IsInteger());
            set
            {
                Value = ListSerializationHelper.ToString(value);
            }
        }

        /// <inheritdoc />
        public override void SetValue(object value, bool validate = true)
        {
            // A List<object> goes through SelectedValues, because base conversion would only turn
            // it into its ToString text. On this path the validate flag is ignored; other input
            // gets the normal conversion and validation.
            if (value is List<object> values)
            {
                SelectedValues = values;
            }
            else
            {
                base.SetValue(value, validate);
            }
        }


        /// <inheritdoc/>
        public string SeparatorString
        {
            // A null or empty own separator defers to UIMetadata, so assigning "" restores the
            // metadata value. The result is null if neither is set.
            get => string.IsNullOrEmpty(_separatorString) ? (UIMetadata)?.SeparatorString : _separatorString;
            set
            {
                if (_separatorString != value)
                {
                    _separatorString = value;
                    FirePropertyChanged(nameof(SeparatorString));
                }
            }
        }

        /// <inheritdoc />
        public bool? ShowCustomItems
        {
            // Uses the own value when set, otherwise the metadata setting; null if UIMetadata is
            // null.
            get => _showCustomItems.HasValue ? _showCustomItems.Value : ((UIMetadata)?.ShowCustomItems);
            set
            {
                if (_showCustomItems != value)
                {
                    _showCustomItems = value;
                    FirePropertyChanged(nameof(ShowCustomItems));
                }
            }
        }

        /// <inheritdoc/>
        public override void CommitSelectedItem() { }
    }
}
