/*
 * Fluent builder for an order holding a total Wartosc and its lines; Wartosc is stored as passed,
 * not summed from Wiersze, and the line list is kept by reference.
 */
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class ZamowienieBuilder : IBuilder<Zamowienie>
    {
        private Zamowienie _zamowienie;

        public ZamowienieBuilder()
        {
            _zamowienie = new Zamowienie();
        }

        public ZamowienieBuilder WithWartosc(decimal wartosc)
        {
            _zamowienie.Wartosc = wartosc;
            return this;
        }

        public ZamowienieBuilder WithWiersze(List<Wiersz> wiersze)
        {
            _zamowienie.Wiersze = wiersze;
            return this;
        }

        public Zamowienie Build()
        {
            return _zamowienie;
        }
    }
}
