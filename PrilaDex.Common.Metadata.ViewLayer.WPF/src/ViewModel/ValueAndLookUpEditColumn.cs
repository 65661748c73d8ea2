/*
 * Drop-down grid column that also carries the column definitions for a lookup popup grid, on top
 * of the value caching of its base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Editors;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class ValueAndLookUpEditColumn<T> : ValueAndDropDownListColumn<T>
    {
        public ObservableCollection<DropDownColumn> Columns { get; set; }
        public ValueAndLookUpEditColumn(T value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, 
            IList<DropDownColumn> columns) : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
            // Copies the given list into a new observable collection; a null list throws
            // ArgumentNullException.
            Columns = new ObservableCollection<DropDownColumn>(columns);
        }
    }
}
