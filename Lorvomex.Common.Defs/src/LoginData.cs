/*
 * Holds one login's firm group, user name, integrated flag and user identifier, with members to
 * set, reset or copy them all at once.
 */
namespace Lorvomex.Common.Defs
{
    using System;

    [Serializable]
    public class LoginData
    {
        public string FirmGroup;
        public IIdentifier  UserId;
        public string UserName;
        public bool   Integrated;

        public LoginData() 
        {
            // Set and Clear also put CIdentifier.Empty in place of null, so UserId starts
            // non-null.
            this.UserId = CIdentifier.Empty;
        }

        public LoginData(LoginData ld)
        {
            // A null ld throws NullReferenceException inside Copy.
            this.Copy(ld);
        }

        public void Set(string firmGroup, string userName, bool integrated, IIdentifier userId = null)
        {
            this.FirmGroup = firmGroup;
            this.UserName  = userName;
            this.Integrated= integrated;
            
            if (userId == null)
                this.UserId = CIdentifier.Empty;
            else
                this.UserId = userId;
        }

        public void Clear()
        {
            this.FirmGroup = null;
            this.UserName  = null;
            this.Integrated= false;
            this.UserId    = CIdentifier.Empty;
        }

        public void Copy(LoginData ld)
        {
            this.FirmGroup = ld.FirmGroup;
            this.Integrated= ld.Integrated;
            // Assigning the interface reference makes both objects share the same identifier
            // instance.
            this.UserId    = ld.UserId;
            this.UserName  = ld.UserName;
        }
    }
}
