/*
 * Serves nine dictionaries, each chosen by an exact, case-sensitive shortcut string, from three
 * sources: SQL over the element tables for provinces, districts and communes, SQL over the user
 * and tag tables, and lists built in code. Every public lookup goes through the private
 * GetElements, whose switch calls one loader per shortcut and returns an empty list for any other
 * shortcut. The three region loaders accept a server filter that AppendServerCondition turns into
 * a WHERE clause and GetServerParameters into matching SQL parameters, so both must read the same
 * filter entry. Each database call opens and disposes its own TradeDbContext and materializes the
 * rows before it closes.
 */
using PrilaDex.Common.Business.Infrastructure.DAL;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DictionaryElement = PrilaDex.Common.Metadata.API.DTO.DictionaryElement;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Repositories
{
    /// <summary>
    /// Custom implementation of data access for some of dictionaries 
    /// </summary>
    public class CustomDictionaryElementsRepository : ITradeDictionaryElementsRepository
    {
        #region Constants

        // Dictionaries shortcuts
        private const string Provinces = "Rejony";
        private const string Districts = "Powiaty";
        private const string Communes = "Gminy";
        private const string InterestPeriodTypes = "InterestPeriodTypes";
        private const string Users = "Users";
        private const string ContactTags = "ContactTags";
        private const string ContactKinds = "ContactKinds";
        private const string ContactCatalog = "ContactCatalog";
        private const string ContactDetailTypes = "ContactDetailTypes";

        #endregion Constants

        #region Events

        /// <summary>
        /// Occurs when element data has been changed by Lorvomex.NET.Data library.
        /// </summary>
        public event EventHandler<TradeDictionaryElementChangedEventArgs> ElementChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets the serviced dictionaries.
        /// </summary>
        /// <value>
        /// The serviced dictionaries.
        /// </value>
        private IList<string> ServicedDictionaries { get; } = new List<string>()
        {
            Provinces,
            Districts,
            Communes,
            InterestPeriodTypes,
            Users,
            ContactTags,            
            ContactKinds,
            ContactCatalog,
            ContactDetailTypes
        };

        #endregion Properties

        #region PublicMethods

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <param name="dictionaryShortcut">Dictionary shortcut</param>
        /// <param name="elementId">Id of element</param>
        /// <returns></returns>
        public DictionaryElement GetElement(string dictionaryShortcut, int elementId)
        {
            // Picks the element from the loaded list by comparing Id, so the result is null when
            // no element has that Id or the shortcut is unknown; for example,
            // GetElement(ContactDetailTypes, 6) returns the "WWW" entry even though it is listed
            // before Id 5.
            return GetElements(dictionaryShortcut, elementId, null, null).FirstOrDefault(e => e.Id.Equals(elementId));
        }

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <param name="dictionaryShortcut">Dictionary shortcut</param>
        /// <param name="elementId">Id of element</param>
        /// <param name="filterId">Filter value</param>
        /// <returns></returns>
        public DictionaryElement GetElement(string dictionaryShortcut, int? elementId, int filterId)
        {
            // The filterId travels as an "Id" server filter, which the three region dictionaries
            // turn into WHERE Id IN (filterId); the first row of whatever comes back is returned,
            // or null if nothing does.
            return GetElements(
                dictionaryShortcut,
                elementId,
                null,
                serverFilterParams: new Dictionary<string, object> { { "Id", filterId } }
            ).FirstOrDefault();
        }

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <param name="dictionaryShortcut">Dictionary shortcut</param>
        /// <param name="elementTitle">Title of element</param>
        /// <returns></returns>
        public DictionaryElement GetElement(string dictionaryShortcut, string elementTitle)
        {
            // Title matching is exact and case-sensitive. An element with a null Title does not
            // match a non-null title.
            return GetElements(dictionaryShortcut, null).FirstOrDefault(e => string.Equals(e.Title, elementTitle));
        }

        /// <summary>
        /// Gets elements from dictionary by dictionary shortcut.
        /// </summary>
        /// <param name="dictionaryShortcut">The dictionary shortcut.</param>
        /// <param name="userId"></param>
        /// <param name="serverFilterParams">Server side filter parameters.</param>
        /// <returns></returns>
        public IEnumerable<DictionaryElement> GetElements(
            string dictionaryShortcut,
            int? userId,
            Dictionary<string, object> serverFilterParams = null)
        {
            // Delegates with no element id, so every loader returns its whole dictionary unless a
            // server filter narrows the SQL-backed ones.
            return GetElements(dictionaryShortcut, null, userId, serverFilterParams);
        }

        #endregion PublicMethods

        #region PrivateMethods

        /// <summary>
        /// Central dispatcher: its switch cases must stay in step with ServicedDictionaries, since
        /// a shortcut listed there but missing here silently yields an empty list.
        /// </summary>
        private IEnumerable<DictionaryElement> GetElements(
            string dictionaryShortcut,
            int? elementId,
            int? userId,
            Dictionary<string, object> serverFilterParams = null)
        {
            // Only the three region cases receive the server filter; the other loaders always
            // return their full contents whatever filter is passed.
            switch (dictionaryShortcut)
            {
                case Provinces:
                    return GetProvinces(elementId, serverFilterParams);

                case Districts:
                    return GetDistricts(elementId, serverFilterParams);

                case Communes:
                    return GetCommunes(elementId, serverFilterParams);

                case InterestPeriodTypes:
                    return GetInterestPeriodTypes(null);

                case Users:
                    return GetUsers();

                case ContactTags:
                    return GetTags("ContactPerson");

                case ContactKinds:
                    return GetContactKinds();

                case ContactCatalog:
                    return GetContactCatalog();

                case ContactDetailTypes:
                    return GetContactDetailTypes();

                // Unknown or null shortcuts end up here and produce an empty, non-null list, so
                // callers can enumerate without a null check.
                default:
                    return new List<DictionaryElement>();
            }
        }

        /// <summary>
        /// Appends a WHERE clause built from the first filter entry only; with no filter or an
        /// empty one the SQL is returned unchanged.
        /// </summary>
        private static string AppendServerCondition(string sql, Dictionary<string, object> serverFilterParams)
        {
            if (serverFilterParams != null && serverFilterParams.Any())
            {
                // Only the first entry as enumerated is used, so any further filter entries are
                // ignored.
                KeyValuePair<string, object> firstParam = serverFilterParams.First();
                // The "Id" key is handled as a list of integers written straight into the SQL,
                // because an IN list cannot be passed as one scalar parameter.
                if (firstParam.Key == "Id")
                {
                    int parsedId;
                    // Splits the value on commas, trims each part and keeps only the parts that
                    // parse as int, so no text other than digits and a sign can reach the SQL; for
                    // example "3, 7,x" keeps "3" and "7".
                    var ids = firstParam.Value.ToString().Split(',').Select(id => id.Trim()).Where(id => int.TryParse(id, out parsedId));
                    // Continuing the example, this yields "... ) AS s WHERE Id IN (3,7)", which
                    // works because the outer query exposes the aliased column Id.
                    sql = $"{sql} WHERE {firstParam.Key} IN ({string.Join(",", ids)})";
                }
                else
                    sql = $"{sql} WHERE [{firstParam.Key.Replace("]", "]]")}] = @filterValue";
            }

            // Any other key becomes a bracket-quoted column name with "]" doubled, so "Shortcut"
            // gives "WHERE [Shortcut] = @filterValue", with the value bound by
            // GetServerParameters.
            return sql;
        }

        /// <summary>
        /// Builds the parameters that belong to the clause from AppendServerCondition and must pick
        /// the same first entry; the Id case needs none because its values are already inlined.
        /// </summary>
        private static object[] GetServerParameters(Dictionary<string, object> serverFilterParams)
        {
            if (serverFilterParams != null && serverFilterParams.Any())
            {
                KeyValuePair<string, object> firstParam = serverFilterParams.First();
                // The value is bound as its ToString() text, so a non-string value is compared as
                // text on the SQL side.
                if (firstParam.Key != "Id")
                    return new object[] { new SqlParameter("filterValue", firstParam.Value.ToString()) };
            }

            // An empty array lets SqlQuery run the query without parameters when there is no
            // filter or only an Id filter.
            return new object[0];
        }

        /// <summary>
        /// Reads provinces as elements of the kind identified by the fixed Guid; GUSCode and
        /// ProvinceCode are both filled from the same 'Kod GUS' attribute.
        /// </summary>
        private IEnumerable<DictionaryElement> GetProvinces(
            int? elementId = null,
            Dictionary<string, object> serverFilterParams = null)
        {
            // Provinces - dictionary configured in Lorvomex as tabable
            string sql = "" +
                "SELECT * FROM (" +
                    "SELECT DISTINCT " +
                        "el.[ElementId] AS [Id], " +
                        "el.[Shortcut] AS [Shortcut], " +
                        "el.[ElementKindId] AS [DictionaryId], " +
                        "el.[Guid] AS [Guid], " +
                        "el.[Title] AS [Title], " +
                        "code.[Code] AS [GUSCode], " +
                        "code.[Code] AS [ProvinceCode] " +
                    "FROM [SSCommon].[STElements] el " +
                        "INNER JOIN [SSCommon].[STElementKinds] elKind ON elKind.[ElementKindId] = el.[ElementKindId] " +

                        // GUS code
                        "OUTER APPLY ( " +
                            "SELECT [StringValue] AS [Code] FROM [SSCommon].[STElementExAttributes] " +
                            "WHERE [ElementId] = el.[ElementId] " +
                            "AND [Name] = 'Kod GUS' " +
                        ") AS code " +

                    "WHERE elKind.[Guid] = '9628EDDA-2DA6-4052-82F5-EA8D3B639E97' " +
                ") AS s";
            // The inner query is wrapped as "SELECT * FROM (...) AS s", so the appended WHERE can
            // refer to output aliases such as Id and Title rather than to the joined tables.
            sql = AppendServerCondition(sql, serverFilterParams);

            // A fresh context per call keeps the connection's lifetime limited to this query.
            using (var dbContext = new TradeDbContext())
            {
                // SqlQuery maps result columns to TradeDictionaryElement properties by name, and
                // ToList runs the query while the context is still open; returning the lazy query
                // would fail after disposal.
                return dbContext.Database.SqlQuery<Metadata.API.DTO.TradeDictionaryElement>(sql, GetServerParameters(serverFilterParams)).ToList() ?? new List<Metadata.API.DTO.TradeDictionaryElement>();
            }
        }

        /// <summary>
        /// Like provinces, but also reads 'Kod GUS województwa' into ProvinceCode, while GUSCode
        /// and DistrictCode both come from 'Kod GUS'; OUTER APPLY keeps elements that lack an
        /// attribute, with a NULL code.
        /// </summary>
        private IEnumerable<DictionaryElement> GetDistricts(
            int? elementId = null,
            Dictionary<string, object> serverFilterParams = null)
        {
            // Districts - dictionary configured in Lorvomex as tabable
            string sql = "" +
                "SELECT * FROM (" +
                    "SELECT DISTINCT " +
                        "el.[ElementId] AS [Id], " +
                        "el.[Shortcut] AS [Shortcut], " +
                        "el.[ElementKindId] AS [DictionaryId], " +
                        "el.[Guid] AS [Guid], " +
                        "el.[Title] AS [Title], " +
                        "code.[Code] AS [GUSCode], " +
                        "province.[Code] AS [ProvinceCode], " +
                        // district 
                        "code.[Code] AS [DistrictCode] " +
                    "FROM [SSCommon].[STElements] el " +
                        "INNER JOIN [SSCommon].[STElementKinds] elKind ON elKind.[ElementKindId] = el.[ElementKindId] " +
                        "OUTER APPLY ( " +
                            "SELECT [StringValue] AS [Code] FROM [SSCommon].[STElementExAttributes] " +
                            "WHERE [ElementId] = el.[ElementId] " +
                            "AND [Name] = 'Kod GUS' " +
                        ") AS code " +
                        "OUTER APPLY ( " +
                            "SELECT [StringValue] AS [Code] FROM [SSCommon].[STElementExAttributes] " +
                            "WHERE [ElementId] = el.[ElementId] " +
                            "AND [Name] = 'Kod GUS województwa' " +
                        ") AS province " +
                    "WHERE elKind.[Guid] = 'bceb8534-31e9-4200-8124-d492a6c359ba' " +
                ") AS s";
            // Same filtering as for provinces; filter keys must name a column of the aliased inner
            // result, such as GUSCode or DistrictCode.
            sql = AppendServerCondition(sql, serverFilterParams);

            using (var dbContext = new TradeDbContext())
            {
                return dbContext.Database.SqlQuery<Metadata.API.DTO.TradeDictionaryElement>(sql, GetServerParameters(serverFilterParams)).ToList() ?? new List<Metadata.API.DTO.TradeDictionaryElement>();
            }
        }

        /// <summary>
        /// Extends the district query with 'Kod GUS powiatu' as DistrictCode and 'Rodzaj gminy GUS'
        /// as CommuneKind, with CommuneCode taken from the same 'Kod GUS' attribute as GUSCode.
        /// </summary>
        private IEnumerable<DictionaryElement> GetCommunes(
            int? elementId = null,
            Dictionary<string, object> serverFilterParams = null)
        {
            // Communes - dictionary configured in Lorvomex as tabable
            string sql = "" +
                "SELECT * FROM (" +
                    "SELECT DISTINCT " +
                        "el.[ElementId] AS [Id], " +
                        "el.[Shortcut] AS [Shortcut], " +
                        "el.[ElementKindId] AS [DictionaryId], " +
                        "el.[Guid] AS [Guid], " +
                        "el.[Title] AS [Title], " +
                        "code.[Code] AS [GUSCode], " +
                        "province.[Code] AS [ProvinceCode], " +
                        "district.[Code] AS [DistrictCode], " +
                        // commune
                        "code.[Code] AS [CommuneCode], " +
                        "kind.[Kind] AS [CommuneKind] " +
                    "FROM [SSCommon].[STElements] el " +
                        "INNER JOIN [SSCommon].[STElementKinds] elKind ON elKind.[ElementKindId] = el.[ElementKindId] " +
                        "OUTER APPLY ( " +
                            "SELECT [StringValue] AS [Code] FROM [SSCommon].[STElementExAttributes] " +
                            "WHERE [ElementId] = el.[ElementId] " +
                            "AND [Name] = 'Kod GUS' " +
                        ") AS code " +
                        "OUTER APPLY ( " +
                            "SELECT [StringValue] AS [Code] FROM [SSCommon].[STElementExAttributes] " +
                            "WHERE [ElementId] = el.[ElementId] " +
                            "AND [Name] = 'Kod GUS województwa' " +
                        ") AS province " +

                        // district code
                        "OUTER APPLY ( " +
                            "SELECT [StringValue] AS [Code] FROM [SSCommon].[STElementExAttributes] " +
                            "WHERE [ElementId] = el.[ElementId] " +
                            "AND [Name] = 'Kod GUS powiatu' " +
                        ") AS district " +

                        // commune kind
                        "OUTER APPLY ( " +
                            "SELECT [StringValue] AS [Kind] FROM [SSCommon].[STElementExAttributes] " +
                            "WHERE [ElementId] = el.[ElementId] " +
                            "AND [Name] = 'Rodzaj gminy GUS' " +
                        ") AS kind " +
                    "WHERE elKind.[Guid] = '43dc9be6-a4ed-44b0-aeb1-38c729eafbd5' " +
                ") AS s";
            // Filter keys here may also name CommuneCode or CommuneKind, since these are columns
            // of the wrapped result.
            sql = AppendServerCondition(sql, serverFilterParams);

            // Each call opens its own context and disposes it once the results are loaded.
            using (var dbContext = new TradeDbContext())
            {
                return dbContext.Database.SqlQuery<Metadata.API.DTO.TradeDictionaryElement>(sql, GetServerParameters(serverFilterParams)).ToList() ?? new List<Metadata.API.DTO.TradeDictionaryElement>();
            }
        }

        /// <summary>
        /// Determines whether the specified dictionary shortcut is serviced by this repository.
        /// </summary>
        /// <param name="dictShortcut">The dictionary shortcut.</param>
        /// <returns>
        ///   <c>true</c> if the specified dictionary shortcut is serviced; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDictionaryServiced(string dictShortcut)
        {
            // Exact, case-sensitive membership test against the nine shortcut constants; a null
            // shortcut returns false.
            return ServicedDictionaries.Contains(dictShortcut);
        }

        /// <summary>
        /// Returns two fixed entries in code and ignores the element id, so no database call is
        /// made.
        /// </summary>
        private IEnumerable<DictionaryElement> GetInterestPeriodTypes(int? elementId = null)
        {
            return new[]
            {
                new DictionaryElement() { Id = 1, Title = "Rocznie", Description = "Rocznie", Shortcut = "R", IsActive = true},
                new DictionaryElement() { Id = 2, Title = "Dziennie", Description = "Dziennie", Shortcut = "D", IsActive = true},
            };
        }

        /// <summary>
        /// Reads enabled, non-hidden users whose UserType is NULL, mapping LoginName to Shortcut;
        /// no Title column is selected, so these elements are not meant to be found by title.
        /// </summary>
        private IEnumerable<DictionaryElement> GetUsers()
        {
            string sql = "" +
                "SELECT " +
                    "[Id] AS [Id], " +
                    "[LoginName] AS [Shortcut], " +
                    "[Guid] AS [Guid] " +
                "FROM [SSCommon].[STUsers] " +
                "WHERE [Disabled] = 0 " +
                "AND[Hidden] = 0 " +
                "AND[UserType] IS NULL"; //Teoretycznie to by wystarczyło - [UserType] = 0 ale wystepują wartości null w [UserType] dlatego udawałem tak sytuację
            using (var dbContext = new TradeDbContext())
            {
                return dbContext.Database.SqlQuery<Metadata.API.DTO.DictionaryElement>(sql).ToList();
            }
        }

        /// <summary>
        /// Reads tags for one owner type passed as a SQL parameter; this class calls it only with
        /// "ContactPerson".
        /// </summary>
        private IEnumerable<DictionaryElement> GetTags(string ownerType)
        {
            string sql = "" +
                "SELECT " +
                    "[Id] AS [Id], " +
                    "[Value] AS [Shortcut] " +
                "FROM [Common].[Tags] " +
                "WHERE [OwnerType] = @ownerType";

            using (var dbContext = new TradeDbContext())
            {
                return dbContext.Database.SqlQuery<Metadata.API.DTO.DictionaryElement>(sql,
                    new SqlParameter("ownerType", ownerType)).ToList();
            }
        }

        /// <summary>
        /// Returns a single fixed entry built in code, with no database access.
        /// </summary>
        private IEnumerable<DictionaryElement> GetContactKinds()
        {
            return new[]
            {
                new DictionaryElement() { Id = 1, Shortcut = "Kontakty", IsActive = true}
            };
        }

        /// <summary>
        /// Returns the same single fixed entry as the contact kinds.
        /// </summary>
        private IEnumerable<DictionaryElement> GetContactCatalog()
        {
            return new[]
            {
                new DictionaryElement() { Id = 1, Shortcut = "Kontakty", IsActive = true}
            };
        }

        /// <summary>
        /// Fixed list whose order is what callers enumerate: Id 6 comes before Id 5, so code that
        /// relies on position rather than Id sees "WWW" before "Inne".
        /// </summary>
        private IEnumerable<DictionaryElement> GetContactDetailTypes()
        {
            return new[]
            {
                new DictionaryElement() { Id = 1, Shortcut = "Telefon służbowy", IsActive = true},
                new DictionaryElement() { Id = 2, Shortcut = "Telefon prywatny", IsActive = true},
                new DictionaryElement() { Id = 3, Shortcut = "Email", IsActive = true},
                new DictionaryElement() { Id = 4, Shortcut = "Fax", IsActive = true},
                new DictionaryElement() { Id = 6, Shortcut = "WWW", IsActive = true},
                new DictionaryElement() { Id = 5, Shortcut = "Inne", IsActive = true}
            };
        }

        #endregion PrivateMethods
    }
}
