using Lorvomex.GraphQL.ClientApi;
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.Helpers
{
	/// <summary>
	/// Builds a mutation that creates an organization and asks back for tenant id, status and the
	/// new company's id, name and identifier.
	/// </summary>
	public static class CreateOrganizationMutationBuilder
	{
		/// <summary>
		/// The identifier type defaults to NIP and the address may stay null.
		/// </summary>
		public static MutationQueryBuilder Build(string name, string identifier, AddressInput address = null, IdentifierType identifierType = IdentifierType.NIP)
		{
			CreateNewOrganizationInput input = new()
			{
				Name = name,
				Identifier = identifier,
				IdentifierType = identifierType,
				Address = address
			};

			CreateNewOrganizationResponseQueryBuilder returnValue = new CreateNewOrganizationResponseQueryBuilder()
				.WithTenantId()
				.WithStatus()
			.WithCompany(new CompanyQueryBuilder()
				.WithId()
				.WithName()
				.WithIdentifier());


			MutationQueryBuilder query = new MutationQueryBuilder()
				.WithCreateNewOrganization(returnValue, input);

			return query;
		}

	}

	/// <summary>
	/// Builds a create-company mutation for an existing tenant, always with a NIP identifier,
	/// returning the company fields and its tenant id.
	/// </summary>
	public static class CreateCompanyMutationBuilder
	{
		public static MutationQueryBuilder Build(Guid tenantId, string name, string nip, bool isDemo)
		{
			CreateCompanyRequest input = new()
			{
				TenantId = tenantId,
				Identifier = nip,
				IdentifierType = IdentifierType.NIP,
				Name = name,
				IsDemo = isDemo
			};

			CompanyQueryBuilder returnValue =
			 new CompanyQueryBuilder()
				.WithId()
				.WithName()
				.WithIdentifier()
				.WithIdentifierType()
				.WithTenant(new TenantResponseQueryBuilder()
				.WithId());

			MutationQueryBuilder query = new MutationQueryBuilder()
								.WithCreateCompany(returnValue, input);

			return query;
		}

	}
}
