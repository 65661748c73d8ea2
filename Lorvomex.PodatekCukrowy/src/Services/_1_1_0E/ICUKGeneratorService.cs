/*
 * Builds the TNaglowek header of the 1_1_0E CUK declaration for a period, purpose and office code.
 */
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements;

namespace Lorvomex.PodatekCukrowy.Services._1_1_0E
{
    public interface ICUKGeneratorService
    {
        TNaglowek PrepareHeader(int year, int month, enumDeclarationPurpose purpose, string officeCode);
    }
}
