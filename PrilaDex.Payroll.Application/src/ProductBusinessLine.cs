using PrilaDex.App.Interfaces;

namespace PrilaDex.Payroll.Application
{
    /// <summary>
    /// Nazwa Linii produktowej
    /// </summary>
    public class ProductBusinessLine : IBusinessLine
    {
        /// <summary>
        /// Nazwa linii głównej dla aplikacji
        /// </summary>
        public string Line
        {
            get
            {
                // A fixed string. Any code that compares against this product line name depends on
                // this exact text.
                return "Lorvomex Kadry i Płace";
            }
        }
    }
}
