using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// A change of data of one data name: the records (ids) and how they changed, with the related
    /// data (e.g. the dictionary of changed elements) where known.
    /// </summary>
    public class DataNotificationEventArgs : EventArgs
    {
        public string DataName { get; set; }

        public string TableName { get; set; }

        public IList<Identifier> IdsList { get; set; }

        public DataChangeType ChangeType { get; set; }

        public bool IsLocalChange { get; set; }

        public string RelatedDataName { get; set; }

        public object RelatedData { get; set; }
    }
}
