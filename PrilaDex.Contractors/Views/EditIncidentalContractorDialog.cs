using System.Windows.Controls;
using PrilaDex.Handel.Interfaces.DTO.Contractors;

namespace PrilaDex.Contractors.Views
{
    /// <summary>
    /// The dialog content for an incidental contractor: it is given the contractor's data, and the
    /// data is read back after the user confirms. Read-only when the document may not be changed.
    /// </summary>
    public class EditIncidentalContractorDialog : UserControl
    {
        private IContractorAddressDataDTO contractorData;

        public bool IsReadOnly { get; set; }

        public void SetContractorData(IContractorAddressDataDTO contractorAddressData)
        {
            contractorData = contractorAddressData;
        }

        public IContractorAddressDataDTO GetContractorData()
        {
            return contractorData;
        }
    }
}
