using Lorvomex.MultiCompanyActions.Interfaces.Enums;

namespace Lorvomex.MultiCompanyActions.Enums.Actions
{
    /// <summary>
    /// The known action kinds. Each is one shared instance, so actions compare them by reference
    /// as well as by Name; the names are the ones ActionFactory switches on.
    /// </summary>
    public sealed class ActionNames : IActionNames
    {
        public static readonly ActionNames DatabaseMakeBackup = new ActionNames("DatabaseMakeBackup");
        public static readonly ActionNames DatabaseConversion = new ActionNames("DatabaseConversion");
        public static readonly ActionNames UserCopy = new ActionNames("UserCopy");
        public static readonly ActionNames UserChangePassword = new ActionNames("UserChangePassword");
        public static readonly ActionNames UserCopyPermissions = new ActionNames("UserCopyPermissions");
        public static readonly ActionNames UserDelete = new ActionNames("UserDelete");
        public static readonly ActionNames UserBlock = new ActionNames("UserBlock");

        private ActionNames(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
