/*
 * Turns ComplexDataMetadata XML back into a runtime type. The injected creator parses the XML, and
 * each top-level SimpleDataMetadata field becomes a property on a type emitted by a new
 * DynamicTypeBuilder.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using System;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server
{
    public class EntityFromDataMetadataCreator
    {
        private readonly IDataMetadataObjectCreator metadataObjectCreator;
        public EntityFromDataMetadataCreator(IDataMetadataObjectCreator metadataObjectCreator)
        {
            this.metadataObjectCreator = metadataObjectCreator;
        }

        public Type CreateEntityType(string metadataXml, Type baseType = null)
        {
            // Null or empty XML fails at once with ArgumentException.
            if (string.IsNullOrEmpty(metadataXml))
                throw new ArgumentException(nameof(metadataXml));

            // The cast throws InvalidCastException when the root parses to anything other than
            // ComplexDataMetadata.
            ComplexDataMetadata objectMetadata = (ComplexDataMetadata)metadataObjectCreator.GetDataMetadataFromXml(metadataXml);

            DynamicTypeBuilder typeBuilder = new DynamicTypeBuilder();
            typeBuilder.BaseType = baseType;

            foreach (var item in objectMetadata.Fields)
            {
                // Nested complex fields are ignored, and a repeated field name keeps only its
                // first type.
                if (item is SimpleDataMetadata)
                {
                    SimpleDataMetadata field = item as SimpleDataMetadata;
                    typeBuilder.AddDynamicProperties(new[] {
                    new DynamicPropertyData()
                    {
                        FieldName = item.Name,
                        FieldType = field.Type
                    }
                });
                }
            }

            return typeBuilder.CreateDynamicType(objectMetadata.Name);
        }
    }
}
