/*
 * Converts an order DTO into the GraphQL client input type, copying Wartosc and handing Wiersze to
 * another Map overload of this partial class; null maps to null.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.GraphQL.ClientApi;
using Zamowienie = Lorvomex.PL.Common.eArchive.DTO.Zamowienie;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public static partial class ModelMapper
    {
        private static ZamowienieInput Map(Zamowienie source)
        {
            if (source == null)
                return null;

            return new ZamowienieInput
            {
                Wartosc= source.Wartosc,
                Wiersze=Map(source.Wiersze)
            };
        }

    }
}
