/*
 * Declares operations on KSeF custom fields: reading the active header and position fields,
 * reading the fields for a key, saving a list, and merging one field by symbol.
 */
namespace PrilaDex.Handel.KSeFSettings.Interfaces
{
    using System;
    using System.Collections.Generic;
    using PrilaDex.Handel.KSeFSettings.Models;

    public interface IKsefCustomFieldsUIService
    {
        List<KsefCustomField> GetHeaderActiveCustomFields();
        List<KsefCustomField> GetPositionActiveCustomFields();
        void SaveKsefCustomFields(List<KsefCustomField> source);
        bool MergeKsefCustom(string symbol, Guid keyGuid, bool sendToKsef);
        List<KsefCustomField> GetKsefCustomFieldsList(Guid key);
    }
}
