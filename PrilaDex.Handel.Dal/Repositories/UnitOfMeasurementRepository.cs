/*
 * Declares UnitOfMeasurementRepository as an IUoMRepository implementation with no members of its
 * own.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class UnitOfMeasurementRepository : IUoMRepository
    {
    }
}
