/*
 * Names the three authentication kinds that a provider's CanAuthenticate check receives.
 */
namespace Lorvomex.Authorization.Application.Interfaces
{
public enum AuthenticationType
{
    Password,
    Token,
    Integrated
}
}
