/*
 * Checks whether the permissions given by one or more ids are granted.
 */
namespace PrilaDex.Common.Interfaces;

public interface IPermissionsInfoProvider
{
  bool IsPermissionGranted(params string[] permissionIds);
}
