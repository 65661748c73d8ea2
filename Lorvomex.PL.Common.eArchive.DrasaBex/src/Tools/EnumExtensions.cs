using System;
using System.ComponentModel;
using System.Reflection;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    /// <summary>
    /// The code of an enum member (DrasaBex.SendToEArchive: upload part names, the authorization type cookie).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CodeAttribute : Attribute
    {
        public CodeAttribute(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }

    /// <summary>
    /// The code and the description of an enum member, which DrasaBex.SendToEArchive reads; a member without
    /// the attribute gives its name.
    /// </summary>
    public static class EnumExtensions
    {
        public static string GetCode(this Enum value)
        {
            return GetField(value)?.GetCustomAttribute<CodeAttribute>()?.Code ?? value.ToString();
        }

        public static string GetDescripion(this Enum value)
        {
            return GetField(value)?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }

        private static FieldInfo GetField(Enum value)
        {
            return value.GetType().GetField(value.ToString());
        }
    }
}
