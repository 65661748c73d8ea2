/*
 * Backs an editor for a single dictionary element and works in place on an ElementsBindingList
 * that holds the element being edited. New data replaces the list's contents with a fresh element
 * from FElements, of the ElementKindId kind when one is given. Reading reloads the element named
 * by SelectedItemId, and writing and validating pass every element in the list to FElements. Each
 * operation first checks the type of data and records exceptions in its result; cancelling is a
 * plain re-read.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Dictionaries.DataSuppliers
{
    /// <summary>
    /// Dostawca danych edytora elementu słownika (DictionaryElementsDetailControl): lista z jednym elementem wybranym na
    /// liście elementów ("SelectedItemId"); nowy element rodzaju "ElementKindId"; zapis i walidacja przez FElements.
    /// </summary>
    public class DictionaryElementsDetailDataSupplier : DaltedorDataSupplier
    {
        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryElementsDetailDataSupplier.OnNewData",
                new CParamValidator("data", data, data is ElementsBindingList));
            if (!result.Success)
                return result;
            try
            {
                // A null newParams, a missing key or a value that is not an IIdentifier all give
                // null here, which selects the parameterless NewElement overload below.
                IIdentifier elementKindId = newParams != null && newParams.ContainsKey("ElementKindId") ? newParams["ElementKindId"] as IIdentifier : null;
                IElement element;
                // The list is changed only when creation succeeds, so a failed NewElement leaves
                // the previous contents in place.
                if (result.Check(CIdentifier.IsNullOrEmpty(elementKindId) ? FElements.NewElement(out element) : FElements.NewElement(elementKindId, out element)))
                {
                    ElementsBindingList list = (ElementsBindingList)data;
                    list.Clear();
                    // FElements returns an IElement, and wrapping anything that is not already a
                    // CElement keeps the list to CElement items. OnWriteData and OnValidateData
                    // rely on that when they enumerate it as CElement.
                    list.Add(element as CElement ?? new CElement(element));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryElementsDetailDataSupplier.OnReadData",
                new CParamValidator("data", data, data is ElementsBindingList));
            if (!result.Success)
                return result;
            try
            {
                ElementsBindingList list = (ElementsBindingList)data;
                // Clearing before the id is looked at means a missing or empty SelectedItemId
                // yields an empty list, not the previous element. OnNewData, by contrast, clears
                // only after success.
                list.Clear();
                IIdentifier id = readParams != null && readParams.ContainsKey("SelectedItemId") ? readParams["SelectedItemId"] as IIdentifier : null;
                if (!CIdentifier.IsNullOrEmpty(id))
                {
                    IElement element;
                    if (result.Check(FElements.GetElement(id, true, out element)) && element != null)
                        list.Add(element as CElement ?? new CElement(element));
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
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryElementsDetailDataSupplier.OnWriteData",
                new CParamValidator("data", data, data is ElementsBindingList));
            if (!result.Success)
                return result;
            try
            {
                // Each save's outcome goes to result.Check and the loop carries on either way, so
                // one failed element does not stop the rest. An exception does end the loop and
                // leaves later elements unsaved.
                foreach (CElement element in (ElementsBindingList)data)
                    result.Check(FElements.SaveElement(element));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryElementsDetailDataSupplier.OnValidateData",
                new CParamValidator("data", data, data is ElementsBindingList));
            if (!result.Success)
                return result;
            try
            {
                foreach (CElement element in (ElementsBindingList)data)
                    result.Check(FElements.ValidateElement(element));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // data is a by-value parameter here, so the ref in OnReadData only rebinds the local
            // copy. The caller still sees the reload because the same list object is cleared and
            // refilled.
            return OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
