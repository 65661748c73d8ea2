using System;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Dostawca adresu usługi licencjonowania.
    /// </summary>
    public interface IServiceAddressProvider
    {
        /// <summary>
        /// Adres bazowy usługi licencjonowania (zakończony znakiem '/').
        /// </summary>
        Uri ServiceAddress { get; }
    }
}
