using Lorvomex.Common.Defs;

namespace Lorvomex.Modules.About
{
	/// <summary>
	/// The About module of the CMN program's module list (CMNLibs_MSSQL.GetModulesToLoad), required there.
	/// </summary>
	public sealed class AboutModule : CModule
	{
		protected override string ModuleGuid()
		{
			return BuiltInConstants.Modules.AboutModule;
		}

		protected override string ModuleName()
		{
			return "O programie";
		}

		protected override string ModuleDesc()
		{
			return "Informacje o programie";
		}
	}
}
