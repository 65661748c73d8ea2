/*
 * An empty purchase validator class: it has no fields, properties or methods.
 */
using PrilaDex.Handel.ApplicationLayer.Validators.Interfaces;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services.Validators
{
    public class PurchaseValidatorService : IPurchaseValidatorService
    {
    }
}
