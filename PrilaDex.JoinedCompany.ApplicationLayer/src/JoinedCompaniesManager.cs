using PrilaDex.Database.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.JoinedCompany.ApplicationLayer
{
    /// <summary>
    /// Menadżer dołączonych firm.
    /// </summary>
    public class JoinedCompaniesManager : IJoinedCompaniesManager
    {
        private IDatabaseManager databaseManager;
        private IJoinedCompaniesRepository joinedCompaniesRepository;
        private JoinedCompanyRecord currentCompany;

        /// <summary>
        /// Zdarzenie związane z dodaniem firmy do listy firm dołączonych.
        /// </summary>
        public event EventHandler<JoinedCompanyEventArgs> CompanyJoined;

        /// <summary>
        /// Zdarzenie związane z wypięciem (detach) firmy z listy firm dołączonych.
        /// </summary>
        public event EventHandler<JoinedCompanyEventArgs> CompanyDetached;

        /// <summary>
        /// Inicjalizuje nową instancę menedżera firm dołączonych.
        /// </summary>
        /// <param name="databaseManager">Menadżer bazy danych wykorzystywany przez menadżer firm dołączonych.</param>
        /// <param name="joinedCompaniesRepository">Wykorzystywane repozytorium firm dołączonych.</param>
        public JoinedCompaniesManager(IDatabaseManager databaseManager, IJoinedCompaniesRepository joinedCompaniesRepository)
        {
            this.databaseManager = databaseManager;
            this.joinedCompaniesRepository = joinedCompaniesRepository;
        }

        /// <summary>
        /// Pobiera listę firm dołączonych.
        /// </summary>
        /// <returns>Listę dołączonych firm.</returns>
        public IList<JoinedCompanyRecord> GetJoinedCompanies()
        {
            return this.joinedCompaniesRepository.GetJoinedCompanies();
        }

        /// <summary>
        /// Pobiera obiekt firmy dołączonej o wskazanej nazwie unikalnej.
        /// </summary>
        /// <param name="uniqueName">Nazwa unikalna firmy dołączonej.</param>
        /// <returns>Instancja firmy dołączonej lub null, jeżeli firma o podanej nazwie unikalnej nie istnieje.</returns>
        public JoinedCompanyRecord GetJoinedCompany(string uniqueName)
        {
            // Comparison is ordinal and case-sensitive, so "Firma" and "firma" are different
            // names. A null uniqueName matches only a record whose UniqueName is null. Returns the
            // first match if names repeat.
            return this.GetJoinedCompanies().FirstOrDefault(c => string.Equals(c.UniqueName, uniqueName));
        }

        /// <summary>
        /// Pobiera obiekt firmy dołączonej o wskazanej nazwie serwera i nazwie bazy danych firmy.
        /// </summary>
        /// <param name="serverName">Nazwa (lub adres) serwera firmy dołączonej.</param>
        /// <param name="databaseName">Nazwa bazy danych firmy dołączonej.</param>
        /// <returns>Instancja firmy dołączonej lub null, jeżeli firma o wskazanej nazwie nie istnieje.</returns>
        public JoinedCompanyRecord GetJoinedCompany(string serverName, string databaseName)
        {
            // Matches on Location, so serverName must be spelled exactly as stored, with the same
            // case.
            return this.GetJoinedCompanies().FirstOrDefault(c => string.Equals(c.Location, serverName) && string.Equals(c.DatabaseName, databaseName));
        }

        /// <summary>
        /// Dołącza wskazaną firmę.
        /// </summary>
        /// <param name="companytoJoin">Instancja firmy przeznaczonej do dołączenia.</param>
        /// <param name="connectionParameters">Parametry połączenia z firmą przeznaczoną do dołączenia.</param>
        public void JoinCompany(JoinedCompanyRecord companytoJoin, IDatabaseConnectionParameters connectionParameters)
        {
            // The check runs before the repository call, so a company that fails it is never
            // stored and CompanyJoined is not raised.
            this.databaseManager.CheckCanJoinDatabase(companytoJoin, connectionParameters);
            this.joinedCompaniesRepository.JoinCompany(companytoJoin, connectionParameters);
            if (this.CompanyJoined != null)
            {
                // Raised only after the repository call returns, so an exception from the
                // repository means no notification.
                this.CompanyJoined(this, new JoinedCompanyEventArgs(companytoJoin));
            }
        }

        /// <summary>
        /// Wyprawia firmę dołączoną o podanej nazwie unikalnej.
        /// </summary>
        /// <param name="uniqueName">Nazwa unikalna firmy wyprawianej.</param>
        public void DetachCompany(string uniqueName)
        {
            var detachedCompany = this.joinedCompaniesRepository.GetJoinedCompany(uniqueName);
            this.joinedCompaniesRepository.DetachCompany(uniqueName);
            if (this.CompanyDetached != null)
            {
                // detachedCompany is read before the repository removes it, so listeners receive
                // the record as it was; if the repository returned null, the event still fires
                // with null.
                this.CompanyDetached(this, new JoinedCompanyEventArgs(detachedCompany));
            }
        }

        /// <summary>
        /// Wyprawia firmę dołączoną o podanej nazwie serwera oraz bazy danych firmy.
        /// </summary>
        /// <param name="location">Nazwa serwera firmy wyprawianej.</param>
        /// <param name="databaseName">Nazwa bazy danych firmy wyprawianej.</param>
        public void DetachCompany(string location, string databaseName)
        {
            // The lookup must run before DetachCompany, because afterwards the company is no
            // longer in the list. If no company matches, listeners get null. This uses == while
            // the other lookups use string.Equals; both are ordinal and case-sensitive.
            var detachedCompany = this.GetJoinedCompanies().FirstOrDefault(c => c.Location == location && c.DatabaseName == databaseName);
            this.joinedCompaniesRepository.DetachCompany(location, databaseName);
            if (this.CompanyDetached != null)
            {
                this.CompanyDetached(this, new JoinedCompanyEventArgs(detachedCompany));
            }
        }

        /// <summary>
        /// Pobiera bieżąco otwartą firmę.
        /// </summary>
        public JoinedCompanyRecord CurrentCompany
        {
            // Null until a company is opened and again after CloseCompany.
            get { return this.currentCompany; }
        }

        /// <summary>
        /// Otwiera firmę o wskazanej nazwie unikalnej.
        /// </summary>
        /// <param name="uniqueName">Nazwa unikalna firmy przeznaczonej do otwarcia.</param>
        public void OpenCompany(string uniqueName)
        {
            // Looks the company up in the full joined list; an unknown name throws before the
            // database manager is touched.
            var joinedCompany = this.GetJoinedCompany(uniqueName);
            if (joinedCompany == null)
            {
                throw new JoinedCompanyException("Nie można otworzyć firmy '{0}' gdyż nie jest dołączona.", uniqueName);
            }

            this.databaseManager.OpenDatabase(joinedCompany);
            // currentCompany is set only after OpenDatabase returns, so a failed open leaves the
            // previous current company unchanged.
            this.currentCompany = joinedCompany;
        }

        /// <summary>
        /// Otwiera firmę na podstawie instancji przekazanej w parametrze.
        /// </summary>
        /// <param name="joinedCompany">Instancja firmy przeznaczonej do otwarcia.</param>
        public void OpenCompany(JoinedCompanyRecord joinedCompany)
        {
            //sprawdzanie parametru
            if (joinedCompany == null)
            {
                throw new JoinedCompanyException("Nie przekazano instancji dołączonej firmy przeznaczonej do otwarcia.");
            }

            var comapnies = GetJoinedCompanies();
            // Identity is the database name plus location; UniqueName on the argument is ignored.
            if (!comapnies.Any(c => string.Equals(c.DatabaseName, joinedCompany.DatabaseName) && string.Equals(c.Location, joinedCompany.Location)))
            {
                throw new JoinedCompanyException("Firma przekazana do otwarcia nie została wcześniej dołączona.");
            }

            // The record is taken from the joined list rather than the argument, so the database
            // is opened with the stored record; the argument only supplies the database name and
            // location. Any is checked first, so First cannot throw here.
            var actualJoinedCompany = comapnies.First(c => string.Equals(c.DatabaseName, joinedCompany.DatabaseName) && string.Equals(c.Location, joinedCompany.Location));
            this.databaseManager.OpenDatabase(actualJoinedCompany);
            this.currentCompany = actualJoinedCompany;
        }

        /// <summary>
        /// Otwiera firmę na podstawie nazwy serwera oraz nazwy bazy danych firmy.
        /// </summary>
        /// <param name="serverName">Nazwa serwera firmy przeznaczonej do otwarcia.</param>
        /// <param name="databaseName">Nazwa bazy danych bieżącej firmy dołączonej.</param>
        public void OpenCompany(string serverName, string databaseName)
        {
            //walidacja parametru
            if (string.IsNullOrEmpty(serverName) || string.IsNullOrEmpty(databaseName))
            {
                throw new JoinedCompanyException("Nie przekazano instancji dołączonej firmy przeznaczonej do otwarcia.");
            }

            //pobranie właściwej instancji firmy przeznaczonej do otwarcia
            var comapnies = GetJoinedCompanies();
            if (!comapnies.Any(c => string.Equals(c.DatabaseName, databaseName) && string.Equals(c.Location, serverName)))
            {
                throw new JoinedCompanyException("Firma przekazana do otwarcia nie została wcześniej dołączona.");
            }

            //otwarcie firmy
            var actualJoinedCompany = comapnies.First(c => string.Equals(c.DatabaseName, databaseName) && string.Equals(c.Location, serverName));
            this.databaseManager.OpenDatabase(actualJoinedCompany);
            this.currentCompany = actualJoinedCompany;
        }

        /// <summary>
        /// Zamyka otwartą firmę.
        /// </summary>
        public void CloseCompany()
        {
            this.databaseManager.CloseDatabase();
            // Cleared after CloseDatabase, so if closing throws, CurrentCompany still points to
            // the open company.
            this.currentCompany = null;
        }
    }
}
