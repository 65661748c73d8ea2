/*
 * Lookup-edit view model for a nullable int value shown in a tree list. ParentFieldName, set in
 * the constructor, is kept alongside the value. SelectedRowsSource exposes the current selection
 * as a list of rows.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithTreeListValueAndLookUpEdit : LabelWithValueAndLookUpEdit<int?>, ILabelWithValueAndLookupWithTree
    {
        public List<object> SelectedRowsSource
        {
            get
            {
                // Rebuilds the same list instance on every read, so it holds zero or one row: the
                // item FindItem returns for Value and ValueMember, or nothing when that result is
                // null.
                _SelectedRowsSource.Clear();
                var selectedItem = FindItem(Value, ValueMember);
                if (selectedItem != null)
                    _SelectedRowsSource.Add(selectedItem);
                return _SelectedRowsSource;
            }
        }

        public string ParentFieldName
        {
            get;            
            // Only code in this assembly can change it after construction.
            internal set;
        }

        private readonly List<object> _SelectedRowsSource = new List<object>();

        public LabelWithTreeListValueAndLookUpEdit(int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IList<DropDownColumn> columns, string parentFieldName) :
                                                   base(value, metadata, uiMetadata, parent, itemsSourceFunc, columns)
        {
            ParentFieldName = parentFieldName;
        }
    }
}
