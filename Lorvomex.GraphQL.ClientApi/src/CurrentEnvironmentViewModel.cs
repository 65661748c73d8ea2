/*
 * Snapshot of the current environment: its id and type, the user's identity, name, email and
 * roles, and nested company, tenant and user-property views. Any member may be null.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class CurrentEnvironmentViewModel
	{
		public UserProperties UserProperties { get; set; }

		public Guid? EnvironmentId { get; set; }

		public EnvironmentType? Type { get; set; }

		public Guid? UserId { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string Email { get; set; }

		public ICollection<RoleInfo> UserRoles { get; set; }

		public CurrentCompanyViewModel Company { get; set; }

		public CurrentTenantViewModel Tenant { get; set; }
	}
}
