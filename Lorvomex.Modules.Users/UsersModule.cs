using Lorvomex.Common.Defs;

namespace Lorvomex.Modules.Users
{
	/// <summary>
	/// The users module of the core module list (FModules.GetCoreCMNModulesToLoad). The users, roles and permissions
	/// themselves are kept by Lorvomex.Common.Users, which starts with the session.
	/// </summary>
	public sealed class UsersModule : CModule
	{
		protected override string ModuleGuid()
		{
			return BuiltInConstants.Modules.UsersModule;
		}

		protected override string ModuleName()
		{
			return "Użytkownicy";
		}

		protected override string ModuleDesc()
		{
			return "Użytkownicy programu, ich role i uprawnienia";
		}
	}
}
