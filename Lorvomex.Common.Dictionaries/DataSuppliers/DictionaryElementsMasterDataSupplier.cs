/*
 * Backs the list of elements of one dictionary kind. The kind lives in elementKindId, which the
 * property sets and which OnReadData overwrites whenever its parameters carry an ElementKindId
 * key. While the kind is empty, reading yields an empty list and FElements change notices are
 * swallowed. Otherwise reading fills the ElementsBindingList from FElements.GetElements under a
 * search filter, and any element change raises DataChanged. Writing removes the current row's
 * element, and the handler attached in the constructor stays until disposal.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Dictionaries.DataSuppliers
{
    /// <summary>
    /// Dostawca danych listy elementów słownika (DictionaryElementsMasterControl): elementy rodzaju ElementKindId
    /// (pusty identyfikator - lista pusta) z filtrem wyszukiwania; zapis listy to usunięcie bieżącego elementu.
    /// Zmiany elementów zgłaszane przez FElements odświeżają listę.
    /// </summary>
    public class DictionaryElementsMasterDataSupplier : DaltedorDataSupplier
    {
        private IIdentifier elementKindId;

        public DictionaryElementsMasterDataSupplier()
        {
            FElements.ElementChanged += FElements_ElementChanged;
        }

        /// <summary>
        /// Rodzaj (słownik) odczytywanych elementów; pusty identyfikator wyłącza odczyt i odświeżanie.
        /// </summary>
        public IIdentifier ElementKindId
        {
            get { return elementKindId; }
            set { elementKindId = value; }
        }

        protected override void OnDispose()
        {
            // Disposal is the only place that detaches the handler; without this the FElements
            // event would keep calling a disposed supplier.
            FElements.ElementChanged -= FElements_ElementChanged;
            base.OnDispose();
        }

        private IResult FElements_ElementChanged(object sender, ElementChangedEventArgs args)
        {
            // With no kind selected the list is empty and has nothing to refresh, so a new result
            // is returned instead of raising DataChanged.
            if (CIdentifier.IsNullOrEmpty(elementKindId))
                return CResult.New("DictionaryElementsMasterDataSupplier.ElementChanged");
            // args are not compared with elementKindId, so a change to an element of any kind
            // refreshes this list.
            return InvokeDataChangedEvent(new DataChangedParameters(args));
        }

        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            return EVRIVIKParamsValidator.Validate("DictionaryElementsMasterDataSupplier.OnNewData",
                new CParamValidator("data", data, data is ElementsBindingList));
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryElementsMasterDataSupplier.OnReadData",
                new CParamValidator("data", data, data is ElementsBindingList));
            if (!result.Success)
                return result;
            try
            {
                // A present key whose value is null or not an IIdentifier clears the kind. An
                // absent key keeps the kind from the previous read or from the property.
                if (readParams != null && readParams.ContainsKey("ElementKindId"))
                    elementKindId = readParams["ElementKindId"] as IIdentifier;

                ElementsBindingList list = (ElementsBindingList)data;
                list.Clear();
                // An empty kind ends the read successfully, with the list already cleared.
                if (CIdentifier.IsNullOrEmpty(elementKindId))
                    return result;

                FilterItems filterItems = readParams != null && readParams.ContainsKey("FilterItems") ? readParams["FilterItems"] as FilterItems : null;
                DREnumerable<CElement> elements;
                // The filter comes from the parameters first, then from the inherited FilterItems
                // property, then from a new empty FilterItems, so GetElements never receives null
                // for it.
                if (result.Check(FElements.GetElements(out elements, elementKindId, null, null, null, -1, filterItems ?? FilterItems ?? new FilterItems())))
                {
                    // The using disposes the enumerable once its items have been copied into the
                    // list.
                    using (elements)
                        list.AddRange(elements);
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
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryElementsMasterDataSupplier.OnWriteData",
                new CParamValidator("data", data, data is ElementsBindingList));
            if (!result.Success)
                return result;
            try
            {
                // Writing is deletion only: just the element in CurrentRowData is removed, and
                // other rows are not saved. A missing row or an empty id does nothing.
                IElement element = writeParams != null && writeParams.ContainsKey("CurrentRowData") ? writeParams["CurrentRowData"] as IElement : null;
                if (element != null && !CIdentifier.IsNullOrEmpty(element.Id))
                    result.Check(FElements.RemoveElement(element.Id));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            return CResult.New("DictionaryElementsMasterDataSupplier.OnValidateData");
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // A re-read without an ElementKindId key reuses the stored kind, so cancelling reloads
            // the same kind with the in-memory changes dropped.
            return OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
