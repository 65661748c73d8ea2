/*
 * Registers a module that loads the conflict subsystem when it is constructed and, once prepared,
 * subscribes to the login service so that pending business-object conflicts are checked whenever a
 * user logs on.
 */
using System;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace Lorvomex.Modules.Conflicts
{
    /// <summary>
    /// Moduł obsługi konfliktów
    /// </summary>
    public sealed class ConflictsModule : CModule
    {
        private const string GUID = "{1DB6DEA8-0685-4c46-A9AF-59CCE0752038}";

        public ConflictsModule()
        {
            // Ładuj moduł
            FConflicts.StaticConstruct();
        }

        protected override string ModuleGuid()
        {
            return (GUID);
        }

        protected override string ModuleName()
        {
            return ("Konflikty obiektów biznesowych");
        }

        protected override string ModuleDesc()
        {
            return ("Obsługa sytuacji konfliktowych obiektów biznesowych");
        }

        public override IResult InternalPrepare()
        {
            // The handler is attached before the base preparation runs, and the base result is
            // returned unchanged.
            FLoginService.UserLoggedOn += FLoginService_UserLoggedOn;

            return (base.InternalPrepare());
        }

        private IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
        {
            // The conflict check's result becomes this handler's return value, so it goes back to
            // the code that raises the logon event.
            return (FConflicts.CheckPendingConflicts());
        }
    }
}
