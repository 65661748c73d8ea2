/*
 * An empty class implementing the number validation interface; it declares no members.
 */
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Handel.ApplicationLayer.Services.ExternalPlatform.Validations
{
    public class DocumentNumberValidateService : IDocumentNumberValidateService
    {
    }
}
