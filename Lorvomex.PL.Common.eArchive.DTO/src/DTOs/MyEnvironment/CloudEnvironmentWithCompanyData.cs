/*
 * Extends EnvironmentTypeBaseDTO with an identifier, its kind, and tenant and company Guids; a
 * Guid that is never set stays Guid.Empty.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.DTOs.MyEnvironment
{
    public class CloudEnvironmentWithCompanyData : EnvironmentTypeBaseDTO
    {
        public string Identifier { get; set; }

        public IdentifierTypeEnum IdentifierType { get; set; }

        public Guid TenantId { get; set; }

        public Guid CompanyId { get; set; }
    }
}
