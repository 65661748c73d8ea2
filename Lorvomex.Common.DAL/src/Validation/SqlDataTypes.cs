namespace Lorvomex.Common.DAL.Validation
{
    /// <summary>
    /// Resource class: SQL Server data type names (lower case keys), against which
    /// DataSetsValidator checks column names. Its .resx is SqlDataTypes.resx.
    /// </summary>
    internal class SqlDataTypes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal SqlDataTypes()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lorvomex.Common.DAL.Validation.SqlDataTypes", typeof(SqlDataTypes).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
