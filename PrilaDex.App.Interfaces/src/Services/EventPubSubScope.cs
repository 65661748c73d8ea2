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
        /// Signal for the view's own items and every other view (the renderer's reloading, apply, focus and
        /// reverting signals, which its items take on the inner bus): carried as Undef, on the inner and the
        /// outer bus.
        /// </summary>
        Global = Undef,
        /// <summary>
        /// Signal up to the top layer of the view and its items (the renderer's cleanup): as Global.
        /// </summary>
        ToTopLayer = Undef,
        /// <summary>
        /// Signal between the linked views of one client tab (a form's link data ping and push): the outer bus.
        /// </summary>
        ClientTab = Outer,
        /// <summary>
        /// Answer to every view of the scope the question came in (the link data ping's answer): the outer bus.
        /// </summary>
        AllInGivenScope = Outer,
        /// <summary>
        /// Signal for every view of the process (the sticky focus lock): the outer bus.
        /// </summary>
        Process = Outer
    }
}
