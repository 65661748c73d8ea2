/*
 * Data for a registration request: application, company and target details, creation time,
 * registration id, and the licences and tokens to register. The two static helpers compare the
 * licence numbers or token numbers of two requests without regard to order.
 */
using System;
using System.Xml.Serialization;
using System.Linq;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class RegistrationData
    {
        public RegistrationData()
        {
            // The constructor creates both collections, so the comparison helpers can read Items
            // without the caller setting them up first.
            LicencesToRegister = new LicencesToRegister();
            Tokens = new Tokens();
        }
        public ApplicationInfo ApplicationInfo { get; set; }
        public CompanyData CompanyData { get; set; }
        [XmlAttribute]
        public DateTime Created { get; set; }
        public LicencesToRegister LicencesToRegister { get; set; }
        public Guid RegistrationId { get; set; }
        public TargetInfo TargetInfo { get; set; }
        public Tokens Tokens { get; set; }
        [XmlAttribute]
        public string Version { get; set; }

        /// <summary>
        /// First the counts must match. Then each licence number from the second request must occur
        /// exactly once in the first. Example: first {A, A}, second {A, B}: the counts are equal,
        /// but A occurs twice in the first, so the result is false.
        /// </summary>
        public static bool HaveSameLicencesToRegister(RegistrationData registrationData1, RegistrationData registrationData2)
        {
            if (registrationData1.LicencesToRegister.Items.Count != registrationData2.LicencesToRegister.Items.Count)
            {
                return false;
            }

            foreach (var licenceToRegister in registrationData2.LicencesToRegister.Items)
            {
                // "Exactly once" means that a number repeated in the first request makes the
                // result false.
                if (registrationData1.LicencesToRegister.Items.Count(l => l.LicenceNumber == licenceToRegister.LicenceNumber) != 1)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the same rule as HaveSameLicencesToRegister, applied to Token.Number.
        /// </summary>
        public static bool HaveSameTokens(RegistrationData registrationData1, RegistrationData registrationData2)
        {
            if (registrationData1.Tokens.Items.Count != registrationData2.Tokens.Items.Count)
            {
                return false;
            }

            foreach (var token in registrationData2.Tokens.Items)
            {
                // A token number that appears twice in the first request fails this check.
                if (registrationData1.Tokens.Items.Count(t => t.Number == token.Number) != 1)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
