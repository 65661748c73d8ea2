/*
 * An empty class implementing the inventory validator interface; it defines no members.
 */
using PrilaDex.Handel.Interfaces.Services.InventoryDocuments;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services.Validators
{
    public class InventoryValidatorService : IInventoryValidatorService
    {
    }
}
