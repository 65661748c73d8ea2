namespace Lorvomex.Common.DAL.Validation
{
    /// <summary>
    /// Resource class: exemptions keyed "Table.Column" (none written: no table needs one), used by
    /// DataSetsValidator for the nullable column rule. Its .resx is AllowNulls.resx.
    /// </summary>
    internal class AllowNulls
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal AllowNulls()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lorvomex.Common.DAL.Validation.AllowNulls", typeof(AllowNulls).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
