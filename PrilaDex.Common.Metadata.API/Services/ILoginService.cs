using System;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// The metadata contract's own type, not 067's PrilaDex.Users.Interfaces one: 029's adapters (Users/Services, Users/Repositories, MetadataConvertExtensions) convert between the two.
    /// </summary>
    public interface ILoginService
    {
        event EventHandler<EventArgs> UserLoggedOn;
        event EventHandler<EventArgs> UserLoggedOff;

        User CurrentUser { get; }
    }
}
