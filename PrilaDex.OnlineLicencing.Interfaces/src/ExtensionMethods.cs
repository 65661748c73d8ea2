using System;
using System.Linq;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Query helpers over LicenceData. Each one treats a null Licences container as having no
    /// licences and returns false instead of throwing.
    /// </summary>
    public static class LicenceDataExtensionMethods
    {
        /// <summary>
        /// Okreœla, czy dane s³ownikowe zawieraj¹ licencje o okreœlonym <see cref="Licence.Kind"/>
        /// </summary>
        /// <param name="licenceData">Dane licencyjne, w których nale¿y szukaæ</param>
        /// <param name="kind">
        /// Wartoœæ <see cref="Licence.Kind"/> do sprawdzenia. 
        /// Jeœli dane licencyjne zawieraj¹ przynajmniej jedn¹ licencjê z tak¹ cech¹ 
        /// magiczn¹, to metoda zwraca wartoœæ true.
        /// </param>
        /// <returns>
        /// true, jeœli dane licencyjne zawieraj¹ przynajmniej jedn¹ licencjê maj¹c¹ identyczn¹ cechê magiczn¹ jak
        /// wskazana w parametrze kind, false - w przeciwnym przypadku.
        /// </returns>
        public static bool HasAnyLicencesWithKind(this LicenceData licenceData, string kind)
        {
            // Kind is compared ordinally and case-sensitively. A null kind matches only licences
            // whose Kind is also null.
            return licenceData.Licences != null && licenceData.Licences.Items.Any(l => String.Equals(l.Kind, kind));
        }

        /// <summary>
        /// Określa, czy dane licencyjne zawierają licencje rodzaju "Demo"
        /// </summary>
        /// <param name="licenceData">Dane licencyjne, w których nale¿y szukaæ</param>
        /// <returns>
        /// true, jeśli dane licencyjne zawierają przynajmniej jedną licencję rodzaju "Demo", false - w przeciwnym przypadku.
        /// </returns>
        public static bool HasAnyDemoLicences(this LicenceData licenceData)
        {
            // Kind must be exactly "Demo", so a licence with Kind "demo" does not count.
            return licenceData.HasAnyLicencesWithKind("Demo");
        }

        /// <summary>
        /// Okreœla, czy dane s³ownikowe zawieraj¹ licencje 'wielofirmowe'.
        /// </summary>
        /// <param name="licenceData">Dane licencyjne, w których nale¿y szukaæ</param>
        /// <returns>
        /// true, jeœli dane licencyjne zawieraj¹ przynajmniej jedn¹ licencjê wielofirmow¹.
        /// </returns>
        public static bool HasAnyMultiCompanyLicences(this LicenceData licenceData)
        {
            return licenceData.Licences != null && licenceData.Licences.Items.Any(l => l.MultiCompany);
        }
    }

    public static class FunctionalityExtensionMethods
    {
        /// <summary>
        /// Returns null when Numbers is null or no entry has the key. SingleOrDefault throws if two
        /// entries share the key, so keys must be unique.
        /// </summary>
        public static IntValue GetIntValue(this Functionality functionality, string key)
        {
            if (functionality.Numbers == null)
            {
                return null;
            }

            return functionality.Numbers.SingleOrDefault(i => String.Equals(i.Key, key));
        }

        /// <summary>
        /// Same lookup, with the text parsed as an Int32. "12" gives 12, while "1.5", "abc" or a
        /// null Value give null. Duplicate keys still throw.
        /// </summary>
        public static int? GetIntValueInt(this Functionality functionality, string key)
        {
            int returnValue;
            IntValue intValue;

            if (functionality.Numbers != null && 
                (intValue = functionality.Numbers.SingleOrDefault(i => String.Equals(i.Key, key))) != null && 
                Int32.TryParse(intValue.Value, out returnValue))
            {
                return returnValue;
            }

            return null;
        }

        public static StringValue GetStringValue(this Functionality functionality, string key)
        {
            if (functionality.Strings == null)
            {
                return null;
            }

            return functionality.Strings.SingleOrDefault(i => String.Equals(i.Key, key));
        }

        public static bool IsAvailable(this Functionality functionality)
        {
            // Only the dates are compared, in local time. A ValidTo of today at 00:00 therefore
            // still counts as available for the whole day.
            return functionality.Enabled && functionality.ValidTo.Date >= DateTime.Now.Date;
        }
    }
}
