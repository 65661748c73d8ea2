/*
 * Describes one invoice document type with its name and symbol, and names its VAT registry by both
 * id and name.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class InvoiceDocumentTypeResponse {
        public Guid? Id { get; set; }
            
        public string Name { get; set; }
            
        public Guid? VatRegistryId { get; set; }
            
        public string VatRegistryName { get; set; }
            
        public string Symbol { get; set; }
    }
}
