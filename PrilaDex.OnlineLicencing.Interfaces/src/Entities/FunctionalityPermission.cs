using System;
using System.Diagnostics.CodeAnalysis;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Names a permission within a module functionality by shortcut or by Guid; equality uses
    /// whichever form the left operand holds.
    /// </summary>
    public class FunctionalityPermission
    {
        /// <summary>Initializes a new instance of the FunctionalityPermission class with permission shortcut.</summary>
        /// <param name="moduleCode"></param>
        /// <param name="functionalityCode"></param>
        /// <param name="permissionShortcut"></param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public FunctionalityPermission(string moduleCode, string functionalityCode, string permissionShortcut)
        {
            // Null codes become empty strings, and the setters are private, so GetHashCode and
            // comparisons never meet a null code.
            ModuleCode = moduleCode ?? string.Empty;
            FunctionalityCode = functionalityCode ?? string.Empty;
            // Guid.Empty marks this instance as shortcut-based for equality.
            Permission = new PermissionId(Guid.Empty, permissionShortcut);
        }

        /// <summary>Initializes a new instance of the FunctionalityPermission class with permission guid.</summary>
        /// <param name="moduleCode"></param>
        /// <param name="functionalityCode"></param>
        /// <param name="permissionGuid"></param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public FunctionalityPermission(string moduleCode, string functionalityCode, Guid permissionGuid)
        {
            ModuleCode = moduleCode ?? string.Empty;
            FunctionalityCode = functionalityCode ?? string.Empty;
            // An empty shortcut marks this instance as Guid-based for equality.
            Permission = new PermissionId(permissionGuid, string.Empty);
        }

        /// <summary>Implements the operator ==</summary>
        /// <param name="rel1">left operand to compare</param>
        /// <param name="rel2">right operand to compare</param>
        /// <returns>true if left operand is equal to right operand, false othervise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static bool operator ==(FunctionalityPermission rel1, FunctionalityPermission rel2)
        {
            // The casts to object keep these null checks from calling this operator again, which
            // would recurse without end.
            if ((object)rel1 == null && (object)rel2 == null)
            {
                return true;
            }

            if ((object)rel1 == null && (object)rel2 != null)
            {
                return false;
            }

            if ((object)rel1 != null && (object)rel2 == null)
            {
                return false;
            }

            // Codes compare ordinally and case-sensitively. The permission test takes its mode
            // from rel1 only: with an empty Guid it compares shortcuts, with an empty shortcut it
            // compares Guids.
            return string.Equals(rel1.ModuleCode, rel2.ModuleCode) &&
                   string.Equals(rel1.FunctionalityCode, rel2.FunctionalityCode) &&
            // shortcut or guid
                   ((Guid.Empty == rel1.Permission.Guid && string.Equals(rel1.Permission.Shortcut, rel2.Permission.Shortcut)) ||
                    (string.IsNullOrEmpty(rel1.Permission.Shortcut) && Equals(rel1.Permission.Guid, rel2.Permission.Guid)));
        }

        /// <summary>Implements the operator !=</summary>
        /// <param name="rel1">left operand to compare</param>
        /// <param name="rel2">right operand to compare</param>
        /// <returns>
        /// true if left operand is not equal to right operand; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static bool operator !=(FunctionalityPermission rel1, FunctionalityPermission rel2)
        {
            // Defined through == so null handling stays the same both ways.
            return !(rel1 == rel2);
        }

        /// <summary>Serves as a hash function for a particular type.</summary>
        /// <returns>A hash code for the current FunctionalityPermission.</returns>
        public override int GetHashCode()
        {
            return ModuleCode.GetHashCode() ^ FunctionalityCode.GetHashCode() ^ Permission.GetHashCode();
        }

        /// <summary>Determines whether the specified System.Object is equal to the current System.Object.</summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>
        /// true if the specified System.Object is equal to the current
        /// System.Object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null or a different type fails the first test, so the cast never runs on them.
            return ((obj as FunctionalityPermission) != null) && (this == (FunctionalityPermission)obj);
        }

        /// <summary>Converts the value of the current FunctionalityPermission object to its equivalent string representation.</summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override string ToString()
        {
            return string.Format("Module [{0}], Functionality [{1}], Permisssion [{2}]", ModuleCode == null ? string.Empty : ModuleCode, FunctionalityCode == null ? string.Empty : FunctionalityCode, Permission.ToString());
        }

        /// <summary>Gets Module code.</summary>
        public string ModuleCode { get; private set; }

        /// <summary>Gets Functionality code.</summary>
        public string FunctionalityCode { get; private set; }

        /// <summary>Gets Functionality permission.</summary>
        public PermissionId Permission { get; private set; }
    }
}
