using System;
using PrilaDex.Common.Metadata.API.Services;
using System.Collections.Generic;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class ClasificationDefinitionNotificationServicePlugin : IDataNotificationsServicePlugin
    {
        /// <summary>
        /// The data paths this service is registered for; they are not in the checkout, so none.
        /// </summary>
        public static IEnumerable<string> DataNames { get; } = new string[0];

        public event DataNotificationHandler DataChanged;
    }
}
