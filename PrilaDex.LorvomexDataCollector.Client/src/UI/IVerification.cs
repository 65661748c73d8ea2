using System;
using System.Windows.Forms;

namespace PrilaDex.LorvomexDataCollector.Client.UI
{
    /// <summary>
    /// Sprawdzanie pól formularza przed jego zatwierdzeniem: każde pole rejestruje swoją kontrolkę
    /// i sposób odczytu wartości; formularz sprawdza je wszystkie (wymagalność, wyrażenie regularne).
    /// </summary>
    public interface IVerification
    {
        void Register(Field field, Control control, Func<string> value);
    }
}
