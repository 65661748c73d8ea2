using System.Collections.Generic;

namespace PrilaDex.Handel.ApplicationLayer.Products.Services
{
    public class ProductsDropOperationsService
    {
        /// <summary>
        /// The data paths this service is registered for; they are not in the checkout, so none.
        /// </summary>
        public static IEnumerable<string> DataXPaths { get; } = new string[0];
    }
}
