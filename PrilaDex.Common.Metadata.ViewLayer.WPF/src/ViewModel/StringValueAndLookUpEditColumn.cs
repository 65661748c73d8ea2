/*
 * Fixes the value type of the generic value-and-lookup edit column to string; all behaviour comes
 * from the base class.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class StringValueAndLookUpEditColumn : ValueAndLookUpEditColumn<string>
    {
        #region Constructor

        /// <summary>
        /// Forwards every argument unchanged to the base constructor.
        /// </summary>
        public StringValueAndLookUpEditColumn(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IList<DropDownColumn> columns)
            : base(value, metadata, uiMetadata, parent, itemsSourceFunc, columns)
        {
        }

        #endregion
    }
}
