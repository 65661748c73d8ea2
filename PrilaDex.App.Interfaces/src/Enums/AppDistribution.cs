/*
 * Two distribution kinds: Release (0) and Beta (1).
 */
namespace PrilaDex.App.Interfaces.Enums
{
    public enum AppDistribution 
    {
        Release,
        Beta
    }
}
