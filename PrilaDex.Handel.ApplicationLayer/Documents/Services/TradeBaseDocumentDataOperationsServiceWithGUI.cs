using System.Collections.Generic;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class TradeBaseDocumentDataOperationsServiceWithGUI
    {
        /// <summary>
        /// The data paths this service is registered for; they are not in the checkout, so none.
        /// </summary>
        public static IEnumerable<string> DataXPaths { get; } = new string[0];
    }
}
