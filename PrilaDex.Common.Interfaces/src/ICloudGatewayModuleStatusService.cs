/*
 * Answers whether a named module, or a cloud gateway data type, is available.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Interfaces
{
	public interface ICloudGatewayModuleStatusService
	{ 
		bool IsModuleAvailable(string moduleName);

		bool IsDataTypeAvailable(CloudGatewayDataType dataType);
	}
}
