using System.IO;
using System.Linq;

namespace Lorvomex.PL.Common.eArchive.DrasaBex
{
    /// <summary>
    /// The file name DrasaBex.Attachments gives an attachment it sends.
    /// </summary>
    internal static class FileOperationsHelper
    {
        /// <summary>
        /// The name without the characters a file name may not hold; null stays null.
        /// </summary>
        public static string RemoveSpecialCharactersFromFileName(string fileName)
        {
            if (fileName == null)
            {
                return null;
            }

            char[] invalid = Path.GetInvalidFileNameChars();
            return new string(fileName.Where(character => !invalid.Contains(character)).ToArray());
        }
    }
}
