/*
 * Adds text-selection state, a start offset and a length, to the string lookup edit so that a list
 * of values concatenated into one string can be edited in place. Both are plain properties that
 * raise no change notification.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Messages;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithConcatenateListValueAndLookUpEdit : LabelWithValueAndLookUpEdit<string>, ILabelWithConcatenateListValueAndDropDownList
    {
        public LabelWithConcatenateListValueAndLookUpEdit(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IList<DropDownColumn> columns) : base(value, metadata, uiMetadata, parent, itemsSourceFunc, columns)
        { }

        public int SelectionStart { get; set; }

        public int SelectionLength { get; set; }  
    }
}
