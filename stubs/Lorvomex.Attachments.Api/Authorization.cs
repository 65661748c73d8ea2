// Stand-in for the authorization part of the maker's attachments SDK
// (Lorvomex.Attachments.Api.Sdk.Authorization): the user context the service tokens are made for,
// and the token generators PrilaDex.Common.Business.Infrastructure's ApiSdkInitializer registers (the plain one and its caching
// decorator, with the constructor the registration names). Nothing in the repository asks for a
// token, so the generators hold no members.
using Microsoft.Extensions.Caching.Memory;

namespace Lorvomex.Attachments.Api.Sdk.Authorization
{
    /// <summary>
    /// The signed-in user and company the service requests are made for.
    /// </summary>
    public class UserContext
    {
        public UserContext(int userId, string login, string companyName)
        {
            UserId = userId;
            Login = login;
            CompanyName = companyName;
        }

        public int UserId { get; }

        public string Login { get; }

        public string CompanyName { get; }
    }

    /// <summary>
    /// Gives the SDK the current user context.
    /// </summary>
    public interface IUserContextProvider
    {
        UserContext UserContext { get; }
    }

    public interface IJwtTokenGenerator
    {
    }

    public class JwtTokenGenerator : IJwtTokenGenerator
    {
    }

    public class JwtTokenGeneratorCacheDecorator : IJwtTokenGenerator
    {
        public JwtTokenGeneratorCacheDecorator(IMemoryCache memoryCache, IUserContextProvider userContextProvider,
            IDateTimeProvider dateTimeProvider, JwtTokenGenerator jwtTokenGenerator)
        {
        }
    }
}
