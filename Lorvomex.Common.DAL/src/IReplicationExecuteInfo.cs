/*
 * Lists the tables and ordered steps a replication run processes, and returns delegates for a
 * given target and phase.
 */
namespace Lorvomex.Common.DAL
{
    using System.Data;

    using Lorvomex.Common.Defs;

    public interface IReplicationExecuteInfo
    {
        DataTable[] TablesToReplicate
		{
            get ;
        }

        ResultDelegate[] DelegatesToExecute(ReplicationTarget target, ReplicationPhase phase);

    	IReplicationStep[] Steps
    	{
    		get;
    	}
    }
}
