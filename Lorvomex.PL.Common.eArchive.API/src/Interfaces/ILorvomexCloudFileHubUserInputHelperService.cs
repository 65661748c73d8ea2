/*
 * Helpers for file-hub input: content type from a file name, URL and email checks, joining valid
 * emails into one string, de-duplicating list or string input, and normalizing strings. It also
 * exposes the set of invalid characters and the default character paired with them.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface ILorvomexCloudFileHubUserInputHelperService
    {
        public string GetContentTypeByFileName(string fileName);

        bool IsUrlLinkValid(string urlLink);

        string EmailListToValidEmailsString(List<string> emailList);

        public bool IsEmailAddressValid(string email);

        List<string> GetUniqueFromUserInput(List<string> input);
        List<string> GetUniqueFromUserInput(string input);

        char[] InvalidFileHubCharacters { get; }
        char DefaultCharacterForInvalidCharacter { get; }

        string NormalizeString(string input);
    }
}
