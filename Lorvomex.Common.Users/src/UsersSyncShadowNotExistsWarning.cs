/*
 * A serializable warning for a user whose configuration has no 'mirror' value for a given key. It
 * stores the key and a CUser copy of the user, and carries both through runtime serialization.
 */
using System;
using System.Text;
using Lorvomex.Common.Defs;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Users
{
    [Serializable]
    internal class UsersSyncShadowNotExistsWarning : UsersGeneralWarning
    {
        IUser user;
        string key;

        UsersSyncShadowNotExistsWarning() : base() { }

        /// <summary>
        /// The message puts the login at {0} and the key at {1}. LoginName is read in the base
        /// call, so a null user fails before any field is set.
        /// </summary>
        internal UsersSyncShadowNotExistsWarning(string key, IUser user) : base("Nie odnaleziono w konfiguracji użytkownika '{0}' wartości 'mirror' dla klucza '{1}", user.LoginName ,key)
        {
            this.key = key;
            this.user = new CUser(user);
        }

        public UsersSyncShadowNotExistsWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            key = information.GetString("key");
            user = (CUser)information.GetValue("user", typeof(CUser));
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("key", this.key);
            // A null user is not written, so only warnings that were created with a user carry one
            // through serialization.
            if (this.user != null)
                information.AddValue("user", new CUser(this.user));
        }

        public string Key { get { return key; } }

        public IUser User { get { return user; } }

    }
}
