/*
 * Converts a single enum value, or an enum type, into OidCodeNameModel entries.
 */
using System;
using Lorvomex.PodatekCukrowy.Models;
using System.Collections.Generic;

namespace Lorvomex.PodatekCukrowy.Interfaces.Services
{
    public interface IEnumService
    {
        OidCodeNameModel GetFromEnumValue(Enum enumValue);
        List<OidCodeNameModel> GetFromEnum(Type type);
    }
}
