/*
 * Adds a set of drop-down columns to the drop-down list view model, so a lookup can show several
 * fields for each row. Thin subclasses fix the value type to nullable int, double or decimal, or
 * to string. The subclasses pass every argument straight to the base and add no members.
 */
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithValueAndLookUpEdit<T> : LabelWithValueAndDropDownList<T>
    {
        /// <summary>
        /// The public setter lets the whole collection be replaced after construction, so the
        /// constructor's copy is only the starting set.
        /// </summary>
        public ObservableCollection<DropDownColumn> Columns { get; set; }

        public LabelWithValueAndLookUpEdit(T value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IList<DropDownColumn> columns)
            : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
            // Copies the given columns into a new collection, so later changes to the caller's
            // list do not show here. A null list throws ArgumentNullException.
            Columns = new ObservableCollection<DropDownColumn>(columns);
        }
    }

    /// <summary>
    /// Because the type is int? rather than int, Value can be null.
    /// </summary>
    public class LabelWithIntValueAndLookUpEdit : LabelWithValueAndLookUpEdit<int?>
    {
        public LabelWithIntValueAndLookUpEdit(int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IList<DropDownColumn> columns) : 
            base(value, metadata, uiMetadata, parent, itemsSourceFunc, columns)
        {
            
        }
    }

    public class LabelWithDoubleValueAndLookUpEdit : LabelWithValueAndLookUpEdit<double?>
    {
        public LabelWithDoubleValueAndLookUpEdit(double? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IList<DropDownColumn> columns) :
            base(value, metadata, uiMetadata, parent, itemsSourceFunc, columns)
        {

        }
    }

    public class LabelWithDecimalValueAndLookUpEdit : LabelWithValueAndLookUpEdit<decimal?>
    {
        public LabelWithDecimalValueAndLookUpEdit(decimal? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IList<DropDownColumn> columns) :
            base(value, metadata, uiMetadata, parent, itemsSourceFunc, columns)
        {

        }
    }

    /// <summary>
    /// Here a string is the value type, so no nullable wrapper is needed for an empty value.
    /// </summary>
    public class LabelWithStringValueAndLookUpEdit : LabelWithValueAndLookUpEdit<string>
    {
        public LabelWithStringValueAndLookUpEdit(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IList<DropDownColumn> columns) :
            base(value, metadata, uiMetadata, parent, itemsSourceFunc, columns)
        {

        }
    }
}
