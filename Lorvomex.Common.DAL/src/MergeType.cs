namespace Lorvomex.Common.DAL
{

    /// <summary>
    /// określa sposób poszukiwania odpowiedniego dataRow, z którym następuje merge
    /// </summary>
    public enum MergeType
    {
        /// <summary>
        /// Finds the matching row by table name.
        /// </summary>
        ByTableName = 0,
        /// <summary>
        /// Finds the matching row by table object reference.
        /// </summary>
        ByTableReference = 1
    }
}
