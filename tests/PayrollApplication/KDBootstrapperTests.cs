using System.Linq;
using PrilaDex.Payroll.Application;
using Prism.Modularity;
using Xunit;

namespace Backend.Tests.PayrollApplication
{
	/// <summary>
	/// The payroll application's start (PrilaDex.Payroll.Application's KDBootstrapper) names the Prism modules it loads in its
	/// module catalog; the SQL modules of this program are among them.
	/// </summary>
	public class KDBootstrapperTests
	{
		class Bootstrapper : KDBootstrapper
		{
			public ModuleCatalog Catalog()
			{
				var catalog = new ModuleCatalog();
				ConfigureModuleCatalog(catalog);
				return catalog;
			}
		}

		[Fact]
		public void CatalogHoldsTheSqlModulesAndLeavesNotificationsOutOfTheOleVersion()
		{
			var full = new Bootstrapper().Catalog().Modules.Select(m => m.ModuleName).ToList();
			var ole = new Bootstrapper { isOleVersion = true }.Catalog().Modules.Select(m => m.ModuleName).ToList();

			Assert.Subset(full.ToHashSet(), new[] { "OnlineLicencingSQLModule", "CompanySQLModule", "DatabaseSQLModule", "UsersExtendedSQLModule", "AdministrationSQLModule", "MetadataModule" }.ToHashSet());
			Assert.Contains("NotificationsModule", full);
			Assert.Contains("PayrollRemindersModule", full);
			Assert.Equal(full.Except(new[] { "NotificationsModule", "PayrollRemindersModule" }), ole);
		}
	}
}
