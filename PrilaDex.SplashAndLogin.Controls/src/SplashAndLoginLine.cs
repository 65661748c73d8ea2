/*
 * Names the product line a lite splash screen shows; Undefined is the default.
 */
namespace PrilaDex.SplashAndLogin.Controls
{
  public enum SplashAndLoginLine
  {
    Undefined = 0,
    Lorvomex20 = 1,
    LorvomexErp = 2,
    Acc = 3,
    Ehm = 4,
    OnePayroll = 5,
    Sage50c = 6
  }
}
