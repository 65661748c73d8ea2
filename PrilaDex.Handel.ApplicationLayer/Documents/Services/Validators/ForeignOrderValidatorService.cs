/*
 * The foreign order validator class has an empty body, with no fields or methods.
 */
using PrilaDex.Handel.ApplicationLayer.Interfaces.Validators;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services.Validators
{
    public class ForeignOrderValidatorService : IForeignOrderValidatorService
    {
    }
}
