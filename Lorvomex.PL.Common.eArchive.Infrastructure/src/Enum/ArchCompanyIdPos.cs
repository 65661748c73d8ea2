/*
 * Gives the index of each ';'-separated part of an ArchCompanyId; the number of members sets the
 * expected number of parts.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Enum
{
    enum ArchCompanyIdPos
    {
        OrganizationId,
        CompanyId,
        Nip
    }
}
