/*
 * Records user operation history entries through the history repository and decides whether old
 * history should be saved. The decision uses the settings repository's CurrentOldHistorySetting
 * when it has a value and otherwise asks the repository to compute the answer.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.UserOperationsHistory;
using System;

namespace PrilaDex.Common.Application.Services
{
    public class UserOperationsHistoryService : IUserOperationsHistoryService
    {
        private readonly IUserOperationsHistorySettingsRepository globalSettingsRepository;
        private readonly IUserOperationsHistoryRepository userOperationsHistoryRepository;

        public UserOperationsHistoryService(IUserOperationsHistorySettingsRepository globalSettingsRepository, IUserOperationsHistoryRepository userOperationsHistoryRepository)
        {
            this.globalSettingsRepository = globalSettingsRepository;
            this.userOperationsHistoryRepository = userOperationsHistoryRepository;
        }

        public void AddNewRecord(string UserName, string Category, string OperationType, string DataType,
            string RegistrationNumber, string Number, string Shortcut, string Name, string Description,
            string ModuleCode, int ObjectId, string Catalog, string Source, int? YearID = default(int?))
        {
            // The entry is created with 0 as its first constructor value and is timestamped with
            // the local DateTime.Now at the moment of the call. YearID stays null unless the
            // caller supplies one.
            userOperationsHistoryRepository.Save(new UserOperationsHistoryCardIndexDTO(0, UserName, Category, OperationType, 
                DataType, RegistrationNumber, Number, Shortcut, Name, Description, ModuleCode, DateTime.Now, ObjectId, 
                Catalog, Source, YearID));
        }

        public bool ShouldSaveOldHistory()
        {
            // For example, when CurrentOldHistorySetting is null, the answer comes from
            // ShouldSaveOldHistory(); when it is true or false, that value is returned without
            // that call.
            if(!globalSettingsRepository.CurrentOldHistorySetting.HasValue)
            {
                return globalSettingsRepository.ShouldSaveOldHistory();
            }
            return globalSettingsRepository.CurrentOldHistorySetting.Value;
        }
    }
}
