using System.ComponentModel;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// A log-on of the user that a handler may cancel, with the reason.
    /// The metadata contract's own type, not the PrilaDex.Users.Interfaces one: PrilaDex.Common.Business.Infrastructure's adapters (Users/Services, Users/Repositories, MetadataConvertExtensions) convert between the two.
    /// </summary>
    public class LoggingCancelEventArgs : CancelEventArgs
    {
        public LoggingCancelEventArgs(User user)
        {
            User = user;
        }

        public User User { get; set; }

        public MessageType MessageType { get; set; } = MessageType.Error;

        public string Reason { get; set; }
    }
}
