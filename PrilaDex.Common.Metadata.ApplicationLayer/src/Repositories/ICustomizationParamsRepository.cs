/*
 * Supplies the CustomizationParams DTO; the call takes no key or filter.
 */
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories
{
    public interface ICustomizationParamsRepository
    {
        CustomizationParams GetCustomizationParams();
    }
}
