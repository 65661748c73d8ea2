/*
 * Logging contract with four levels: Debug, Info, Warn and Error. Each level takes an exception, a
 * message, or both; the caller picks the level, and the three overloads differ only in what is
 * passed.
 */
using System;

namespace Lorvomex.PodatekCukrowy.Interfaces.Services
{
    public interface ILogService
    {
        void Debug(Exception exception);
        void Debug(string message, Exception exception);
        void Debug(string message);

        void Error(Exception exception);
        void Error(string message, Exception exception);
        void Error(string message);

        void Info(Exception exception);
        void Info(string message, Exception exception);
        void Info(string message);

        void Warn(Exception exception);
        void Warn(string message, Exception exception);
        void Warn(string message);
    }
}
