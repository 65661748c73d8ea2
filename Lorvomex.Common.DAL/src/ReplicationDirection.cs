namespace Lorvomex.Common.DAL
{

    /// <summary>
    /// Kierynek importu danych
    /// </summary>
    public enum ReplicationDirection
    {

        /// <summary>
        /// Tylko master
        /// </summary>
        Master = 0,

        /// <summary>
        /// Tylko slave
        /// </summary>
        Slave = 1,

        /// <summary>
        /// Obu stron
        /// </summary>
        Both = 2
    }
}
