/*
 * Lists the two modes a token provider is given through SetAuthMode.
 */
namespace Lorvomex.Authorization.Application.Enums
{
public enum AuthMode
{
    Head,
    Headless
}
}
