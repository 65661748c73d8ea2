/*
 * Supplies the detail view for one operation-log row. OnReadData empties the given
 * OperationLogBindingList and, when readParams holds a TraceLogRecord under CurrentRowData, adds a
 * decrypted record built from it. The new, write, validate and cancel overrides do no work beyond
 * creating the result they return.
 */
using System;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    /// Klasa obsługująca dostęp do danych dla szczegółów operacji.
    /// </summary>
    public class OperationLogDetailSupplier : DaltedorDataSupplier
    {		
		#region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>		
		public OperationLogDetailSupplier(){
		}

		#endregion
		#region Methods

		protected override IResult OnNewData(ref object data, NewDataParameters readParams)
        {
            return EVRIVIKParamsValidator.Validate("OperationLogDetailSupplier.OnWriteData");
		}

        /// <summary>
        /// Odczytuje szczegóły wybranej operacji.
        /// Wymagane parametry:
        /// data -> OperationLogBindingList.
        /// readParams["CurrentRowData"] -> wybrany rekord
        /// </summary>
        /// <param name="data"></param>
        /// <param name="readParams"></param>
        /// <returns></returns>
        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            // Validation failures are reported through res, but execution goes on into the try
            // block either way; any exception that follows is also added to res.
            CResult res = EVRIVIKParamsValidator.Validate("OperationLogDetailSupplier.OnReadData", 
                new CParamValidator("data", data, data is OperationLogBindingList),
                new CParamValidator("readParams", readParams, readParams != null));
            try
            {
                OperationLogBindingList permissions = (data as OperationLogBindingList);
                // The list is cleared first, so a missing or non-record CurrentRowData leaves the
                // detail view empty instead of still showing the previous row.
                permissions.Clear();

                if (readParams.ContainsKey("CurrentRowData"))
                {
                    TraceLogRecord record = readParams["CurrentRowData"] as TraceLogRecord;

                    if (permissions != null && record != null)
                    {
                        // DecryptMessage is called on a new TraceLogRecord constructed from the
                        // selected one, not on the selected record object itself.
                        TraceLogRecord newRecord = new  TraceLogRecord(record);
                        newRecord.DecryptMessage();
                        permissions.Add(newRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Like OnNewData, these overrides do nothing but return the result they create.
        /// </summary>
        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            return EVRIVIKParamsValidator.Validate("OperationLogDetailSupplier.OnWriteData");
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            return EVRIVIKParamsValidator.Validate("OperationLogDetailSupplier.OnWriteData");
		}

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            return EVRIVIKParamsValidator.Validate("OperationLogDetailSupplier.OnWriteData");
        }

        #endregion

	}
}
