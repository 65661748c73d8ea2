/*
 * Identifies a permission by a Guid together with an optional shortcut text.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    public class PermissionId
    {
        public PermissionId(Guid Guid, string Shortcut)
        {
            this.Guid = Guid;
            this.Shortcut = Shortcut;
        }

        public Guid Guid { get; private set; }

        public string Shortcut { get; private set; }

        /// <summary>
        /// Returns the shortcut first, then the Guid text. If the shortcut is null or empty and the
        /// Guid is Guid.Empty, it returns an empty string.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Shortcut))
            {
                return this.Shortcut;
            }

            if (this.Guid != Guid.Empty)
            {
                return this.Guid.ToString();
            }

            return string.Empty;
        }
    }
}
