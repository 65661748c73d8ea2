namespace PrilaDex.OnlineLicencing.Infrastructure
{
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using System;

    /// <summary>
    /// Adres usługi licencjonowania z konfiguracji użytkownika (klucz "ServiceAddress");
    /// bez tego ustawienia - usługa na tym komputerze.
    /// </summary>
    public class ServiceAddressProvider : IServiceAddressProvider
    {
        private const string DefaultServiceAddress = "http://localhost/OnlineLicencing/";

        private readonly IConfigurationService configurationService;

        public ServiceAddressProvider(IConfigurationService configurationService)
        {
            this.configurationService = configurationService;
        }

        public Uri ServiceAddress
        {
            get
            {
                var address = configurationService.GetConfigurationValue<string>("ServiceAddress");
                if (string.IsNullOrWhiteSpace(address))
                {
                    address = DefaultServiceAddress;
                }

                // Zasoby są podawane względem adresu, więc adres musi kończyć się znakiem '/'.
                return new Uri(address.EndsWith("/") ? address : address + "/");
            }
        }
    }
}
