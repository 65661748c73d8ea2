/*
 * Holds a VAT registry by id and name only.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class VatRegistriesResponse {
        public Guid? Id { get; set; }
            
        public string Name { get; set; }
    }
}
