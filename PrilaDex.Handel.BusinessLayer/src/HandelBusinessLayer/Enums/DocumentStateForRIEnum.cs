/*
 * Three reactions, each with Polish display text, ranging from only showing a message to stopping
 * the save or asking whether to continue.
 */
using System.ComponentModel;

namespace PrilaDex.HandelBusinessLayer.Enums
{
    public enum DocumentStateForRIEnum
    {
        [Description("Wyświetl komunikat")]
        ShowMessage = 0,
        [Description("Wyświetl komunikat i zatrzymaj zapis")]
        ShowMessageAndStop = 1,
        [Description("Wyświetl komunikat i zapytaj czy kontynuować")]
        ShowMessageAndAsk = 2
    }
}
