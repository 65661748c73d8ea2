/*
 * Outcomes of the organization-creation pre-check. They tell whether a tenant with the same NIP
 * exists and whether the user's email matches the Salesforce main contact exactly or only by
 * domain.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Response codes for CreateNewOrganizationPreCheck query.")]
    public enum PreCheckResponseCode
    {
        /// <summary>
        /// NO_TENANT_FOUND is 0, so a default value reads as no conflict. The descriptions below
        /// embed CR-LF pairs and so span several lines.
        /// </summary>
        [Description("No conflicts found - can proceed with organization creation.")]
        NO_TENANT_FOUND,

        [Description("Salesforce Account exists for the given NIP, no tenant exists yet.\r\nUser email matches exactly with Salesforce main contact.\r\nResponse contains Salesforce account data to pre-fill the form.")]
        SALESFORCE_ACCOUNT_FOUND,

        [Description("Tenant with the same NIP already exists.\r\nUser can choose to create a duplicate or cancel.")]
        TENANT_ALREADY_EXISTS,

        [Description("Salesforce Account exists, tenant with the same NIP already exists.\r\nUser email matches exactly with Salesforce main contact.\r\nUser can be added to the existing tenant instead of creating a new one.")]
        USER_CAN_BE_ADDED_TO_EXISTING_TENANT,

        [Description("Salesforce Account exists, tenant with the same NIP already exists.\r\nUser email domain matches Salesforce main contact domain (but not exact match).\r\nUser should contact BOK (customer support) to be added to the organization.")]
        CONTACT_BOK_REQUIRED
    }
}
