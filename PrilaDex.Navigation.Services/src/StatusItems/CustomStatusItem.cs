/*
 * Status item that carries arbitrary content and passes null for all three base arguments.
 * AddStatusItemDirect creates these.
 */
using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services.StatusItems
{
    public class CustomStatusItem : BaseStatusItem
    {
        public Object Content { get; private set; }

        public CustomStatusItem(Object content) : base(null, null, null)
        {
            Content = content;
        }
    }
}
