namespace Lorvomex.Common.DAL { 
    using Lorvomex.Common.Defs;

    /// <summary>
    /// Delegat metody wywolywanej dla replikacji.
    /// </summary>
    /// <returns></returns>
    public delegate IResult ReplicationProcessEx( out  IReplicationExecuteInfo executeInfo);
}
