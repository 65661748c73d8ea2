namespace Lorvomex.Common.Services.Notifications
{
  /// <summary>
  /// Kind of a notifications service error.
  /// </summary>
  internal enum NotificationsExceptionType
  {
    /// <summary>
    /// General error of the notifications service.
    /// </summary>
    Common
  }
}
