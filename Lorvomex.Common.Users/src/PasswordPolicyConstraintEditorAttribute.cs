using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Represents an attribute which is used to show a constraint editor for password policy constraint class.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class PasswordPolicyConstraintEditorAttribute : global::System.Attribute
    {
        /// <summary>
        /// Only the type's full name is stored, so both constructors yield the same kind of value.
        /// </summary>
        private string classType;
        /// <summary>
        /// Initializes a new instance of the PasswordPolicyConstraintEditorAttribute class.
        /// </summary>
        /// <param name="classType">The type of editor.</param>
        public PasswordPolicyConstraintEditorAttribute(global::System.Type classType)
        {
            // Throws for a type that does not derive from IPasswordPolicyConstraintEditor.
            if (!typeof(IPasswordPolicyConstraintEditor).IsAssignableFrom(classType)) { throw new System.Exception("Wrong ClassType."); }
            this.classType = classType.FullName;
        }
        /// <summary>
        /// Initializes a new instance of the PasswordPolicyConstraintEditorAttribute class.
        /// </summary>
        /// <param name="classType">a string with class name.</param>
        public PasswordPolicyConstraintEditorAttribute(string classType)
        {
            // The string form is not checked. It can name a type from an assembly this one does
            // not reference.
            this.classType = classType;
        }
        /// <summary>
        /// Gets or sets a string with class name.
        /// </summary>
        public string ClassType 
        {
            get { return classType; }
            set { classType = value; }
        }
    }
}
