/*
 * Kinds of package, by their descriptions a storage limit, an invoice limit or extra services;
 * STORAGE is 0 and the default.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ pakietu")]
    public enum PackageType
    {
        [Description("Limit miejsca")]
        STORAGE,
        [Description("Limit faktur")]
        INVOICE,
        [Description("Dodatkowe usługi")]
        SERVICE,
    }
}
