/*
 * Batches DataTables for a later write. Each table is wrapped in a package, and packages pass
 * through a locked FIFO queue that keeps a running weight and a fill factor against a fixed
 * maximum. An activity object copies the writer's command, state, active flag and the queue's fill
 * factor from the shared session data at one moment. Enqueue adds a package's weight and Dequeue
 * subtracts it, so the weight tracks only what is still queued.
 */
using System.Data;
using System.Collections.Generic;
using System;
using System.Threading;
using System.Collections;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public static partial class FDataHistory
    {
        /// <summary>
        /// A DataTable waiting to be written, with a flag telling whether it may be saved yet.
        /// </summary>
        internal class DefferedWritePackage
        {
            #region Private

            bool flak;
            int weight;
            DataTable data;

            #endregion

            #region Constructors

            internal DefferedWritePackage(DataTable data) : this(data, false) { }
            internal DefferedWritePackage(DataTable data, bool ready2Save)
            {
                this.flak = ready2Save;
                this.data = data;
                // Weight starts at 1 and has no setter, so every package counts as one unit toward
                // the queue's maximum.
                this.weight = 1;
            }

            #endregion

            #region Properties

            public bool Ready2Save
            {
                get { return flak; }
                set { flak = value; }
            }

            public int Weight
            {
                get { return weight; }
            }

            public DataTable Data
            {
                get { return data; }
            }

            #endregion

            #region Overridens

            public override string ToString()
            {
                if (data != null)
                {
                    // When a table is present the text shows its name, row count and weight;
                    // otherwise the default type name is returned.
                    return EVRIVIKUtility.FormatString("Data: {0}, RowsCount: {1}; Package Weight: {2}", data.TableName, data.Rows.Count, weight);
                }
                return base.ToString();
            }

            #endregion
        }

        /// <summary>
        /// Enqueue and Dequeue are declared with new, so the lock and weight bookkeeping run only
        /// when called through a DefferedWriteQueue reference; a call through the base Queue type
        /// bypasses both.
        /// </summary>
        private class DefferedWriteQueue : Queue<DefferedWritePackage>
        {
            private int maximumWeight;
            private int currentWeight;
            private double fillFactor;

            #region Constructors

            public DefferedWriteQueue(int maximumWeight) { this.maximumWeight = maximumWeight; }

            #endregion

            #region Helpers

            private void CalcCurrentFillFactor()
            {
                // The cast to double keeps the ratio fractional: with a maximum of 160000 and
                // 40000 one-unit packages queued this gives 0.25. A maximum of 0 yields Infinity
                // or NaN instead of an exception.
                this.fillFactor = currentWeight / (double)maximumWeight;
            }
            #endregion

            #region Overriden

            public new void Enqueue(DefferedWritePackage package)
            {
                bool needRetry = true;
                // Enqueue and Dequeue lock the same SyncRoot, so a queue change and its weight
                // update happen together.
                lock (((ICollection)this).SyncRoot)
                {
                    // A null package is ignored and adds no weight.
                    if (package == null) return;
                    // A failed base enqueue is retried every 50 ms while the lock is still held,
                    // so other producers and consumers wait until it succeeds.
                    while (needRetry)
                    {
                        try
                        {
                            base.Enqueue(package);
                            needRetry = false;
                        }
                        catch { Thread.Sleep(50); }
                    }

                    this.Weight += package.Weight;
                }
            }

            public new DefferedWritePackage Dequeue()
            {
                bool needRetry = true;
                DefferedWritePackage dwPackage = null;

                lock (((ICollection)this).SyncRoot)
                {
                    // An empty queue returns null instead of throwing as the base Dequeue would.
                    if (this.Count == 0) return null;
                    while (needRetry)
                    {
                        try
                        {
                            dwPackage = base.Dequeue();
                            if (dwPackage == null) return null;
                            this.Weight -= dwPackage.Weight;
                            needRetry = false;
                        }
                        catch { Thread.Sleep(50); }
                    }
                }
                return dwPackage;
            }

            #endregion

            #region Properties

            public int Weight
            {
                get { return currentWeight; }
                // Every weight change goes through here so the cached fill factor stays in step
                // with it.
                private set { currentWeight = value; this.CalcCurrentFillFactor(); }
            }

            public int MaxWeight
            {
                get { return maximumWeight; }
            }

            /// <summary>
            /// Returns the value cached at the last weight change; it is not recomputed on read.
            /// </summary>
            public double FillFactor
            {
                get { return fillFactor; }
            }

            #endregion
        }

        #region Public

        /// <summary>
        /// Values are copied once in the constructor, so an instance does not follow later changes
        /// to the writer or the queue.
        /// </summary>
        public class DefferedHistoryWriteActivity
        {
            #region Private
            private DefferedWriterCommand command;
            private DefferedWriterState state;
            private bool active;
            private double queueFillFactor;

            #endregion

            #region Constructors

            internal DefferedHistoryWriteActivity()
            {
                command = SessionData.DefferedWriterCommand;
                state = SessionData.DefferedWriterState;
                active = SessionData.DefferedWriteActive;
                queueFillFactor = SessionData.TheDefferedWriteQueue.FillFactor;
            }

            #endregion

            #region Properties

            public DefferedWriterCommand Command
            {
                get { return command; }
            }

            public DefferedWriterState State
            {
                get { return state; }
            }

            public bool Active
            {
                get { return active; }
            }

            public double QueueFillFactor
            {
                get { return queueFillFactor; }
            }

            #endregion
        }

        #endregion
    }
}
