/*
 * Refreshes the Polish administrative division data in the Common database from the TERYT web
 * service. Update builds a DataTable through GetPolishAdministartiveDivision and hands the whole
 * table to the repository's Update. GetPolishAdministartiveDivision opens one channel, asks for
 * the provinces and then, for each province, its districts and communes, writing one row per
 * commune. The table's column order must match the object arrays added as rows.
 */
using PrilaDex.Common.Business.Interfaces.Dictionaries.Repositories;
using PrilaDex.Common.Business.Interfaces.Dictionaries.Services;
using PrilaDex.Common.Business.Interfaces.TerytAPI_ServiceReference;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Services
{
	public class GUSPolishAdministrativeDivisionService : IPolishAdministrativeDivisionService
	{
		private IPolishAdministrativeDivisionRepository polishAdministrativeDivisionRepository;

		public GUSPolishAdministrativeDivisionService(IPolishAdministrativeDivisionRepository polishAdministrativeDivisionRepository)
		{
			this.polishAdministrativeDivisionRepository = polishAdministrativeDivisionRepository;
		}
		/// <summary>
		/// Pobiera dane aktualizacyjne z GUS, a następnie zapisuje do bazy Common.
		/// Aktualizuje tylko rekordy z listy unikalnych par(voivodeship, county, municipality).
		/// Pozostałe rekordy w tabeli nie ulegają zmianie!
		/// </summary>
		public void Update()
		{
			UpdatePolishAdministartiveDivision(GetPolishAdministartiveDivision());
		}
		/// <summary>
		/// Pobiera strukturę podziału administracyjnego Polski.
		/// </summary>
		private DataTable GetPolishAdministartiveDivision()
		{
			DataTable polishAdministartiveDivision = new DataTable();
			polishAdministartiveDivision.Columns.AddRange(new DataColumn[]{
				new DataColumn(@"Id", typeof(int)),
				new DataColumn(@"Province", typeof(string)),
				new DataColumn(@"ProvinceCode", typeof(string)),
				new DataColumn(@"District", typeof(string)),
				new DataColumn(@"DistrictCode", typeof(string)),
				new DataColumn(@"Commune", typeof(string)),
				new DataColumn(@"CommuneCode", typeof(string)),
				new DataColumn(@"CommuneKind", typeof(string))
			});
			// Row ids are sequential from 1 across all provinces, so they are only positions in
			// this table, not keys kept between runs.
			int id = 1;

			ITerytWs1 service = TerytService().CreateChannel();
			// When CzyZalogowany returns false, the empty table with its columns is returned, so
			// the repository is still called, with no rows.
			if(!service.CzyZalogowany())
			{
				return polishAdministartiveDivision;
			}

			var provinciesTerytAPI = service.PobierzListeWojewodztw(System.DateTime.Now);
			foreach(var provinceTerytAPI in provinciesTerytAPI)
			{
				var entities = service.PobierzGminyiPowDlaWoj(provinceTerytAPI.WOJ, System.DateTime.Now);

				// One response mixes both levels: entries with a null GMI are districts and the
				// rest are communes, and each commune is linked to its district by matching POW
				// within the same province.
				var districtTerytAPI = entities.Where(cd => cd.GMI == null);
				var communiesTerytAPI = entities.Where(cd => cd.GMI != null);

				foreach(var communeTerytAPI in communiesTerytAPI)
				{
					var districtEntity = districtTerytAPI.FirstOrDefault(d => d.POW == communeTerytAPI.POW);

					// Codes are built by concatenation: the district code is the province code
					// plus POW, and the commune code adds GMI and RODZ; for example WOJ "02", POW
					// "01", GMI "01" and RODZ "1" give "0201" and "0201011".
					polishAdministartiveDivision.Rows.Add(new object[]
					{
						id++,
						provinceTerytAPI.NAZWA,
						provinceTerytAPI.WOJ,
						districtEntity.NAZWA,
						provinceTerytAPI.WOJ + communeTerytAPI.POW,
						communeTerytAPI.NAZWA,
						provinceTerytAPI.WOJ + communeTerytAPI.POW + communeTerytAPI.GMI + communeTerytAPI.RODZ,
						communeTerytAPI.NAZWA_DOD
					});
				}
			}

			return polishAdministartiveDivision;
		}
		/// <summary>
		/// Aktualizuje tylko rekordy z listy unikalnych par(voivodeship, county, municipality).
		/// Pozostałe rekordy w tabeli nie ulegają zmianie!
		/// </summary>
		private void UpdatePolishAdministartiveDivision(DataTable polishAdministartiveDivision)
		{
			polishAdministrativeDivisionRepository.Update(polishAdministartiveDivision);
		}
		/// <summary>
		/// Tworzy channel do obsługi serwisu TERYT.
		/// </summary>
		public static ChannelFactory<ITerytWs1> TerytService()
		{
			// The endpoint named "custom" is read from the application's WCF configuration, and
			// the username and password credentials are attached to every channel this factory
			// creates.
			ChannelFactory<ITerytWs1> channelFactory = new ChannelFactory<ITerytWs1>("custom");
			channelFactory.Credentials.UserName.UserName = "<TERYT_USERNAME>";
			channelFactory.Credentials.UserName.Password = "<TERYT_PASSWORD>";

			return channelFactory;
		}
	}
}
