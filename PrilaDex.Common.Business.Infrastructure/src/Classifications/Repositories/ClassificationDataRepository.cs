/*
 * Reads and writes the dimension values that one classification holds for one data record, through
 * FClasifications calls, and passes each returned status to CResult.Verify. GetData turns the
 * stored map of dimension symbol to value into DimensionValue items. SetData goes the other way:
 * it first loads the classification so that each incoming symbol can be turned into the dimension
 * id that ClasifyRecord expects.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using System.Linq;
using System;
using System.Collections.Generic;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Defs;
using PrilaDex.Common.Business.Interfaces.Classifications.DTO;
using PrilaDex.Common.Business.Interfaces.Classifications.Repositories;

namespace PrilaDex.Common.Business.Infrastructure.Classifications.Repositories
{
    public class ClassificationDataRepository : IClassificationDataRepository
    {
        /// <summary>
        /// Vraca pole dimenzija sa hijerarhijskim sloziodimenzija i elemenata
        /// </summary>
        /// <param name="dataId">id podatka na koga je klasifikacija vezana</param>
        /// <param name="classificationGuid">id klasifikacije</param>
        public IEnumerable<DimensionValue> GetData(int dataId, Guid classificationGuid)
        {
            // GetData is an iterator, so this lookup and the status check run only when the caller
            // starts enumerating, not when GetData is called.
            IResult stRes =
                FClasifications.GetRecord(
                    new CIdentifier(classificationGuid),
                    new CIdentifier(dataId, Guid.Empty),
                    out Dictionary<string, object> dimValues);

            CResult.Verify(stRes);

            if (dimValues == null)
                yield break;

            if (dimValues.Count == 0)
                yield break;

            foreach (KeyValuePair<string, object> dimValue in dimValues)
            {
                // An element value is replaced by its ToElement() result. If the value is not an
                // IElement, or ToElement() returns null, the raw stored value is kept.
                var tmp = new DimensionValue
                {
                    Symbol = dimValue.Key,
                    Value = (dimValue.Value as IElement)?.ToElement() ?? dimValue.Value
                };

                yield return tmp;
            }
        }

        /// <summary>
        /// Donosi promenu klasifikacije
        /// </summary>
        /// <param name="dataId">id podatka na koga je klasifikacija vezana</param>
        /// <param name="classificationGuid">id klasifikacije</param>
        /// <param name="dimsValues">dimenzije sa novim vrijednostima</param>
        public void SetData(int dataId, Guid classificationGuid, IEnumerable<DimensionValue> dimsValues)
        {
            // With nothing to store, FClasifications is never called, so an empty list does not
            // clear the values already stored.
            if (dimsValues == null || dimsValues.Count() == 0)
                return;

            IResult stRes = FClasifications.GetClasification(new CIdentifier(classificationGuid), out IClasification cf);
            CResult.Verify(stRes);

            // A null cf, or a null or empty definition or dimension list, leaves the stored
            // record untouched.
            if ((cf?.ClasificationDef?.ClasificationDimensions?.Count ?? 0) == 0)
                return;

            Dictionary<IIdentifier, object> dimValues = new Dictionary<IIdentifier, object>();
            foreach (DimensionValue dimValue in dimsValues)
            {
                // A symbol that matches no dimension of the definition is dropped without error.
                // If none match, ClasifyRecord still runs, with an empty map.
                IIdentifier dimId = cf.ClasificationDef.ClasificationDimensions
                    .FirstOrDefault(d => d.Symbol.Equals(dimValue.Symbol))
                    ?.Id;

                // Dictionary.Add throws when the key is already present, so two entries that
                // resolve to an equal dimension id fail here. A value whose text is null or empty
                // is stored as null: a Value of "" becomes null, while 0 gives "0" and is kept as
                // 0.
                if (dimId != null)
                    dimValues.Add(
                        dimId,
                        string.IsNullOrEmpty(dimValue.Value?.ToString())
                        ? null
                        : dimValue.Value
                        );
            }

            stRes = FClasifications.ClasifyRecord(cf.Id, new CIdentifier(dataId, Guid.Empty), dimValues);
            CResult.Verify(stRes);
        }
    }
}
