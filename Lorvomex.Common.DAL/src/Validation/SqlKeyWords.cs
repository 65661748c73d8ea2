namespace Lorvomex.Common.DAL.Validation
{
    /// <summary>
    /// Resource class: T-SQL reserved keywords (lower case keys), against which
    /// DataSetsValidator checks column names. Its .resx is SqlKeyWords.resx.
    /// </summary>
    internal class SqlKeyWords
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal SqlKeyWords()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lorvomex.Common.DAL.Validation.SqlKeyWords", typeof(SqlKeyWords).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
