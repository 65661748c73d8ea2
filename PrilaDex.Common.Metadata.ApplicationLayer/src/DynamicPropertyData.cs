/*
 * Simple name-and-type pair that DynamicTypeBuilder turns into one emitted property.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using System;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server
{
    public class DynamicPropertyData : IDynamicPropertyData
    {
        public string FieldName { get; set; }

        public Type FieldType { get; set; }
    }
}
