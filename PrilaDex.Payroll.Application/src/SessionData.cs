/*
 * Holds a random 12-digit session id that is regenerated on each user log-on and reset to 0 on
 * log-off. The constructor subscribes to the ILoginService events that drive both changes, so the
 * id follows the login state without further calls.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Services;
using System;
using System.Security.Cryptography;
using Unity;

namespace PrilaDex.Payroll.Application
{
    /// <summary>
    /// Usługa przechowuje informację o sesji usera
    /// </summary>
    public class SessionData : ISessionData
    {

        /// <summary>
        /// Id Sesji
        /// </summary>
        public long SessionId
        {
            get;
            private set;
        }

        private RandomNumberGenerator random;
        private IUnityContainer container;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="container"></param>
        public SessionData(IUnityContainer container)
        {
            this.container = container;

            // 0 marks "no session"; generated ids are never 0, because they start at 100000000000.
            SessionId = 0;
            random = RandomNumberGenerator.Create();

            var service = container.Resolve<ILoginService>();
            service.UserLoggingOn += Service_UserLoggingOn;
            service.UserLoggedOff += Service_UserLoggedOff;
        }

        // kasuj
        private void Service_UserLoggedOff(object sender, EventArgs e)
        {
            SessionId = 0;
        }

        // generuj
        private void Service_UserLoggingOn(object sender, EventArgs e)
        {
            GenerateId();
        }

        /// <summary>
        /// Generuje nowe Id sesji
        /// </summary>
        public void GenerateId()
        {
            long newId = 0;
            // The loop repeats only while the new id equals the current one, so each call yields
            // an id different from the previous session.
            do
            {
                newId = GenerateRandomId();

            }
            while (newId == SessionId);

            SessionId = newId;
        }

        // zwraca liczbę 12-cyfrową
        private long GenerateRandomId()
        {
            var bytes = new byte[8];
            random.GetBytes(bytes);

            // The remainder falls in the open range of ±200000000000, its absolute value lies in
            // 0..199999999999, and adding 100000000000 gives 100000000000..299999999999, always 12
            // digits. Example: -250000000005 % 200000000000 = -50000000005, abs 50000000005,
            // result 150000000005.
            var id = Math.Abs(BitConverter.ToInt64(bytes, 0) % 200000000000) + 100000000000;

            return id;
        }

    }
}
