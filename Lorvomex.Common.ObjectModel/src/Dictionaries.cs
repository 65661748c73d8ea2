/*
 * Declares two COM-visible dual interfaces. One hands out named data views and reports the last
 * error text. The other serves a contractor dictionary: it gives the dictionary's id, creates
 * contractors, fetches one by id and lists them as instances, ids or a collection. Every method
 * except GetAmDataView reports status as an HResult and passes data back through out parameters.
 */
using System.Collections;
using System.Collections.Generic;

using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.Contractors;

namespace Lorvomex.Common.ObjectModel
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IAmDataViews : ISCOMPublicObject
    {
        [ComVisible(true)]
        IAmDataView GetAmDataView(string dataViewName);
        HResult GetLastErrorMessage(out string errorMessage);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IContractors : ISCOMPublicObject
    {
        HResult GetDictionaryId(out CIdentifier id);
        HResult NewContractor(out CContractor contractor);
        HResult GetContractor(CIdentifier contractorId, out CContractor contractor);
        HResult GetAllContractorsInstances(out CContractor[] contractors);
        HResult GetAllContractorsIds(out CIdentifier[] contractorsIds);
        HResult GetAllContractorsCollection(out IEnumerable contractors);
    }
}
