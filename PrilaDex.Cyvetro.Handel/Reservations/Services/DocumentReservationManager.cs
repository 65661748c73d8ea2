/*
 * Declares the class as an IDocumentReservationManager; it adds no members of its own.
 */
using PrilaDex.Handel.Core.Interfaces.Services.Documents;

namespace PrilaDex.Cyvetro.Handel.Reservations.Services
{
    public class DocumentReservationManager : IDocumentReservationManager
    {
    }
}
