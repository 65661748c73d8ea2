/*
 * Declares an interface with no members; any class can implement it.
 */
namespace PrilaDex.Handel.Interfaces.Services.RepX
{
    public interface IRepXDocumentPrintService
    {
    }
}
