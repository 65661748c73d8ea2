/*
 * A WebClient whose requests each get a 10-second timeout (10 × 1000 ms).
 */
using System;
using System.Net;

namespace PrilaDex.LorvomexDataCollector.Client
{
    public class CustomWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            var result = base.GetWebRequest(address);
            result.Timeout = 10 * 1000;
            return result;
        }
    }
}
