/*
 * Builds the fixed header of a CUK declaration for the 2_1_0E classes. The system code "CUK (2)",
 * schema version and variant 2 are constants, and the creation time is the local time of the call.
 * The purpose, office code, year and month come from the caller.
 */
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements;
using TNaglowekElements = Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.TNaglowekElements;
using System;

namespace Lorvomex.PodatekCukrowy.Services._2_1_0E
{
    public class CUKGeneratorService : ICUKGeneratorService
    {
        public TNaglowek PrepareHeader(int year, int month, enumDeclarationPurpose purpose, string officeCode)
        {
            var naglowek = new TNaglowek();

            naglowek.KodFormularza = new TNaglowekElements.TKodFormularza();
            naglowek.KodFormularza.KodSystemowy = "CUK (2)";
            naglowek.KodFormularza.WersjaSchemy = "1-0E";
            naglowek.KodFormularza.Value = "CUK";
            naglowek.WariantFormularza = 2;
            naglowek.DataWytworzeniaCUK = DateTime.Now;
            naglowek.NazwaSystemu = "Lorvomex";
            naglowek.CelZlozenia = new TNaglowekElements.TCelZlozenia();
            naglowek.CelZlozenia.Poz = "P_7";
            // The purpose enum's integer value is written into the field tagged with position P_7.
            naglowek.CelZlozenia.Value = (int)purpose;
            naglowek.KodUrzedu = officeCode;
            // Year and month are copied as given, with no range check.
            naglowek.Rok = year;
            naglowek.Miesiac = month;

            return naglowek;
        }
    }
}
