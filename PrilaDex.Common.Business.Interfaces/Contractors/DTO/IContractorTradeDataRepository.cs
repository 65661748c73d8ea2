namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// The trade data of contractors and the checks made before a contractor is saved or removed.
    /// </summary>
    public interface IContractorTradeDataRepository
    {
        ContractorTradeData GetContractorTradeData(int contractorId);

        void SaveContractorTradeData(int contractorId, ContractorTradeData contractorTradeData);

        bool IsContractorReferencedInDocuments(int contractorId);

        bool IsContractorNipDuplicated(string contractorNip, int contractorId);

        bool IsContractorIdFkDuplicated(string contractorFkId, int contractorId, int contractorType);

        bool IsContractorShortcutDuplicated(int contractorId, string contractorShortcut);
    }
}
