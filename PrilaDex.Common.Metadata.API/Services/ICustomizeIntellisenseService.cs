using System.Collections.Generic;
using System.Reflection;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Prepares the code completion source of the customization code editor for a data (the
    /// generated classes the user's code sees).
    /// </summary>
    public interface ICustomizeIntellisenseService
    {
        /// <summary>
        /// Set when a new source was prepared and not yet taken by the editor.
        /// </summary>
        bool IntellisenseSourceChanged { get; }

        void PrepeareIntellisenseSource(string dataXPath);
        void PrepeareIntellisenseSource(string dataXPath, string u, string n, string cn, string b1, string c1, string b2, string c2, List<Assembly> refs);
        object GetIntellisenseSource(bool businessInformation);
    }
}
