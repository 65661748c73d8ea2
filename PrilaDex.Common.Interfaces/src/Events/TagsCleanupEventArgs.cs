/*
 * Event arguments carrying a single read-only Owner string, fixed when the event is raised.
 */
using System;

namespace PrilaDex.Common.Interfaces.Events
{
    public class TagsCleanupEventArgs : EventArgs
    {
        public string Owner { get; }

        public TagsCleanupEventArgs(string owner)
        {
            Owner = owner;
        }
    }
}
