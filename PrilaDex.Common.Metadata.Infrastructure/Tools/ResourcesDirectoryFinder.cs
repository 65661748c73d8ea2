using System;
using System.IO;

namespace PrilaDex.Common.Metadata.Infrastructure.Tools
{
    /// <summary>
    /// Finds the program's "Resources" folder: beside the program, or else in the nearest folder above it that has one
    /// (the program run from a build output folder).
    /// </summary>
    public static class ResourcesDirectoryFinder
    {
        public const string ResourcesDirectoryName = "Resources";

        /// <summary>
        /// The path of the subdirectory of the resources folder; when no folder above the program has one, the path beside
        /// the program.
        /// </summary>
        public static string GetResourcesDirectoryPath(string subdirectory)
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            for (var directory = new DirectoryInfo(baseDirectory); directory != null; directory = directory.Parent)
            {
                var resourcesPath = Path.Combine(directory.FullName, ResourcesDirectoryName);
                if (Directory.Exists(resourcesPath))
                {
                    return Path.Combine(resourcesPath, subdirectory ?? string.Empty);
                }
            }

            return Path.Combine(baseDirectory, ResourcesDirectoryName, subdirectory ?? string.Empty);
        }
    }
}
