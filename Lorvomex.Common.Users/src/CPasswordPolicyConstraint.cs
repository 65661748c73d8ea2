using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Abstract class that describes password policy constraint.
    /// </summary>
    [Serializable]
    [PasswordPolicyConstraintEditor("Lorvomex.Common.Users.UI.PasswordPolicyEditors.DefaultPasswordPolicyEditor")]
    public abstract class CPasswordPolicyConstraint : IPasswordPolicyConstraint, ICloneable, ICopyFrom
    {
        /// <summary>
        /// Equality and the hash code depend only on this name.
        /// </summary>
        private string name;
        private IPasswordPolicy parent;
        /// <summary>
        /// Validates a specified password and a specified user against the constraint.
        /// </summary>
        /// <param name="password">The password that will be validated.</param>
        /// <param name="user">The user that will be validated.</param>
        /// <returns>A result of the validation process.</returns>
        public abstract IResult Validate(IUserPassword password, IUser user);

        /// <summary>
        /// Initializes a new instance of the CPasswordPolicyConstraint class.
        /// </summary>
        /// <param name="name">The constraint's name.</param>
        /// <param name="parent">The parent of the constraint.</param>
        public CPasswordPolicyConstraint(string name, IPasswordPolicy parent)
        {
            this.name = name;
            this.parent = parent;
        }

        /// <summary>
        /// Gets or sets the name of the constraint.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Gets or sets the parent of the constraint.
        /// </summary>
        public IPasswordPolicy Parent 
        {
            get { return parent; }
            set { parent = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Clones current instance of the class.
        /// </summary>
        /// <returns>A shallow copy of the CPasswordPolicyConstraint class.</returns>
        public object Clone()
        {
            // This is a shallow copy, so the clone shares the same Parent instance as the
            // original.
            return this.MemberwiseClone();
        }
        #endregion

        #region ICopyFrom member

        /// <summary>
        /// Copies properties of a specified object to the current instance of the class.
        /// </summary>
        /// <param name="source">The source object.</param>
        public virtual void CopyFrom(object source)
        {
            // Only the name is copied and Parent is kept. Sources of any other type are ignored.
            if (source is CPasswordPolicyConstraint)
            {
                this.name = ((CPasswordPolicyConstraint)source).Name;
            }
        }
        #endregion
        
        /// <summary>
        /// Checks whether the class equals a specified object.
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>True if the class equals the object. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            CPasswordPolicyConstraint c = obj as CPasswordPolicyConstraint;
            // Equality here is by name only. Derived classes add their own fields to the
            // comparison.
            return c == null ? false : Name==c.Name;
        }
        /// <summary>
        /// Gets the hash code for the class.
        /// </summary>
        /// <returns>An integer with the hash code.</returns>
        public override int GetHashCode()
        {
            // A null name throws here. Renaming a constraint while it is in a hashed collection
            // changes its hash.
            return this.name.GetHashCode();
        }
    }
}
