/*
 * Collects operations and conditions that should stay hidden when operations are read, and turns
 * them into a list of filter conditions for that read. Event handlers add entries, and the reader
 * takes the result from Conditions.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public class OperationsReadingEventArgs:EventArgs
    {
        private List<ICondition> invisibleConditions;
        private List<IOperation> invisibleOperations;

        public OperationsReadingEventArgs()
            : base()
        {
            this.invisibleConditions = new List<ICondition>();
            this.invisibleOperations = new List<IOperation>();
        }

        /// <summary>
        /// A null condition is ignored.
        /// </summary>
        public void AddInvisibleCondition(ICondition cond)
        {
            if (cond != null)
                invisibleConditions.Add(cond);
        }

        /// <summary>
        /// A null list is ignored; entries are appended, so duplicates are kept.
        /// </summary>
        public void AddInvisibleOperations(IList<IOperation> list)
        {
            if (list != null)
                invisibleOperations.AddRange(list);
        }
        /// <summary>
        /// Each read builds a new list. Operations with a shortcut are excluded by shortcut and the
        /// rest by GUID, each group as one NOT IN condition. For example, three operations, two of
        /// them with shortcuts, give one GUID condition with one value and one shortcut condition
        /// with two. Copies of the added conditions follow.
        /// </summary>
        public IList<ICondition> Conditions
        {
            get
            {
                List<ICondition> conditions = new List<ICondition>();
                DSDefPermissions.EKOperationsDataTable dt = new DSDefPermissions.EKOperationsDataTable();
                if (this.invisibleOperations.Count > 0)
                {
                    List<string> shortcuts = new List<string>();
                    List<Guid> guids = new List<Guid>();
                    foreach (IOperation iOper in this.invisibleOperations)
                    {
                        if (String.IsNullOrEmpty(iOper.Shortcut))
                            guids.Add(iOper.Id.GuidId);
                        else
                            shortcuts.Add(iOper.Shortcut);
                    }
                    if (guids.Count > 0)
                        conditions.Add(new CCondition(dt.GuidColumn, SSOperationType.NotIn, guids));
                    if (shortcuts.Count > 0)
                        conditions.Add(new CCondition(dt.ShortcutColumn, SSOperationType.NotIn, shortcuts));
                }

                foreach (ICondition invcON in invisibleConditions)
                    conditions.Add(new CCondition(invcON));

                return conditions;
            }
        }
    }
}
