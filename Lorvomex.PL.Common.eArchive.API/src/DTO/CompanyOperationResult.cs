/*
 * Carries one company's ids, name, NIP and TenantStatus as public fields, not properties.
 */
using System;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class CompanyOperationResult
    {

        public Guid Id;
        public Guid CompanyId;
        public string Name;
        public string NIP;
        public TenantStatus Status;
    }
}
