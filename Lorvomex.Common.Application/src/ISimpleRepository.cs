/*
 * Contract for a disposable store that reads, saves, protects and unprotects a single T value.
 */
using System;

namespace Lorvomex.Common.Application
{
    public interface ISimpleRepository<T> : IDisposable
    {
        T ReadData();
        void SaveData(T data);
        void Protect();
        void Unprotect();
    }
}
