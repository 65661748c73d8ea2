/*
 * Turns the transaction exceptions held in a CResult into user-facing messages. AnalyzeResult
 * collects each TransactionException from the result and passes it to
 * GenerateTransactionExceptionUInfo. That method picks a message, adds it to the result as info,
 * and adds a DALDTCException that wraps the original exception. GenerateExceptionUInfo does the
 * same for one exception, but only when it is a TransactionException.
 */
using System;
using System.Transactions;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public static class DALExceptionUtility
    {
        internal static void AnalyzeDALDTCException(ref CResult r)
        {
        }

        internal static void AnalyzeResult(ref CResult r)
        {
            AnalyzeTransactionException(ref r);
        }

        internal static void AnalyzeTransactionException(ref CResult r)
        {
            TransactionException[] errors = r.GetErrors<TransactionException>(true);
            // A null array means there is nothing to report, so the result is left as it is.
            if (errors != null)
            {
                foreach (TransactionException ex in errors)
                {
                    GenerateTransactionExceptionUInfo(ref r, ex);
                }
            }
        }

        internal static void GenerateTransactionExceptionUInfo(ref CResult r, TransactionException ex)
        {
            string message = string.Empty;
            // The type check is exact, so a subclass of either exception falls through to the
            // generic formatted message.
            if (ex.GetType() == typeof(TransactionPromotionException))
            {
                message = "Utworzenie transakcji rozproszonej nie udało się";
            }
            else if (ex.GetType() == typeof(TransactionAbortedException))
            {
                message = "Transakcja rozproszona została porzucona (anulowana)";
            }
            else
            {
                // Any other TransactionException becomes the resource prefix followed by its own
                // message in quotes, such as "prefix: 'timeout'".
                message = string.Format("{0}: '{1}'", Defs.Resources.DTCError, ex.Message);
            }
            if (message != string.Empty)
            {
                message = message.TrimEnd('.');
                // The same text is recorded twice: once as plain info, and once inside a
                // DALDTCException that keeps the original exception.
                r.AddInfo(message);
                r.Add(new DALDTCException(ex, message));
            }
        }

        internal static void GenerateExceptionUInfo(ref CResult r, Exception ex)
        {
            // Any other exception adds nothing to the result.
            if (ex is TransactionException)
            {
                TransactionException ex2 = (TransactionException)ex;
                GenerateTransactionExceptionUInfo(ref r, ex2);
            }
        }
    }
}
