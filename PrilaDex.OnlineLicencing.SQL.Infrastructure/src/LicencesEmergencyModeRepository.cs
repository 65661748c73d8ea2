using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using PrilaDex.OnlineLicencing.ApplicationLayer;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using PrilaDex.OnlineLicencing.Interfaces.Providers;
using PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL;
using PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities;

namespace PrilaDex.OnlineLicencing.SQL.Infrastructure
{
    /// <summary>
    /// Repozytorium trybu awaryjnego
    /// </summary>
    public class LicencesEmergencyModeRepository : ILicencesEmergencyModeRepository
    {
        private IDatabaseStateProvider databaseStateProvider;
        private IConnectionStringProvider connectionStringProvider;
        private ICryptographyService cryptographyService;
        private XmlSerializer xmlSerializer;
        /// <summary>
        /// Klucz wiersza w bazie danych
        /// </summary>
        private const string rowKey = "70F139FC-829A-42B0-B42D-C0733243060A";

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="databaseStateProvider">Dostawca statusu otwarcia bazy danych</param>
        public LicencesEmergencyModeRepository(
            IDatabaseStateProvider databaseStateProvider, 
            IConnectionStringProvider connectionStringProvider,
            ICryptographyService cryptographyService)
        {
            // Przechowanie obiektu dostawcy statusu otwarcia bazy danych
            this.databaseStateProvider = databaseStateProvider;
            // Rejestracja funkcji obsługującej zdarzenie zamknięcia bazy danych
            this.databaseStateProvider.DatabaseClosed += DatabaseStateProvider_DatabaseClosed;

            // Dostawca parametrów połączenia do bazy
            this.connectionStringProvider = connectionStringProvider;

            this.cryptographyService = cryptographyService;
        }

        /// <summary>
        /// Obsługa zdarzenia zamknięcia bazy danych.
        /// </summary>
        /// <param name="sender">Wywołujący funkcję.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void DatabaseStateProvider_DatabaseClosed(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Serializer konfiguracji trybu awaryjnego
        /// </summary>
        private XmlSerializer XmlSerializer
        {
            get
            {
                if (xmlSerializer == null)
                {
                    xmlSerializer = new XmlSerializer(typeof(LicencesEmergencyModeData));
                }

                return xmlSerializer;
            }
        }

        /// <summary>
        /// Odczytanie konfiguracji trybu awaryjnego z repozytorium.
        /// </summary>
        /// <returns>Konfiguracji trybu awaryjnego</returns>
        public LicencesEmergencyModeData Read()
        {
            // Otwarcie połączenia do repozytorium
            using (var context = new LicencingDbContext(connectionStringProvider.ConnectionString))
            {
                LicencesEmergencyModeData data = null;

                // Pobranie konfiguracji trybu awaryjnego
                var source = context.LicencingEntities.FirstOrDefault(i => i.Key == rowKey);

                // Sprawdzenie czy obiekt konfiguracji trybu awaryjnego w pobranym wierszu nie jest równy null.
                if(source != null && source.Value != null)
                {
                    // Deserializacja konfiguracji trybu awaryjnego ze źródła
                    using (TextReader textReader = new StringReader(cryptographyService.Decrypt(source.Value)))
                    {
                        data = (LicencesEmergencyModeData)XmlSerializer.Deserialize(textReader);
                    }
                }

                return data;
            }
        }

        /// <summary>
        /// Zapisanie konfiguracji trybu awaryjnego do bazy danych.
        /// </summary>
        /// <param name="data">Konfiguracja trybu awaryjnego</param>
        public void Save(LicencesEmergencyModeData data)
        {
            // Serializer przestrzeni nazw
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);

            // Ustawienia serializera XML
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };

            // Otwarcie połączenia do repozytorium
            using (var context = new LicencingDbContext(connectionStringProvider.ConnectionString))
            {
                // Pobranie istniejącej konfiguracji
                var source = context.LicencingEntities.FirstOrDefault(i => i.Key == rowKey);

                // Jeżeli nie ma tego wpisu, to go utwozy.
                if (source == null)
                {
                    source = new LicencingEntity { Key = rowKey };
                    context.LicencingEntities.Add(source);
                }

                // Serializacja konfiguracji trybu awaryjnego do źródła
                using (StringWriter stringWriter = new StringWriter())
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
                    {
                        XmlSerializer.Serialize(xmlWriter, data, namespaces);

                        source.Value = cryptographyService.Encrypt(stringWriter.ToString());
                    }
                }

                // Zapisuje wartość i zapisuje do bazy.
                context.SaveChanges();
            }
        }
    }
}
