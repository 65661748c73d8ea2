/*
 * Gives a value of the context info for a string; the result is untyped.
 */
namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IContextInfoRepository
    {
        object GetContextInfoValue(string value);
    }
}
