/*
 * Message with no payload; its type alone signals opening a company from the wizard.
 */
namespace PrilaDex.Administration.Interfaces.Messages
{
    public class OpenCompanyFromWizard
    {
        public OpenCompanyFromWizard()
        {
        }
    }
}
