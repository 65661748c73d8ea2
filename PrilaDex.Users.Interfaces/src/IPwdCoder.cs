/*
 * Contract for turning a password string into a 32-bit unsigned value.
 */
namespace PrilaDex.Users.Interfaces
{
    public interface IPwdCoder
    {
        uint StrtoDWPaswd(string lpcszPaswd);
    }
}
