/*
 * OrderDocument is a class with no members, so an instance holds no state.
 */
namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class OrderDocument
    {
    }
}
