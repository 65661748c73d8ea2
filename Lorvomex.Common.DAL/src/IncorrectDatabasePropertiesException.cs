/*
 * Defines two serializable exceptions about database properties. The first carries a property's
 * name, current value and recommended value; it puts all three into its message and also keeps
 * them as properties. GetObjectData writes those three values and the protected constructor reads
 * them back under the same keys, so they survive serialization across a process boundary. The
 * second exception reports that fixing such a property was skipped, and keeps the property name
 * only inside its message.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Niepoprawna wartość właściwości bazy danych (np. compatibility level) wraz z wartością zalecaną.
    /// </summary>
    [Serializable]
    public class IncorrectDatabasePropertiesException : EVRIVIKException
    {
        /// <summary>
        /// The three arguments follow the format text in the order name, current value, recommended
        /// value, matching placeholders {0}, {1} and {2}.
        /// </summary>
        public IncorrectDatabasePropertiesException(string properitesName, string properitesValue, string properitesRecomendedValue)
            : base("Niepoprawna wartość właściwości bazy danych '{0}': '{1}', zalecana wartość: '{2}'", properitesName, properitesValue, properitesRecomendedValue)
        {
            ProperitesName = properitesName;
            ProperitesValue = properitesValue;
            ProperitesRecomendedValue = properitesRecomendedValue;
        }

        protected IncorrectDatabasePropertiesException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These keys must match the ones written in GetObjectData exactly.
            // SerializationInfo.GetString throws when a key is absent, so renaming one side breaks
            // deserialization.
            ProperitesName = info.GetString("ProperitesName");
            ProperitesValue = info.GetString("ProperitesValue");
            ProperitesRecomendedValue = info.GetString("ProperitesRecomendedValue");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data goes in first, so the message and other exception state are serialized
            // along with the three properties.
            base.GetObjectData(info, context);
            info.AddValue("ProperitesName", ProperitesName);
            info.AddValue("ProperitesValue", ProperitesValue);
            info.AddValue("ProperitesRecomendedValue", ProperitesRecomendedValue);
        }

        /// <summary>
        /// Nazwa właściwości.
        /// </summary>
        public string ProperitesName { get; private set; }

        /// <summary>
        /// Bieżąca wartość właściwości.
        /// </summary>
        public string ProperitesValue { get; private set; }

        /// <summary>
        /// Zalecana wartość właściwości.
        /// </summary>
        public string ProperitesRecomendedValue { get; private set; }
    }

    /// <summary>
    /// Użytkownik zrezygnował z poprawienia właściwości bazy danych (compatibility level).
    /// </summary>
    [Serializable]
    public class SkippedCorrectCLException : EVRIVIKException
    {
        /// <summary>
        /// A null property gives an empty name in the message instead of a NullReferenceException
        /// while the base-call arguments are built.
        /// </summary>
        public SkippedCorrectCLException(IncorrectDatabasePropertiesException property)
            : base("Pominięto poprawienie właściwości bazy danych '{0}'", property != null ? property.ProperitesName : string.Empty)
        {
        }

        /// <summary>
        /// Only the base state is restored, because this exception stores no fields of its own.
        /// </summary>
        protected SkippedCorrectCLException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
