/*
 * Keeps a snapshot of a row's column values together with a time stamp and the full name of the
 * type that made the change, and later checks that snapshot against a live DataRow. The default
 * constructor stamps the current time and takes the modifier from its caller's stack frame.
 * CompareTo returns 0 when every stored column that the row's table also has holds an equal value,
 * and -1 at the first difference. Byte arrays go through CompareByteTables because array Equals
 * compares references, not contents.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    ///     Komparator shadowRowow
    /// </summary>
    [Serializable]
    public sealed class CRowShadowData : IRowShadowData
    {
        /// <summary>
        ///		Konstruktor domyślny
        /// </summary>
        public CRowShadowData()
            : this(EVRIVIKDateTime.Now, string.Empty)
        {
            // StackTrace(1) skips the constructor's own frame, so frame 0 is the code that created
            // the snapshot. This overwrites the empty string set by the chained constructor.
            modifiedBy = ExtractClientId(
                new StackTrace(1).GetFrame(0));
        }

        /// <summary>
        ///		Konstruktor
        /// </summary>
        internal CRowShadowData(DateTime timeStamp, string modifiedBy)
        {
            rowValues = new Dictionary<string, object>();
            this.timeStamp = timeStamp;
            this.modifiedBy = modifiedBy;
        }

        /// <summary>
        ///     Wynajdowanie identyfiaktora DLLki która zmienia rewcord
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        internal static string ExtractClientId(StackFrame frame)
        {
            MethodBase mb = frame.GetMethod();

            // A frame with no method, or a method with no declaring type, yields "<unknown>"
            // rather than null.
            if (mb != null)
            {
                Type t = mb.DeclaringType;
                if (t != null)
                    return t.FullName;
                else
                    return "<unknown>";
            }
            else
            {
                return "<unknown>";
            }
        }

        /// <summary>
        ///     Sprawdza wartości w shadowrowie
        /// </summary>
        public Dictionary<string, Object> RowValues
        {
            get { return rowValues; }
        }
        private Dictionary<string, object> rowValues;

        /// <summary>
        ///     Znacznik czasu zapisu wartości
        /// </summary>
        public DateTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
        private DateTime timeStamp;

        /// <summary>
        ///     Nazwa typu, który zmienił wiersz
        /// </summary>
        public string ModifiedBy
        {
            get { return modifiedBy; }
        }
        private string modifiedBy;


        /// <summary>
        ///     Porównuje zapamiętane wartości z wierszem
        /// </summary>
        [ComVisible(false)]
        public int CompareTo(DataRow other)
        {
            // A null row is treated as matching and falls through to return 0.
            if (other != null)
            {
                DataTable otherTable = other.Table;
                if (otherTable != null)
                {
                    foreach (string key in rowValues.Keys)
                    {
                        // Stored keys the table has no column for are skipped, so they never cause
                        // a mismatch.
                        if (otherTable.Columns[key] != null)
                        {
                            Type tColumnValue = rowValues[key].GetType();
                            if (tColumnValue == typeof(byte[]))
                            {
                                if (CompareByteTables(rowValues[key] as byte[], other[key] as byte[]))
                                {
                                    continue;
                                }
                                else
                                {
                                    return -1;
                                }
                            }
                            else
                            {
                                // Boxed Equals also compares types, so a stored int 5 against a
                                // long 5 in the row counts as a difference.
                                if (!rowValues[key].Equals(other[key]))
                                    return -1;
                            }
                        }
                    }
                }
                else
                {
                    // A row detached from any table cannot be checked column by column, so it
                    // counts as different.
                    return -1;
                }
            }
            return 0;
        }

        private bool CompareByteTables(byte[] a1, byte[] a2)
        {
            try
            {
                if (a1 != null && a2 != null)
                {
                    // Arrays of different lengths differ without any element being read.
                    if (a1.Length == a2.Length)
                    {
                        Int32 start1 = a1.GetLowerBound(0);
                        Int32 stop1 = a1.GetUpperBound(0);
                        // indexOffset aligns the two arrays when their lower bounds differ. For
                        // ordinary zero-based arrays it is 0. With length 3, i runs 0..2 and
                        // compares a1[i] with a2[i].
                        Int32 indexOffset = a2.GetLowerBound(0) - start1;
                        for (Int32 i = start1; i <= stop1; ++i)
                        {
                            if (a1[i] != a2[i + indexOffset])
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (a1 == null && a2 == null)
                {
                    // Two null arrays count as equal, while exactly one null counts as a
                    // difference.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any exception while comparing is reported as a mismatch instead of propagating.
                return false;
            }
        }
    }
}
