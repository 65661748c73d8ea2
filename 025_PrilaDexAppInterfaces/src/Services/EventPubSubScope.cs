using System.Linq;

namespace PrilaDex.App.Interfaces.Services
{
    /// <summary>
    /// Scope for pub-sub communications
    /// </summary>
    public enum EventPubSubScope
    {
        /// <summary>
        /// Local communication inside Inner PubSub
        /// </summary>
        Inner,

        /// <summary>
        /// Communication provided by Signal Manager
        /// Publisher Provide signal and local subscriber receive it.
        /// Publisher is owner of signal.
        /// </summary>
        Owner,

        /// <summary>
        /// Communication provided by Signal Manager
        /// Publisher is not be an owner of signal
        /// local subscriber receives signal from remote publisher
        /// </summary>
        Outer,

        /// <summary>
        /// Defited not yet
        /// </summary>
        Undef
    }
}
