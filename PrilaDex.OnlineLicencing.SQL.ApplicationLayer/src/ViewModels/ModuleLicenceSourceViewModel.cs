/*
 * Holds one row of the module list: a module code, its local and external licence (either may be
 * null), and the source chosen for it.
 */
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
	public class ModuleLicenceSourceViewModel : DevExpress.Mvvm.ViewModelBase
	{
		public Licence ExternalLicence
		{
			get;
			set;
		}
		public LicenceSource LicenceSource
		{
			get;
			set;
		}
		public Licence LocalLicence
		{
			get;
			set;
		}
		public string ModuleCode
		{
			get;
			set;
		}
	}
}
