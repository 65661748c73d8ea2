/*
 * Carries one information string, set through its property.
 */
namespace PrilaDex.App.Interfaces.ShowInformation
{
    public class ShowInformation
    {
        public ShowInformation()
        {
        }
        public string Information { get; set; }
    }
}
