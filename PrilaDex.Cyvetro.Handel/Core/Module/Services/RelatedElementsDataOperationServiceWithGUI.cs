using System.Collections.Generic;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class RelatedElementsDataOperationServiceWithGUI
    {
        /// <summary>
        /// The data paths this service is registered for; they are not in the checkout, so none.
        /// </summary>
        public static IEnumerable<string> DataXPaths { get; } = new string[0];
    }
}
