namespace PrilaDex.OnlineLicencing.Infrastructure
{
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
    using System;
    using System.IO;
    using System.Net;
    using System.Xml.Serialization;

    /// <summary>
    /// Klient usługi REST licencjonowania. Zapytania idą pod adres z <see cref="IServiceAddressProvider"/>;
    /// treść zapytania jest serializowana do XML, odpowiedź zwracana jako strumień.
    /// Błędy usługi są zgłaszane jako <see cref="LicencingServiceException"/>:
    /// brak odpowiedzi serwera - "SERVER_COMMUNICATION_ERROR", odpowiedź 404 - "LICENCE_NOT_FOUND",
    /// inna odpowiedź z błędem - "SERVER_ERROR".
    /// </summary>
    public abstract class RestServiceClientBase
    {
        private readonly IServiceAddressProvider serviceAddressProvider;

        protected RestServiceClientBase(IServiceAddressProvider serviceAddressProvider)
        {
            this.serviceAddressProvider = serviceAddressProvider;
        }

        /// <summary>
        /// Wysyła zapytanie do zasobu usługi i zwraca treść odpowiedzi.
        /// </summary>
        /// <param name="resource">Zasób względem adresu usługi, np. "licence/{targetId}".</param>
        /// <param name="method">Metoda HTTP.</param>
        /// <param name="content">Obiekt wysyłany jako XML albo null.</param>
        protected Stream SendRequest(string resource, string method = "GET", object content = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(serviceAddressProvider.ServiceAddress, resource));
            request.Method = method;
            request.Accept = "application/xml";

            try
            {
                if (content != null)
                {
                    request.ContentType = "application/xml; charset=utf-8";
                    using (var requestStream = request.GetRequestStream())
                    {
                        new XmlSerializer(content.GetType()).Serialize(requestStream, content);
                    }
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                using (var responseStream = response.GetResponseStream())
                {
                    var result = new MemoryStream();
                    responseStream.CopyTo(result);
                    result.Position = 0;
                    return result;
                }
            }
            catch (WebException error) when (error.Response is HttpWebResponse errorResponse)
            {
                using (errorResponse)
                {
                    string message;
                    using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                    {
                        message = reader.ReadToEnd();
                    }

                    if (string.IsNullOrWhiteSpace(message))
                    {
                        message = errorResponse.StatusDescription;
                    }

                    string errorCode = errorResponse.StatusCode == HttpStatusCode.NotFound ? "LICENCE_NOT_FOUND" : "SERVER_ERROR";
                    throw new LicencingServiceException(message, errorCode, error);
                }
            }
            catch (WebException error)
            {
                throw new LicencingServiceException("Brak komunikacji z serwerem licencjonowania.", "SERVER_COMMUNICATION_ERROR", error);
            }
        }
    }
}
