/*
 * Shows the add-in's messages in a modal Windows Forms message box under one fixed caption; the
 * exception overloads first append the exception's message and stack trace, each on a new line.
 */
using System;

using System.Windows.Forms;

using Lorvomex.PodatekCukrowy.Interfaces.Helpers;

namespace Lorvomex.PodatekCukrowy.Helpers
{
    public class MessageHelper : IMessageHelper
    {
        public void ShowMessage(Exception ex)
        {
            ShowMessage("Wystąpił nieoczekiwany błąd dodatku.", ex);
        }

        public void ShowMessage(string message, Exception ex)
        {
            string fullMessage = $"{message}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}";
            ShowMessage(fullMessage);
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message, "Instalator Smart BI - podatek cukrowy");
        }



    }
}
