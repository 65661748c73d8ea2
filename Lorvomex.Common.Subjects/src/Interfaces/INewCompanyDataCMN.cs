namespace Lorvomex.Common.Subjects.Interfaces
{
    /// <summary>
    /// The company data form of the application, as the CMN side asks for it when the data of a
    /// company are entered (the PrilaDex company module registers its "company data" dialog as it).
    /// </summary>
    public interface INewCompanyDataCMN
    {
    }
}
