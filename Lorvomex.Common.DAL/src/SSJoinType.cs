namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Enumeration representing possible join types
    /// </summary>
    public enum SSJoinType
    {
        /// <summary>
        /// Join types.
        /// </summary>
        LeftInner = 0,
        LeftOuter = 1,
        RightOuter = 2,
        Cross = 3

    }
}
