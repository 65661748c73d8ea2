/*
 * The class implements the licence helper interface with no members of its own.
 */
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Handel.ApplicationLayer.Services
{
    public class LicenceFunctionalitiesHelper : ILicenceFunctionalitiesHelper
    {
    }
}
