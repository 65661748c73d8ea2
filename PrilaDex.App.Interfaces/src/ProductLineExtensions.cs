using Lorvomex.Common.Resources;

namespace PrilaDex.App.Interfaces
{
    public static class ProductLineExtensions
    {
        /// <summary>
        /// Whether the line is Lorvomex or Lorvomex Start; these two share one operation identifier,
        /// every other line uses the Lorvomex ERP one.
        /// </summary>
        public static bool IsLorvomexOrLorvomexStart(this SageProductLine line)
        {
            return line == SageProductLine.Lorvomex || line == SageProductLine.LorvomexStart;
        }
    }
}
