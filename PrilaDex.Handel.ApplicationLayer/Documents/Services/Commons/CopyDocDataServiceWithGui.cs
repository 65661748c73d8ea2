/*
 * Declares CopyDocDataServiceWithGui, implementing ICopyDocDataServiceWithGui, and declares no
 * members of its own.
 */
using PrilaDex.Handel.Interfaces.Services;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services.Commons
{
    public class CopyDocDataServiceWithGui : ICopyDocDataServiceWithGui
    {
    }
}
