/*
 * Turns enum members into OidCodeNameModel entries holding the integer value, the member name and
 * the text from GetDescription, either for every member of a type or for a single value.
 */
using Lorvomex.PodatekCukrowy.Extensions;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using Lorvomex.PodatekCukrowy.Models;
using System;
using System.Collections.Generic;

namespace Lorvomex.PodatekCukrowy.Services
{
    public class EnumService : IEnumService
    {
        public List<OidCodeNameModel> GetFromEnum(Type type)
        {
            var list = new List<OidCodeNameModel>();
            foreach (Enum item in Enum.GetValues(type))
            {
                OidCodeNameModel entity = new OidCodeNameModel();
                // Unboxing through object works only when the enum's underlying type is int; an
                // enum based on byte or long throws InvalidCastException here.
                entity.Oid = (int)(object)item;
                entity.Code = item.ToString();
                entity.Name = item.GetDescription();
                list.Add(entity);
            }
            return list;
        }

        public OidCodeNameModel GetFromEnumValue(Enum enumValue)
        {
            return new OidCodeNameModel
            {
                Oid = Convert.ToInt32(enumValue),
                Code = enumValue.ToString(),
                Name = enumValue.GetDescription()
            };
        }
    }
}
