/*
 * Key/value pair of extra description text, which can be tied to an invoice row number held as a
 * string.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class DodatkowyOpisPolaV3
    {
        public string NrWiersza { get; set; }

        public string Klucz { get; set; }

        public string Wartosc { get; set; }
    }
}
