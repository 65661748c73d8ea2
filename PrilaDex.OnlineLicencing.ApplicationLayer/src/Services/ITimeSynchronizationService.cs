using System;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Services
{
    /// <summary>
    /// Źródło aktualnej daty niezależnej od zegara systemowego.
    /// </summary>
    public interface ITimeSynchronizationService
    {
        DateTime GetActualDateTime();
    }
}
