namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Repozytorium danych rejestracji z usuwaniem danych.
    /// </summary>
    public interface IRegistrationDataRepository2 : IRegistrationDataRepository
    {
        void DeleteRegistrationData();

        void DeleteRegistrationDataTemp();
    }
}
