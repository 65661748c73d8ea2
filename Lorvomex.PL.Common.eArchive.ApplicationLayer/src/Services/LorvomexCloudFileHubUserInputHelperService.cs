/*
 * Helps check and clean user input for the file hub: e-mail addresses, URLs, file names and
 * content types. Addresses can be split into a distinct list, filtered by a regex check and joined
 * into one comma-separated string. File names are made safe by replacing each forbidden character
 * with an underscore.
 */
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    public class LorvomexCloudFileHubUserInputHelperService : ILorvomexCloudFileHubUserInputHelperService
    {
        public LorvomexCloudFileHubUserInputHelperService()
        {
        }

        public string EmailListToValidEmailsString(List<string> emailList)
        {
            if (emailList is null || !emailList.Any())
            {
                return string.Empty;
            }

            var emailDelimiter = ",";
            var validEmails = string.Empty;
            emailList = emailList?.Select(e => e?.Trim()).ToList();
            foreach (var email in emailList)
            {
                if (IsEmailAddressValid(email))
                {
                    validEmails += email + emailDelimiter;
                }
            }

            // remove last comma from string
            int i = validEmails.LastIndexOf(emailDelimiter);

            // When at least one address was kept, i points at the trailing comma, and removing it
            // leaves commas only between addresses.
            if (i > 0)
            {
                validEmails = validEmails.Remove(i, emailDelimiter.Length);
            }

            return validEmails;
        }

        public List<string> GetUniqueFromUserInput(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return new List<string>();
            }

            return GetUniqueFromUserInput(new List<string>() { input });
        }

        public List<string> GetUniqueFromUserInput(List<string> input)
        {
            if (input is null || !input.Any())
            {
                return new List<string>();
            }

            // split  by comma, after by semicolon, than by space
            return input.Where(x => !string.IsNullOrWhiteSpace(x))
                .SelectMany(x => x.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(email => !string.IsNullOrWhiteSpace(email))
                .Distinct()
                .ToList();
        }
        public bool IsUrlLinkValid(string urlLink)
        {
            urlLink = urlLink?.Trim();
            Regex regex = new Regex(@"\b((https?|ftp):\/\/[-\w+&@#/%?=~_|!:,.;]*[-\w+&@#/%=~_|])", RegexOptions.IgnoreCase);
            return !string.IsNullOrWhiteSpace(urlLink) && regex.IsMatch(urlLink);
        }

        public bool IsEmailAddressValid(string email)
        {
            email = email?.Trim();
            Regex regex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase);
            return !string.IsNullOrWhiteSpace(email) && regex.IsMatch(email);
        }


        /// <summary>
        /// A new array is built on every read, including once per character inside NormalizeString.
        /// </summary>
        public char[] InvalidFileHubCharacters => new[]
        {
            '\\',
            '/',
            ':',
            '*',
            '?',
            '\"',
            '<',
            '>',
            '|',
            '#',
            '%',
            '=',
            ';',
            '\''
        };


        public char DefaultCharacterForInvalidCharacter => '_';

        public string NormalizeString(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return input;
            }

            // Example: "a/b:c#1" becomes "a_b_c_1". Null or whitespace input is returned
            // unchanged.
            return new string(input.Select(c => InvalidFileHubCharacters.Contains(c) ? DefaultCharacterForInvalidCharacter : c).ToArray());
        }

        public string GetContentTypeByFileName(string fileName)
        {
            var fName = fileName?.ToLower();
            string defaultContentType = "text/plain";
            if (string.IsNullOrWhiteSpace(fName))
            {
                return defaultContentType;
            }

            // The lowercased name is used only for the empty check; the original name is passed to
            // MimeMapping, which returns "application/octet-stream" for unknown extensions.
            return MimeMapping.GetMimeMapping(fileName);
        }
    }
}
