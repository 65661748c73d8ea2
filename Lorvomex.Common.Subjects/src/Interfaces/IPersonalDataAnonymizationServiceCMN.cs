/*
 * Adds an anonymization request for a nullable person id and returns an int.
 */
namespace Lorvomex.Common.Subjects.Interfaces
{
    public interface IPersonalDataAnonymizationServiceCMN
    {
        int AddNewAnonymizationRequest(int? personId);
    }
}
