/*
 * Hands out a link client as a native pointer (IntPtr).
 */
using System;

namespace PrilaDex.App.Interfaces.Links
{
    public interface ILinkClientWrapper
    {
        IntPtr GetClient();
    }
}
