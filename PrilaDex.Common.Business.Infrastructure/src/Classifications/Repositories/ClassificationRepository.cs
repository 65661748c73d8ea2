/*
 * Loads one classification by Guid and copies it, with its definition and dimensions, into
 * business DTOs. Each dimension of the definition needs one more FDimensions.GetDimension lookup
 * to fill in its Dimension details. An error status from either call is thrown as an Exception
 * that carries the status text.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using System;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Defs;
using PrilaDex.Common.Business.Interfaces.Classifications.DTO;
using PrilaDex.Common.Business.Interfaces.Classifications.Repositories;

namespace PrilaDex.Common.Business.Infrastructure.Classifications.Repositories
{
    public class ClassificationRepository : IClassificationRepository
    {
        public PrilaDex.Common.Business.Interfaces.Classifications.DTO.Classification GetClassification(Guid classificationGuid)
        {
            IResult stRes = FClasifications.GetClasification(new CIdentifier(classificationGuid), out IClasification cf);
            // An error status is thrown as a plain Exception with the status text. A lookup that
            // succeeds but finds nothing returns null instead.
            if (stRes.Error)
                throw new Exception(stRes.ToString());

            if (cf == null)
                return null;

            // Id and Guid come from the two parts of the same identifier, IntId and GuidId.
            var classification = new PrilaDex.Common.Business.Interfaces.Classifications.DTO.Classification
            {
                Id = cf.Id.IntId,
                Guid = cf.Id.GuidId,
                Name = cf.Name,
                Owner = cf.Owner,
                TableName = cf.TableName,
                TableNamePrefix = cf.TableNamePrefix,
                UseIntFK = cf.UseIntFK
            };

            // Without a definition, ClassificationDefinition is left unset on the result and no
            // dimensions are read.
            if (cf.ClasificationDef != null)
            {
                var classificationDefinition = new ClassificationDefinition
                {
                    Id = cf.ClasificationDef.Id.IntId,
                    Guid = cf.ClasificationDef.Id.GuidId,
                    Application = cf.ClasificationDef.Application,
                    Description = cf.ClasificationDef.Description,
                    Name = cf.ClasificationDef.Name,
                    Owner = cf.ClasificationDef.Owner,
                };

                // A null or empty dimension list leaves ClassificationDimensions at whatever the
                // DTO sets it to, rather than an empty list.
                if (cf.ClasificationDef.ClasificationDimensions?.Count > 0)
                {
                    var classificationDimmensions = new System.Collections.Generic.List<PrilaDex.Common.Business.Interfaces.Classifications.DTO.ClassificationDimension>();

                    foreach (IClasificationDimension cd in cf.ClasificationDef.ClasificationDimensions)
                    {
                        var classificationDimmension = new PrilaDex.Common.Business.Interfaces.Classifications.DTO.ClassificationDimension
                        {
                            Guid = cd.Id.GuidId,
                            DefaultValue = cd.DefaultValue,
                            DimActive = cd.DimActive,
                            DimOrder = cd.DimOrder,
                            DimVisible = cd.DimVisible
                        };

                        // The dimension is looked up by the classification dimension's own Id.
                        // With three dimensions, for example, this makes three calls, and the
                        // first error stops the whole mapping.
                        stRes = FDimensions.GetDimension(cd.Id, out IDimension dim);
                        if (stRes.Error)
                            throw new Exception(stRes.ToString());

                        // A missing dimension still adds an entry, only with Dimension unset. A
                        // null ElementKind leaves both ElementKind fields null.
                        if (dim != null)
                            classificationDimmension.Dimension = new PrilaDex.Common.Business.Interfaces.Classifications.DTO.Dimension
                            {
                                Id = dim.Id.IntId,
                                Guid = dim.Id.GuidId,
                                Name = dim.Name,
                                Symbol = dim.Symbol,
                                Type = dim.DimCLRType,
                                ElementKindId = dim.ElementKind?.IntId,
                                ElementKindGuid = dim.ElementKind?.GuidId
                            };

                        classificationDimmensions.Add(classificationDimmension);
                    }


                    classificationDefinition.ClassificationDimensions = classificationDimmensions;
                }

                classification.ClassificationDefinition = classificationDefinition;
            }


            return classification;
        }
    }
}
