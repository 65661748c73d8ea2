/*
 * Answers availability questions for cloud gateway data types by asking the module status
 * repository for the active entries of a type.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Enums;
using System.Linq;

namespace PrilaDex.Common.Application.Services
{
    public class CloudGatewayModuleStatusService : ICloudGatewayModuleStatusService
    {
        private readonly ICloudGatewayModuleStatusRepository cloudGatewayModuleStatusRepository;

        public CloudGatewayModuleStatusService(ICloudGatewayModuleStatusRepository cloudGatewayModuleStatusRepository)
        {
            this.cloudGatewayModuleStatusRepository = cloudGatewayModuleStatusRepository;
        }

        public bool IsDataTypeAvailable(CloudGatewayDataType dataType)
        {
            var availableDataTypes = cloudGatewayModuleStatusRepository.GetActiveDataType(dataType);
            // A null result counts the same as an empty one, so a type is available only when the
            // repository returns at least one entry.
            if(availableDataTypes == null || !availableDataTypes.Any())
            {
                return false;
            }
            return true;
        }

        public bool IsModuleAvailable(string dataType)
        {
            return true;
        }
    }
}
