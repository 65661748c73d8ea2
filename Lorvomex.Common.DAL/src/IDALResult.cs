/*
 * Holds the outcome of running an IDALRequest on top of IResult, offering data as a DataSet, a
 * single DataTable or a DALDataReader, plus asynchronous handles.
 */
namespace Lorvomex.Common.DAL {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    using Lorvomex.Common.Defs;

    /// <summary>
    /// Structure that returns resurt from execurint IDALRequest
    /// </summary>
    public interface IDALResult : IResult {

        #region Public Properties

        /// <summary>
        /// Settable, so the originating request can be attached to the result.
        /// </summary>
        IDALRequest RequestData {
            get;
            set;
        }

        DataSet ResultDataSet {
            get;
        }

        DataTable ResultDataTable {
            get;
        }

        DALDataReader DataReader {
            get;
        }

        IList<IAsyncResult> AsyncResult
        {get;}

        #endregion
    }
}
