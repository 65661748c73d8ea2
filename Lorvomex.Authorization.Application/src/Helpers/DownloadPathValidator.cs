using System;
using System.IO;

namespace Lorvomex.Authorization.Application.Helpers
{
/// <summary>
/// Checks that a path chosen for a downloaded file lies inside the current user's profile folder.
/// </summary>
public static class DownloadPathValidator
{
    /// <summary>
    /// Returns true only when the full form of <paramref name="path"/> is inside the user profile.
    /// </summary>
    /// <param name="path">The path to check.</param>
    /// <param name="onOutsideProfile">Receives the resolved full path when it lies outside the profile.</param>
    /// <param name="onError">Receives the error message when the path cannot be checked.</param>
    public static bool Validate(string? path, Action<string>? onOutsideProfile = null, Action<string>? onError = null)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return false;
        }

        try
        {
            // GetFullPath resolves ".." segments, so "Downloads\..\..\x" cannot leave the profile
            // unnoticed.
            var fullPath = Path.GetFullPath(path);
            var profile = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile))
                              .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                          + Path.DirectorySeparatorChar;

            if (fullPath.StartsWith(profile, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            onOutsideProfile?.Invoke(fullPath);
            return false;
        }
        catch (Exception ex)
        {
            onError?.Invoke(ex.Message);
            return false;
        }
    }
}
}
