namespace PrilaDex.Handel.ApplicationLayer.Products.Services
{
    public class ProductsDataOperationsService
    {
    }
}
