/*
 * View model for a checked combo box that keeps its selected values as one serialized string in
 * Value. SelectedValues converts between that string and a list. It tells the helper to treat the
 * entries as integers when the items source's property named by ValueMember has an integer type.
 * SetValue routes list input through SelectedValues. The separator and custom-item settings use a
 * local value when one is set and otherwise fall back to the UI metadata.
 */
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithStringValueAndCheckedComboBoxEdit: LabelWithValueAndDropDownList<string>, IValueMemberTypeProvider
    {
        public LabelWithStringValueAndCheckedComboBoxEdit(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc) : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {

        }

        /// <summary>
        /// Gives the element property type that ValueMember names, read from the items source.
        /// </summary>
        public Type ValueMemberType { get { return (ItemsSource as System.Collections.IEnumerable).GetElementPropertyType(ValueMember); } }

        public List<object> SelectedValues { get => ListSerializationHelper.ToList(Value, ValueMemberType.IsInteger()); set => Value = ListSerializationHelper.ToString(value); }

        public override void SetValue(object value, bool validate = true)
        {
            // A list is serialized into Value through SelectedValues, and the validate flag is not
            // passed on in this branch.
            if (value is List<object> objects)
            {
                SelectedValues = objects;
            }
            else
            {
                base.SetValue(value, validate);
            }
        }

        public string SeparatorString
        {
            get
            {
                // An empty local separator counts as unset, so assigning an empty string makes the
                // property fall back to the metadata value.
                if (string.IsNullOrEmpty(_separatorString))
                    return UIMetadata?.SeparatorString;
                return _separatorString;
            }
            set
            {
                // Raises PropertyChanged only when the stored value actually changes.
                if (_separatorString != value)
                {
                    _separatorString = value;
                    FirePropertyChanged(nameof(SeparatorString));
                }
            }
        }

        public bool? ShowCustomItems
        {
            get
            {
                // A local true or false wins over the metadata, and only null defers to it.
                if(_showCustomItems.HasValue)
                    return _showCustomItems.Value;
                return UIMetadata?.ShowCustomItems;
            }
            set
            {
                if (_showCustomItems != value)
                {
                    _showCustomItems = value;
                    FirePropertyChanged(nameof(ShowCustomItems));
                }
            }
        }

        public override void CommitSelectedItem()
        {
            // no need to implement it, because CheckedComboBoxEdit has different set of logical steps
        }

        /// <summary>
        /// Null in either field means the UI metadata setting is used.
        /// </summary>
        private string _separatorString = null;
        private bool? _showCustomItems = null;
    }
}
