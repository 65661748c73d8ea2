/*
 * Implements IProductPermissionsManager with no members or logic of its own.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Products;

namespace PrilaDex.Products.ApplicationLayer.Services
{
    public class ProductPermissionsManager : IProductPermissionsManager
    {
    }
}
