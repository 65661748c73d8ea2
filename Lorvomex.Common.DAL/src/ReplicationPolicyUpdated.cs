namespace Lorvomex.Common.DAL
{

    /// <summary>
    /// Suggest how to treat objects that was updated
    /// </summary>
    public enum ReplicationPolicyUpdated
    {
        /// <summary>
        /// Newer wins while importing objects
        /// </summary>
        NewerWins = 0,

        /// <summary>
        /// Master wins while importing objects
        /// </summary>
        MasterWins = 1,

        /// <summary>
        /// Slave wins while importing objects
        /// </summary>
        SlaveWins = 2
    }

}
