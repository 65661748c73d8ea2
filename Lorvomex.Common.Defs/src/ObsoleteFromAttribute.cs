using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Podaje wersję, od której element oznaczony <see cref="ObsoleteAttribute"/> jest przestarzały.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class ObsoleteFromAttribute : Attribute
    {
        private readonly Version version;
        private readonly bool isError;

        /// <param name="version">Wersja, od której element jest przestarzały (np. "15.0.990.0")</param>
        public ObsoleteFromAttribute(string version) : this(version, false)
        {
        }

        /// <param name="version">Wersja, od której element jest przestarzały (np. "15.0.990.0")</param>
        /// <param name="error">Jak w <see cref="ObsoleteAttribute.IsError"/>: czy użycie elementu jest błędem</param>
        public ObsoleteFromAttribute(string version, bool error)
        {
            this.version = new Version(version);
            this.isError = error;
        }

        /// <summary>
        /// Wersja, od której element jest przestarzały
        /// </summary>
        public Version Version
        {
            get { return this.version; }
        }

        /// <summary>
        /// Czy użycie elementu jest błędem
        /// </summary>
        public bool IsError
        {
            get { return this.isError; }
        }
    }
}
