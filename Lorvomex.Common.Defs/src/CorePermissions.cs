namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Operacje (uprawnienia) programu sprawdzane przez wspólne ekrany; wartością jest skrót operacji.
	/// </summary>
	public static class CorePermissions
	{
		/// <summary>
		/// Zarządzanie parametrami pracy firmy
		/// </summary>
		public const string ParametersManagement = "ZarządzanieParametrami";
	}
}
