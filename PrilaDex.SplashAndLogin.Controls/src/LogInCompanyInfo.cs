/*
 * Holds one selectable company entry: its database location and name, its display text and an
 * attached object.
 */
namespace PrilaDex.SplashAndLogin.Controls
{
  public class LogInCompanyInfo
  {
    public string DatabaseLocation { get; set; }
    public string DisplayName { get; set; }
    public string DatabaseName { get; set; }
    public object AssociatedObject { get; set; }
  }
}
