/*
 * Keeps a collection of options items and acts as a data supplier over them. Reading hands back a
 * list copy of the items, writing tells each item to apply its changes, and cancelling tells each
 * item to cancel its own. Write and cancel ignore the data argument, and validation does no work.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.Modules.Options
{
    public class DaltedorOptionsMasterSupplier : DaltedorDataSupplier, IComponent, IDisposable
    {
        /// <summary>
        /// The supplier's only state. The shown code adds no items, so callers fill it through
        /// OptionItems.
        /// </summary>
        private DaltedorCollectionWithEvents<Common.UI.Controls.Interfaces.IOptionsItem> optionItems;

        public DaltedorOptionsMasterSupplier() : base()
        {
             optionItems = new DaltedorCollectionWithEvents<IOptionsItem>();
        }

        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            return new CResult("OnNewData");
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            // Presizing to Count avoids regrowth. The caller gets a separate list, so changing its
            // membership leaves this collection untouched, though the items themselves are shared.
            List<IOptionsItem> lstItems = 
                new List<IOptionsItem>(optionItems.Count);
            foreach (IOptionsItem o in optionItems)
            {
                lstItems.Add(o);
            }
            data = lstItems;
            return CResult.New();
        }
        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            // Items apply in collection order with no catching, so an exception from one item
            // leaves the later items unapplied.
            foreach (IOptionsItem o in optionItems)
            {
                o.ApplyChanges();
            }
            return CResult.New();
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            return CResult.New();
        }
        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            foreach (IOptionsItem o in optionItems)
            {
                o.CancelChanges();
            }
            return CResult.New();
        }

        void IDisposable.Dispose()
        {

        }
        public DaltedorCollectionWithEvents<IOptionsItem> OptionItems
        {
            get { return optionItems; }
        }
    }
}
