/*
 * Settings for a notification email: recipient addresses, PDF and XML inclusion flags, message
 * text, share name and an optional link expiry date.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.FileHub.Model
{
    public class FileHubNotificationEmail
    {
        public List<String> EmailAddresses { get; set; }
        public Boolean IncludePdf { get; set; }
        public Boolean IncludeXml { get; set; }
        public String EmailMessage { get; set; }
        public string ShareName { get; set; }
        /// <summary>
        /// Like every other bool here, this defaults to false; a null ExpirationLinkDate means no
        /// date was set.
        /// </summary>
        public bool IsProtected { get; set; } = false;
        public bool UseAlsoMainEmailAddress { get; set; } = false;

        public DateTime? ExpirationLinkDate { get; set; }
    }
}
