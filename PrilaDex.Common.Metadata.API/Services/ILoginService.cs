using System;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface ILoginService
    {
        event EventHandler<EventArgs> UserLoggedOn;
        event EventHandler<EventArgs> UserLoggedOff;

        User CurrentUser { get; }
    }
}
