/*
 * Narrows the operation-log read to Error entries with one fixed EventId and trims their messages.
 * OperationLogSupplier.OnReadData calls SetupInitFilter before it turns FilterItems into query
 * conditions. It calls PrepareData for each record on its background task, right after
 * DecryptMessage, so the trimming runs on messages that are already decrypted.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.UI.DAL
{
    public class LogonFailedSupplier : OperationLogSupplier
    {
        public override void SetupInitFilter()
        {
            // dodajemy filtr po rodzaju logu
            foreach (FilterItem filter in FilterItems)
            {
                // Only filter items that already exist in FilterItems are changed. If no item has
                // this column name, no condition on it is added.
                if (filter.ColumnName == "EventType")
                {
                    filter.Operator = SSOperationType.Equal;
                    filter.Value = EVRIVIKTraceEventType.Error;
                }
                else if (filter.ColumnName == "EventId")
                {
                    filter.Operator = SSOperationType.Equal;
                    filter.Value = "Users.UsersNotLoggedIn";
                }
            }
        }
        protected override IResult PrepareData(TraceLogRecord data)
        {
            CResult res = EVRIVIKParamsValidator.Validate("OperationLogSupplier.PrepareData");
            try
            {
                // Contains is used, not StartsWith, yet the first 27 characters and the final
                // character are cut whatever comes before the text. An exception from Remove or
                // Substring is added to res rather than thrown.
                if (data.Message.Contains("Error catched by CResult: ")) // tak wyglada poczatek
                {
                    // ucinam na poczatku
                    data.Message = data.Message.Remove(0, 27);
                    // usuwam na koncu
                    data.Message = data.Message.Substring(0, data.Message.Length - 1);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

    }
}
