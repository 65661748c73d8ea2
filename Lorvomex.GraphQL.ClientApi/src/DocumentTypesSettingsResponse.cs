/*
 * Pairs a document type setting kind with the id of the invoice document type it applies to.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DocumentTypesSettingsResponse {
        public DocumentTypeSettingTypeEnum? SettingType { get; set; }
            
        public Guid? InvoiceDocumentTypeId { get; set; }
    }
}
