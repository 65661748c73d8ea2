/*
 * Exposes office codes as a get-only list property.
 */
using Lorvomex.PodatekCukrowy.Models;
using System.Collections.Generic;

namespace Lorvomex.PodatekCukrowy.Interfaces.Services
{
    public interface IOfficeCodeService
    {
        List<OfficeCodeModel> OfficeCodes { get; }
    }
}
