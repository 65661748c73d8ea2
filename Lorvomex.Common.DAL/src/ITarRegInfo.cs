/*
 * Read-only registration of a replicated master and slave database pair, giving each side's
 * server, database and three login and password pairs, plus the pair's policies.
 */
namespace Lorvomex.Common.DAL
{
    using System;

    using Lorvomex.Common.Defs;

    public interface ITarRegInfo
    {
        Guid GuidID
        {get;}

        string Master
        {get;}

        string Slave
	    {get;}

        string MasterServer
	    {get;}

        string MasterBase
        {get;}

        string MasterLogin
        {get;}

        string MasterPassword
        {get;}

        string MasterDbAdminLogin
        {get;}

        string MasterDbAdminPassword
        {get;}

        string MasterDbUserLogin
        {get;}

        string MasterDbUserPassword
        {get;}



        string SlaveServer
	    {get;}

        string SlaveBase
	    {get;}

        string SlaveLogin
	    {get;}

        string SlavePassword
	    {get;}

        string SlaveDbAdminLogin
        {get;}

        string SlaveDbAdminPassword
        {get;}

        string SlaveDbUserLogin
        {get;}

        string SlaveDbUserPassword
        {get;}



        /// <summary>
        /// Decides which object wins when both sides changed it: newer, master or slave.
        /// </summary>
        ReplicationPolicyUpdated PairReplicationPolicy
	    {get;}

        /// <summary>
        /// Whether a deleted object counts as a change or as absent.
        /// </summary>
        ReplicationPolicyDeleted PairReplicationPolicyDeleted
		{ get; }

        /// <summary>
        /// Which side data is imported from: master, slave or both.
        /// </summary>
        ReplicationDirection PairReplicationDirection
        {get;}

        DatabaseRepType MasterDatabaseRepType
        {get;}

        DatabaseRepType SlaveDatabaseRepType
        {get;}

        bool UseHistory
        {get;}

        bool AllowRemoveRefs
        {get;}
    }
}
