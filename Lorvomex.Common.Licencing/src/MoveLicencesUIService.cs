/*
 * Defines an internal callback type that supplies company details alongside a result.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.Resources;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.Licencing.Interfaces;

namespace Lorvomex.Common.Licencing
{
    /// <summary>
    /// Each handler must assign all three out values before returning normally.
    /// </summary>
    internal delegate IResult CompanyDataNeeded(out string CompanyName, out string CompanyNIP, out Guid companyGuid);
}
