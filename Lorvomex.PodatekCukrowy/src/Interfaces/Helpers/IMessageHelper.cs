/*
 * Contract for showing a message, an exception, or a message paired with an exception.
 */
using System;

namespace Lorvomex.PodatekCukrowy.Interfaces.Helpers
{
    public interface IMessageHelper
    {
        void ShowMessage(Exception ex);
        void ShowMessage(string message, Exception ex);
        void ShowMessage(string message);
    }
}
