namespace Lorvomex.Common.DAL {

    /// <summary>
    /// Definition of modifiers that can be used while committing dertieved result set
    /// </summary>
    [System.Flags]
    public enum ResultSetModifiers
    {
        /// <summary>
        /// No modifiers are used, select command returns
        /// select * - one dataset holding all data
        /// </summary>
        None = 0x00,
        /// <summary>
        /// select distinct *
        /// </summary>
        Distinct = 0x01,
        /// <summary>
        /// select * returns DataReader instead dataset
        /// </summary>
        DataReader = 0x04,

        /// <summary>
        /// 0x02 is not used; flags can be combined, for example Distinct | DataReader = 0x05.
        /// </summary>
        BatchUpdate = 0x08,

        /// <summary>
        /// insert leaves the identity columns to the server (no identity value is sent or read back)
        /// </summary>
        IgnoreIdentityColumnsOnInsert = 0x10
    }
}
