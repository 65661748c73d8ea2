/*
 * Implements ILorvomexEDocumentsShowService with a class body that declares no members.
 */
using PrilaDex.Handel.Interfaces.Services.Documents;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class LorvomexEDocumentsShowService : ILorvomexEDocumentsShowService
    {
    }
}
