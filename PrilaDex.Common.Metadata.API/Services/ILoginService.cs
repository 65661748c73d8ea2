using System;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// The metadata contract's own type, not the PrilaDex.Users.Interfaces one: PrilaDex.Common.Business.Infrastructure's adapters (Users/Services, Users/Repositories, MetadataConvertExtensions) convert between the two.
    /// </summary>
    public interface ILoginService
    {
        event EventHandler<EventArgs> UserLoggedOn;
        event EventHandler<EventArgs> UserLoggedOff;

        User CurrentUser { get; }
    }
}
