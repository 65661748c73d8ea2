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
        Undef,
        /// <summary>
        /// Signal for every view of the application (the renderer's reloading, apply and focus signals): this
        /// manager carries it on the outer bus, shared by all its views.
        /// </summary>
        Global = Outer,
        /// <summary>
        /// Signal between the linked views of one client tab (a form's link data ping and push): the outer bus.
        /// </summary>
        ClientTab = Outer,
        /// <summary>
        /// Answer to every view of the scope the question came in (the link data ping's answer): the outer bus.
        /// </summary>
        AllInGivenScope = Outer
    }
}
