/*
 * Fetches the environments visible to the current cloud account and turns them into a list of
 * companies to choose from. ExecuteOperationAsync validates settings, awaits the environments call
 * and throws on an error result. It then passes the data to GetCompanyOperationResult, which
 * applies tenant-status rules before mapping each COMPANY entry. Only the async path works;
 * ExecuteOperation throws NotSupportedException.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.DTOs.MyEnvironment;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
	public class GetOrganizationListOperation : IeArchiveOperationAsync<IEnumerable<CompanyOperationResult>, ExecuteEArchiveOperationArgs>
	{
		private IDrasaBex drasaBex;
		private IeArchiveSettingsValidator settingsValidator;

		public GetOrganizationListOperation(
			IDrasaBex drasaBex, IeArchiveSettingsValidator settingsValidator)
		{
			this.drasaBex = drasaBex;
			this.settingsValidator = settingsValidator;
		}

		public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
		{
			throw new NotSupportedException();
		}

		public async Task<IEnumerable<CompanyOperationResult>> ExecuteOperationAsync(ExecuteEArchiveOperationArgs operationArgs)
		{
			settingsValidator.ValidateSettingsPresentBeforeIntegration();

			ILorvomexCloudResult<IEnumerable<CloudEnvironmentWithCompanyData>> my = await drasaBex.GetMyEnvironmentsAsync();
			if (my.IsError())
			{
				throw new ChmuraSymfoniiResponseException(my.GetMessage());
			}

			return GetCompanyOperationResult(my.Result());
		}

		private List<CompanyOperationResult> GetCompanyOperationResult(IEnumerable<CloudEnvironmentWithCompanyData> envs)
		{
			var companyOperationResult = new List<CompanyOperationResult>();

			// A pending tenant overrides every other rule. The result is a single placeholder with
			// an empty Id and status PENDING_APPROVAL. Its name comes from the first environment
			// of any type whose status is pending, or "Brak nazwy", plus a waiting suffix. The
			// stored Type and Status are upper-cased, so "tenant" with "Pending_Approval" matches
			// the enum name PENDING_APPROVAL.
			if (envs.Any(x => x.Type.ToUpper() == "TENANT" && x.Status.ToUpper() == TenantStatus.PENDING_APPROVAL.ToString()))
			{
				return new List<CompanyOperationResult>() { new CompanyOperationResult() { Id = Guid.Empty, Name = (envs.FirstOrDefault(x => x.Status.ToUpper() == TenantStatus.PENDING_APPROVAL.ToString())?.Name ?? "Brak nazwy") + " (Oczekuje na zatwierdzenie)", NIP = "", Status = TenantStatus.PENDING_APPROVAL } };
			}

			// Any tenant that is neither waiting nor active yields an empty list, so no companies
			// are offered.
			if (envs.Any(x => x.Type.ToUpper() == "TENANT" && x.Status.ToUpper() != TenantStatus.ACTIVE.ToString()))
			{
				return companyOperationResult;
			}

			// Entries whose Type is null or is not COMPANY in any letter case are skipped, so an
			// account with only TENANT entries yields an empty list.
			foreach (var env in envs.Where(x => x.Type != null && x.Type.ToUpper() == "COMPANY"))
			{
				var reslt = MapCompanyRecordResult(env);
				companyOperationResult.Add(reslt);
			}

			return companyOperationResult;
		}

		/// <summary>
		/// Id prefers TenantId, then EnvironmentId, and otherwise Guid.Empty. For example, an empty
		/// TenantId with a set EnvironmentId gives EnvironmentId. Null Name and Identifier become
		/// empty strings. Status is always ACTIVE, because pending and inactive tenants were
		/// handled before mapping.
		/// </summary>
		static CompanyOperationResult MapCompanyRecordResult(CloudEnvironmentWithCompanyData env)
		{
			return new CompanyOperationResult
			{
				// jeśli tenant nie został uruchomiony, a record company nie został utworzony
				Id = (env.TenantId != Guid.Empty) ? env.TenantId : ((env.EnvironmentId != Guid.Empty) ? env.EnvironmentId : Guid.Empty),
				CompanyId = env.CompanyId,
				Name = env.Name ?? string.Empty,
				NIP = env.Identifier ?? string.Empty,
				Status = TenantStatus.ACTIVE
			};
		}

		public string GetOperationName()
		{
			return EArchiveOperationNames.GetOrganizationList;
		}
	}
}
