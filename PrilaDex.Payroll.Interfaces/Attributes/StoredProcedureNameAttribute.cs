using System;

namespace PrilaDex.Payroll.Interfaces.Attributes
{
    /// <summary>
    /// Names the result column a property of a result row is read from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StoredProcedureNameAttribute : Attribute
    {
        public StoredProcedureNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
