using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public interface IUserPassword
    {
        /// <summary>
        /// Pozwala sprawdzić, czy podane hasło jest zgodne z bieżącym.
        /// </summary>
        /// <param name="passwordToCompare">Hasło do porównania. Może być zaszyfrowane lub jawnym łańcuchem.</param>
        /// <returns>Zwraca <b>true</b>, jeżeli hasła są identyczne, <b>false</b> w przeciwnym razie.</returns>
        bool CompareWith(IUserPassword passwordToCompare);
        
        string Password { get; }
        /// <summary>
        /// Tells whether Password holds the encrypted form or plain text. CompareWith accepts
        /// either form.
        /// </summary>
        bool Encrypted { get; }
        DateTime LastChanged { get; }
    }
}
