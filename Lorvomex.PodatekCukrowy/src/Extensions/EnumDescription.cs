/*
 * Attribute that attaches display text to an enum member; EnumExtensions.GetDescription reads it
 * back and falls back to the member name when it is absent.
 */
using System;

namespace Lorvomex.PodatekCukrowy.Extensions
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumDescription : Attribute
    {
        private string description;
        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public EnumDescription(string description)
        {
            this.description = description;
        }
    }
}
