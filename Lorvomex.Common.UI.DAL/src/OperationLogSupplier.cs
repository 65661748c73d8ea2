/*
 * Reads the operation log into an OperationLogBindingList and decrypts the messages in the
 * background. OnReadData lets a subclass adjust FilterItems through SetupInitFilter and widens
 * date filters to whole days. It also maps event-type descriptions to values, builds conditions
 * with DALMaker, fetches records through FTraceReader and shows them at once. A task then calls
 * DecryptMessage and the PrepareData hook on each of those same record objects, so the displayed
 * messages change after OnReadData has returned. A new read cancels a decrypt task that is still
 * running before it starts its own.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data.Common;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    /// Klasa obsługująca dostęp do danych dla listy operacji i specjalnego filtra.
    /// </summary>
    public class OperationLogSupplier : DaltedorDataSupplier
    {
        #region Private variables

        /// <summary>
        /// Task and token source of the latest background decrypt, kept so the next OnReadData can
        /// cancel it.
        /// </summary>
        System.Threading.Tasks.Task decryptTask;
        System.Threading.CancellationTokenSource decryptTokenSource;
        System.Threading.CancellationToken decryptCancellationToken;

        /// <summary>
        /// Records of the latest read. The same objects sit in the binding list and are decrypted
        /// in place by the task.
        /// </summary>
        List<TraceLogRecord> logList;

        #endregion //Private variables		
		#region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>		
		public OperationLogSupplier(){
            // The filter set is built once from TraceLogRecord. OnReadData rewrites the values of
            // these items on every read.
            FilterItems = FilterItems.GetFilterItems<TraceLogRecord>();
		}

		#endregion
		#region Methods

		protected override IResult OnNewData(ref object data, NewDataParameters readParams)
		{
			return EVRIVIKParamsValidator.Validate("OperationLogSupplier.OnNewData",
				new CParamValidator("data", data, data is OperationLogBindingList));
		}

        /// <summary>
        /// Per-record hook that runs on the decrypt task after DecryptMessage. The base does
        /// nothing; overrides may change the record, such as its Message.
        /// </summary>
        protected virtual IResult PrepareData(TraceLogRecord data)
        {
            return EVRIVIKParamsValidator.Validate("OperationLogSupplier.PrepareData");
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            #region
            CResult res = EVRIVIKParamsValidator.Validate("OperationLogSupplier.OnReadData",
                new CParamValidator("data", data, data is OperationLogBindingList));
            if (!res.Success)
            {
                return res;
            }

            try
            {
                List<ICondition> conds = new List<ICondition>();

                ICollection<IResultColumn> columns = new List<IResultColumn>();

                DSTraceLog.TraceLogDataTable tlDataTable = new DSTraceLog.TraceLogDataTable();
                columns.Add(new CResultColumn(tlDataTable.DateTimeStampColumn));
                columns.Add(new CResultColumn(tlDataTable.MessageColumn));
                columns.Add(new CResultColumn(tlDataTable.EventTypeColumn));
                columns.Add(new CResultColumn(tlDataTable.EventIdColumn));
                columns.Add(new CResultColumn(tlDataTable.MachineNameColumn));
                columns.Add(new CResultColumn(tlDataTable.UserNameColumn));
                columns.Add(new CResultColumn(tlDataTable.EventSourceColumn));

                // Conditions are built from clonedFilters. It holds the same FilterItem objects as
                // FilterItems plus any extra end-of-range items, so the value changes below also
                // persist in FilterItems.
                FilterItems clonedFilters = new FilterItems();
                
                // ustawia specjalne filtry
                SetupInitFilter();

                foreach (FilterItem filter in FilterItems)
                {
                    clonedFilters.Add(filter);
                    // dodaje do filtra klauzulę tak aby wyświetlić wszystkie wpisy dla danego dnia
                    if (filter.Value != null)
                    {
                        if (filter.Type == typeof(DateTime))
                        {
                            if ((filter.Operator == SSOperationType.Less) ||
                                    (filter.Operator == SSOperationType.LessOrEqual))
                            {
                                // The upper bound moves to the last second of its day: any time on
                                // day D becomes D 23:59:59, so entries from all of D match.
                                // Applied again on the next read, it gives the same value.
                                filter.Value = ((DateTime)filter.Value).Date.AddDays(1).AddSeconds(-1);
                            }
                            else
                            {
                                // Every other operator gets midnight of the chosen day; for
                                // example, D 14:30 becomes D 00:00:00.
                                filter.Value = ((DateTime)filter.Value).Date;
                            }
                        }
                        else if (filter.ColumnName == tlDataTable.EventTypeColumn.ColumnName)
                        {
                            // Jeżeli filtrujemy po EventType to tłumaczymy wpisany opis na int, jeżeli opis nie istnieje w EVRIVIKTraceEventType
                            // to zostawiamy jak JEST, żeby utrzymać wsteczną zgodność.
                            object eventType = TraceLogRecord.GetEventTypeByDescription(filter.Value.ToString());
                            if (eventType != null)
                            {
                                filter.Value = eventType;
                            }
                        }
                    }

                    // dla przedziału dat dodaje warunek obejmujący cały ostatni dzień
                    if ((filter.Type == typeof(DateTime)) && (filter.Value2 != null))
                    {
                        // For BetweenInclusive an extra Less item on Value2 is added at the end of
                        // that day; for example, Value2 of D 09:00 gives Less than D 23:59:59. The
                        // original item keeps its own Value2 unchanged.
                        if (filter.Operator == SSOperationType.BetweenInclusive)
                        {
                            FilterItem fi = new FilterItem(filter.Name, filter.Value2, SSOperationType.Less, filter.ColumnName);
                            fi.Value = ((DateTime)fi.Value).Date.AddDays(1).AddSeconds(-1);
                            clonedFilters.Add(fi);
                        }
                    }
                }
                

                // conds starts empty and is filled here. It is the only filter input passed to
                // GetTraceRecords below.
                DALMaker.AppendFilterItems(clonedFilters, columns, conds);

                // A decrypt task still running from the previous read is cancelled. It checks its
                // token once per record, so it may finish the record in progress.
                if (decryptTokenSource != null && decryptTask != null && !decryptTask.IsCompleted)
                {
                    decryptTokenSource.Cancel();
                }

                logList = new List<TraceLogRecord>();
                OperationLogBindingList ds = data as OperationLogBindingList;
                ds.Clear();

                // odczytuje rekordy, odszyfrowanie komunikatów odbywa się w tle
                res.Add(FTraceReader.GetTraceRecords<TraceLogRecord>(conds.ToArray(), delegate(DSTraceLog.TraceLogRow dr, out TraceLogRecord tic)
                {
                    tic = new TraceLogRecord(dr);
                }, out logList));

                // Records appear immediately with their messages as read; decryption follows on
                // the task.
                ds.AddRange(logList);

                decryptTokenSource = new System.Threading.CancellationTokenSource();
                decryptCancellationToken = decryptTokenSource.Token;
                // The token is copied into a local so the task checks the token of its own run,
                // not the field that the next read replaces.
                System.Threading.CancellationToken cancellationToken = decryptCancellationToken;

                // Passing the token to StartNew also keeps the task from running at all if it is
                // cancelled before it starts.
                decryptTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    CResult result = CResult.New("ReadData");
                    foreach (TraceLogRecord record in logList)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        record.DecryptMessage();
                        // This runs on a pool thread, so PrepareData overrides change records off
                        // the UI thread while the grid may be displaying them.
                        result.Add(PrepareData(record));
                    }


                }, decryptTokenSource.Token);



            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
            #endregion //ReadData
        }

        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            return EVRIVIKParamsValidator.Validate("OperationLogSupplier.OnWriteData");

        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            return EVRIVIKParamsValidator.Validate("OperationLogSupplier.OnValidateData");

        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            return EVRIVIKParamsValidator.Validate("OperationLogSupplier.OnCancelData");

        }




        #endregion //Methods

        #region Public methods

        /// <summary>
        /// Ustawia specjalne filtry; nadpisywana w klasach pochodnych.
        /// </summary>
        public virtual void SetupInitFilter() { }

        #endregion //Public methods



    }
}
