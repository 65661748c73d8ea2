namespace Lorvomex.Common.DAL.Validation
{
    /// <summary>
    /// Resource class: exemptions keyed "Table.Column" (none written: no table needs one), used by
    /// DataSetsValidator for the unlimited text column rule. Its .resx is AllowNtext.resx.
    /// </summary>
    internal class AllowNtext
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal AllowNtext()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lorvomex.Common.DAL.Validation.AllowNtext", typeof(AllowNtext).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
