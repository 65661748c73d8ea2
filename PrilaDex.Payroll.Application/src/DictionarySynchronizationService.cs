/*
 * Decides whether dictionaries may be synchronized and reads or writes each dictionary kind's
 * synchronization direction. Permission and configuration checks come first, and data access goes
 * through stored procedures run by a manager resolved once in the constructor.
 */
using Cyvetro.Modules.Administration.ZENTEDEX.Common;
using Unity;
using PrilaDex.Cyvetro.Dictionaries.Interfaces;
using PrilaDex.Cyvetro.Dictionaries.Interfaces.Services;
using PrilaDex.Payroll.Interfaces;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using System.Data.SqlClient;

using SF = Lorvomex.Common.StructTree.Struct;

namespace PrilaDex.Payroll.Application
{
    public class DictionarySynchronizationService : IDictionarySynchronizationService
    {
        private IUnityContainer container;
        private IStoredProcedureParallelManager procedureManager;

        public DictionarySynchronizationService(IUnityContainer container)
        {
            this.container = container;
            // The manager is resolved once here and reused for every stored procedure call.
            this.procedureManager = this.container.Resolve<IStoredProcedureParallelManager>();
        }

        public bool MaySynchronize(out string outMsg)
        {
            // The message is set to the tooltip text whatever the outcome, so callers always
            // receive something to display.
            outMsg = ModuleResource.DictionarySynchronizeToolTip;
            return this.MaySynchronize();
        }

        #region private methods        
        private bool MaySynchronize()
        {
            bool result = false;
            // Both the verification call itself and the permission flag it returns must succeed;
            // either failure denies synchronization.
            IResult result1 = FPermissions.VerifyAccessOrNothing(SF.FDData.DecDictPermissionRequest, out result);
            if (!result1.Success || !result)
                return false;

            bool enabled = false;
            int regval;
            // Only bit 2 of the stored value enables synchronization: 3 & 2 = 2 allows it, while 1
            // & 2 = 0 does not. If the value cannot be read, the result stays false.
            if (ModuleResource.FirmaKDini.GetProfileInt(ModuleResource.CooperationWithFK, ModuleResource.Synchronization, out regval).Success)
                enabled = ((regval & 2) == 2);

            return enabled;
        }

        #endregion

        #region IDictionarySynchronizationService members
        public void SetSynchronizationDirection(int elementKindId, int direction)
        {
            // The procedure's integer result is discarded; only the side effect in the database
            // matters here.
            procedureManager.RunProcedureWithSingleResult<int>("[kd].[kd_set_synch_dict]",
                                                               new SqlParameter[]
                                                               {
                                                                   new SqlParameter("elementKindId", elementKindId),
                                                                   new SqlParameter("synch", direction),
                                                               });


        }

        public int GetSynchronizationDirection(int elementKindId)
        {
            return procedureManager.RunProcedureWithSingleResult<int>("[kd].[kd_getrec_synch_dict]",
                   new SqlParameter[]
                   {
                        new SqlParameter("elementKindId", elementKindId),
                   });

        }

        public int GetLastDictionaryId()
        {
            int? lastDictionaryId = procedureManager.RunProcedureWithSingleResult<int?>("[kd].[kd_getElemKindsIdentCurrent]");
            // A null result, for example when no dictionary kinds exist, is reported as 0.
            return lastDictionaryId ?? 0;
        }

        #endregion
    }
}
