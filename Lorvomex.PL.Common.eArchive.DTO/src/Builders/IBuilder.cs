/*
 * Generic contract for any object that assembles and returns a value of type T.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public interface IBuilder<T>
    {
        T Build();
    }
}
