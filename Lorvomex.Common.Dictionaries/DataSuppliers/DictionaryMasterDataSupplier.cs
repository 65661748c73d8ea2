/*
 * Backs the list of all dictionaries. Reading replaces the DictBindingList contents with
 * FDicts.GetDicts under a search filter, and writing removes the current row's dictionary instead
 * of saving the list. A handler on FDicts.DictionaryChanged turns each dictionary change into a
 * DataChanged event. The handler is attached in the constructor and can be detached and reattached
 * through the two public methods, and the subscribed flag makes repeated calls harmless. Disposal
 * detaches it.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Dictionaries.DataSuppliers
{
    /// <summary>
    /// Dostawca danych listy słowników (DictionaryMasterControl): odczyt wszystkich słowników z filtrem wyszukiwania,
    /// zapis listy to usunięcie bieżącego słownika (lista nie jest edytowana w miejscu). Zmiany słowników zgłaszane przez
    /// FDicts odświeżają listę, o ile nie wyłączono subskrypcji (np. na czas importu).
    /// </summary>
    public class DictionaryMasterDataSupplier : DaltedorDataSupplier
    {
        /// <summary>
        /// True while the handler is attached. Checking it keeps a second SubscribeForChanges from
        /// attaching the handler twice, which would raise DataChanged twice for each change.
        /// </summary>
        private bool subscribed;

        public DictionaryMasterDataSupplier()
        {
            SubscribeForChanges();
        }

        public void SubscribeForChanges()
        {
            if (subscribed)
                return;
            FDicts.DictionaryChanged += FDicts_DictionaryChanged;
            subscribed = true;
        }

        /// <summary>
        /// After this call, dictionary changes no longer refresh the list until SubscribeForChanges
        /// runs again. A second call in a row returns at once.
        /// </summary>
        public void UsubscribeFromChanges()
        {
            if (!subscribed)
                return;
            FDicts.DictionaryChanged -= FDicts_DictionaryChanged;
            subscribed = false;
        }

        protected override void OnDispose()
        {
            UsubscribeFromChanges();
            base.OnDispose();
        }

        private IResult FDicts_DictionaryChanged(object sender, DictionaryEventArgs args)
        {
            // No filtering by args: every change reported while subscribed raises DataChanged.
            return InvokeDataChangedEvent(new DataChangedParameters(args));
        }

        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            return EVRIVIKParamsValidator.Validate("DictionaryMasterDataSupplier.OnNewData",
                new CParamValidator("data", data, data is DictBindingList));
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryMasterDataSupplier.OnReadData",
                new CParamValidator("data", data, data is DictBindingList));
            if (!result.Success)
                return result;
            try
            {
                FilterItems filterItems = null;
                if (readParams != null && readParams.ContainsKey("FilterItems"))
                    filterItems = readParams["FilterItems"] as FilterItems;
                // A null from the parameters, whether the key is absent or its value is not a
                // FilterItems, falls back to the inherited FilterItems property and then to an
                // empty filter.
                if (filterItems == null)
                    filterItems = FilterItems;

                DREnumerable<CDict> dicts;
                // The list is cleared only after GetDicts succeeds, so a failed read keeps the
                // previous rows. The elements list supplier, by contrast, clears first.
                if (result.Check(FDicts.GetDicts(out dicts, filterItems ?? new FilterItems())))
                {
                    DictBindingList list = (DictBindingList)data;
                    list.Clear();
                    using (dicts)
                        list.AddRange(dicts);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryMasterDataSupplier.OnWriteData",
                new CParamValidator("data", data, data is DictBindingList));
            if (!result.Success)
                return result;
            try
            {
                // Only the dictionary in CurrentRowData is removed; a missing row or an empty id
                // leaves everything as it is.
                IDict dict = writeParams != null && writeParams.ContainsKey("CurrentRowData") ? writeParams["CurrentRowData"] as IDict : null;
                if (dict != null && !CIdentifier.IsNullOrEmpty(dict.Id))
                    result.Check(FDicts.RemoveDict(dict.Id));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            return CResult.New("DictionaryMasterDataSupplier.OnValidateData");
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // Cancelling reloads from FDicts with the same filter rules, dropping any in-memory
            // changes to the list.
            return OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
