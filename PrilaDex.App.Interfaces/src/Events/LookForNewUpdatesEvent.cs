using System;
using Prism.Events;

namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Published when the company database has a newer system version than the program: the payload
    /// is that version, and listeners look for an update of the program.
    /// </summary>
    public class LookForNewUpdatesEvent : PubSubEvent<Version>
    {
    }
}
