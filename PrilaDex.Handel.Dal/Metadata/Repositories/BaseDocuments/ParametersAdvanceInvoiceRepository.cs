/*
 * Repository class for advance invoice parameters, declaring no members or state.
 */
using PrilaDex.Handel.Interfaces.Metadata.Repositories;

namespace PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments
{
    public class ParametersAdvanceInvoiceRepository : IParametersAdvanceInvoiceRepository
    {
    }
}
