using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    /// Binding list dla wszystkiego co jest z 'login failure'.
    /// </summary>
    public class OperationLogBindingList : DaltedorBindingList<TraceLogRecord>, IControlData
    {
        #region IControlData Members

        public override string DataName
        {
            // This name is returned for every list of this type, not only for the failed-logon
            // preset.
            get { return "LogonFailure"; }
        }

        public override bool HasData(DataState state)
        {
            // Always false, so the list never reports that it holds data in any state.
            return false;
        }

        #endregion

    }
}
