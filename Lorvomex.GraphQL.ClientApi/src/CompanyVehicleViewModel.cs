/*
 * Describes one company vehicle by id: its usage type, registration number and free-text
 * description.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CompanyVehicleViewModel {
        public Guid? Id { get; set; }
            
        public VehicleUsageTypeEnum? VehicleUsageType { get; set; }
            
        public string RegistrationNumber { get; set; }
            
        public string Description { get; set; }
    }
}
