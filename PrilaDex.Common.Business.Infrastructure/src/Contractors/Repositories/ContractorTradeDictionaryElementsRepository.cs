/*
 * Serves trade dictionary elements such as payment registries, payment forms, price types, price
 * kinds, accounting patterns, currencies and contractor catalog entries, and raises ElementChanged
 * when change notifications arrive for six subscribed tables. Public lookups route by dictionary
 * shortcut through two private dispatchers, one keyed by element id and one by title. Each reader
 * either queries the trade database through its own short-lived TradeDbContext or filters a fixed
 * list, then maps rows onto TradeDictionaryElement. The constructor registers OnBasUpdate with a
 * BasUpdateHelper that the repository owns until Dispose. OnBasUpdate turns each notification into
 * zero or more dictionary shortcuts plus a change type taken from the notification's operation.
 */
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.Common.Business.Infrastructure.DAL;
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Users.Interfaces.DTO;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.Contractors.Repositories
{
    /// <summary>
    /// Answers lookups for the shortcuts listed in ServicedDictionaries and turns table
    /// notifications into per-dictionary change events; callers should dispose it so the helper
    /// holding the subscriptions is released.
    /// </summary>
    public class ContractorTradeDictionaryElementsRepository : ITradeDictionaryElementsRepository, IDisposable
    {
        #region Fields
        private readonly IBasUpdateSubscription basUpdateSubscription;
        /// <summary>
        /// Created and subscribed in the constructor and disposed in Dispose(bool); the repository
        /// owns it for its whole lifetime.
        /// </summary>
        private BasUpdateHelper basUpdateHelper;
        /// <summary>
        /// Supplies the current user's id bound into the contractor payment registries query.
        /// </summary>
        private readonly ILoginService _loginService;

        #endregion

        #region Ctor

        /// <summary>
        /// Subscribes the same callback to six table codes, which are exactly the table names
        /// GetTradeDictionaryShortcut recognises; a code subscribed here but missing there would
        /// never raise an event.
        /// </summary>
        public ContractorTradeDictionaryElementsRepository(IBasUpdateSubscription basUpdateSubscription, ILoginService _loginService)
        {
            this.basUpdateSubscription = basUpdateSubscription;
            this._loginService = _loginService;
            basUpdateHelper = new BasUpdateHelper(basUpdateSubscription);
            basUpdateHelper.Subscribe(OnBasUpdate, "ZZ");
            basUpdateHelper.Subscribe(OnBasUpdate, "TC");
            basUpdateHelper.Subscribe(OnBasUpdate, "KH");
            basUpdateHelper.Subscribe(OnBasUpdate, "XT");
            basUpdateHelper.Subscribe(OnBasUpdate, "TW");
            basUpdateHelper.Subscribe(OnBasUpdate, "SK");
        }

        /// <summary>
        /// Raised once per dictionary shortcut affected by a notification, so a single table change
        /// can produce more than one event.
        /// </summary>
        public event EventHandler<TradeDictionaryElementChangedEventArgs> ElementChanged;

        /// <summary>
        /// Work is skipped entirely while nobody listens. A TC update raises two events,
        /// SellingPriceTypes then PositionsSellingPriceTypes, each carrying the same change type.
        /// </summary>
        private void OnBasUpdate(BasUpdateInfoEx infoEx)
        {
            if (ElementChanged != null)
            {
                var tradeDictShortcuts = GetTradeDictionaryShortcut(infoEx);
                //Jeżeli lista jest pusta to nie powinno się generować zdarzenie
                if (tradeDictShortcuts == null)
                    return;

                foreach (var tradeDictShortcut in tradeDictShortcuts)
                {
                    ElementChanged(this,
                        new TradeDictionaryElementChangedEventArgs
                        {
                            IdsList = new[] { new Identifier(GetDictionaryElementId(infoEx), Guid.Empty) },
                            ChangeType = GetDataChangeTypeFromOperationType(infoEx.Operation),
                            DictionaryShortcut = tradeDictShortcut
                        });
                }
            }
        }

        private int GetDictionaryElementId(BasUpdateInfoEx infoEx)
        {
            return 0;
        }

        /// <summary>
        /// Maps a notification's table name to the dictionaries it affects. TC always affects two
        /// dictionaries. For the other tables, the row must carry data, the named field must be
        /// present and parse to a valid int, and that int must equal the fixed value checked;
        /// otherwise null is returned and no event is raised. Example: a KH row whose typ parses to
        /// 104 gives PaymentRegistries, while typ 105 gives null.
        /// </summary>
        private List<string> GetTradeDictionaryShortcut(BasUpdateInfoEx infoEx)
        {
            if (string.Equals(infoEx.TableName, "ZZ"))
            {
                if (infoEx.HasData() && infoEx.HasField("typ"))
                {
                    var ztyp = infoEx.FieldToInt("typ");
                    if (ztyp.Valid && ztyp.Value == 161)
                        return new List<string>() { "PaymentForms" };
                }
            }
            else if (string.Equals(infoEx.TableName, "TC"))
            {
                return new List<string>() { "SellingPriceTypes", "PositionsSellingPriceTypes" };
            }
            else if (string.Equals(infoEx.TableName, "KH"))
            {
                if (infoEx.HasData() && infoEx.HasField("typ"))
                {
                    var khtyp = infoEx.FieldToInt("typ");
                    if (khtyp.Valid && khtyp.Value == 104)
                        return new List<string>() { "PaymentRegistries" };
                }
            }
            else if (string.Equals(infoEx.TableName, "XT"))
            {
                if (infoEx.HasData() && infoEx.HasField("root"))
                {
                    var xTRoot = infoEx.FieldToInt("root");
                    if (xTRoot.Valid && xTRoot.Value == 2100)
                        return new List<string>() { "KatalogKh" };
                }
            }
            else if (string.Equals(infoEx.TableName, "TW"))
            {
                if (infoEx.HasData() && infoEx.HasField("typ"))
                {
                    var twtyp = infoEx.FieldToInt("typ");
                    if (twtyp.Valid && twtyp.Value == 109)
                        return new List<string>() { "Currency" };
                }
            }
            else if (string.Equals(infoEx.TableName, "SK"))
            {
                if (infoEx.HasData() && infoEx.HasField("super"))
                {
                    var sktyp = infoEx.FieldToInt("super");
                    if (sktyp.Valid && sktyp.Value == 9141)
                        return new List<string>() { "AccountingPatterns" };
                }
            }
            return null;
        }

        /// <summary>
        /// Insert, Update and Delete map to Add, Modify and Delete. PositionChange, Reload and any
        /// operation not listed fall through to Unknown.
        /// </summary>
        private DataChangeType GetDataChangeTypeFromOperationType(OperationType operationType)
        {
            switch (operationType)
            {
                case OperationType.Insert:
                    return DataChangeType.Add;
                case OperationType.Update:
                    return DataChangeType.Modify;
                case OperationType.Delete:
                    return DataChangeType.Delete;
                case OperationType.PositionChange:
                    break;
                case OperationType.Reload:
                    break;
            }
            return DataChangeType.Unknown;
        }
        #endregion


        /// <summary>
        /// SingleOrDefault gives null when nothing matches and throws InvalidOperationException
        /// when the reader returns more than one element.
        /// </summary>
        public DictionaryElement GetElement(string dictionaryShortcut, int elementId)
        {
            return GetElements(dictionaryShortcut, elementId, null, null).SingleOrDefault();
        }

        /// <summary>
        /// A null elementId makes the reader return the whole dictionary, and the filterId match
        /// then picks the element.
        /// </summary>
        public DictionaryElement GetElement(string dictionaryShortcut, int? elementId, int filterId)
        {
            var filterParams = new Dictionary<string, object>();
            filterParams.Add("Id", filterId);
            // No query here reads server filters, so the filter id is matched against the ids of
            // the elements read.
            return GetElements(dictionaryShortcut, elementId, null, filterParams).FirstOrDefault(e => e.Id == filterId);
        }

        /// <summary>
        /// Only PaymentRegistries, AccountingPatterns and Currency have title lookups; any other
        /// shortcut yields an empty sequence and therefore null.
        /// </summary>
        public DictionaryElement GetElement(string dictionaryShortcut, string elementTitle)
        {
            return GetElements(dictionaryShortcut, elementTitle).SingleOrDefault();
        }

        /// <summary>
        /// AccountingPatterns and Currency are not in the id dispatcher, so they go to the
        /// title-based overload with a null title, which reads every row. For those two
        /// dictionaries, userId and the server filters are not used.
        /// </summary>
        public IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, int? userId, Dictionary<string, object> serverFilterParams = null)
        {
            if (dictionaryShortcut.Equals("AccountingPatterns") || dictionaryShortcut.Equals("Currency"))
            {
                return GetElements(dictionaryShortcut, null);
            }
            
            return GetElements(dictionaryShortcut, null, userId, serverFilterParams);
        }

        /// <summary>
        /// Dispatcher for title lookups. An unknown shortcut returns an empty list instead of
        /// throwing.
        /// </summary>
        private IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, string elementTitle)
        {
            switch (dictionaryShortcut)
            {
                case "PaymentRegistries":
                    return GetPaymentRegistriesElements(elementTitle);
                case "AccountingPatterns":
                    return GetAccountingPatternsElements(elementTitle);
                case "Currency":
                    return GetCurrency(elementTitle);
                default:
                    return new List<DictionaryElement>();
            }
        }

        /// <summary>
        /// Dispatcher for id lookups, where a null elementId means no id filter. An unknown
        /// shortcut returns an empty list.
        /// </summary>
        private IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, int? elementId, int? userId, Dictionary<string, object> serverFilterParams = null)
        {
            switch (dictionaryShortcut)
            {
                case "PaymentRegistries":
                    return GetPaymentRegistriesElements(elementId, userId);
                case "PaymentForms":
                    return GetPaymentFormsElements(elementId);
                case "SellingPriceTypes":
                    return GetSellingPriceTypesElements(elementId);
                case "PositionsSellingPriceTypes":
                    return GetPositionsSellingPriceTypesElements(elementId);
                case "PriceKinds":
                    return GetPriceKindsElements(elementId);
                case "KatalogKh":
                    return GetContractorCatalogElements(elementId);
                case "ContractorPaymentRegistries":
                    return GetContractorPaymentRegistries(elementId, serverFilterParams);
                default:
                    return new List<DictionaryElement>();
            }
        }

        /// <summary>
        /// Unlike the other readers this is an iterator, so the context opens only when the caller
        /// starts enumerating and closes when enumeration ends or the enumerator is disposed.
        /// Results must therefore be enumerated before being kept.
        /// </summary>
        private IEnumerable<DictionaryElement> GetCurrency(string elementTitle = null)
        {
            using (var dbContext = new TradeDbContext())
            {
                // A null title reads every currency, and a non-null title must equal the shortcut
                // exactly. Rows come back sorted by shortcut.
                var query = dbContext.Set<Currency>().Where(r => elementTitle == null || r.Shortcut.Equals(elementTitle)).OrderBy(r => r.Shortcut);
                foreach (var item in query)
                {
                    yield return new TradeDictionaryElement
                    {
                        Id = item.Id,
                        Shortcut = item.Shortcut,
                        Title = item.Name,
                        IsActive = item.IsActive
                    };
                }
            }
        }

        /// <summary>
        /// ToList runs the query inside the using block, so the returned list is complete before
        /// the context is disposed.
        /// </summary>
        private IEnumerable<DictionaryElement> GetPaymentRegistriesElements(int? elementId, int? userId)
        {
            using (var db = new TradeDbContext())
            {
                // Replaced with 0 so the SQL parameter always carries a value.
                userId = userId ?? 0;
                // The LEFT JOIN keeps every registry. ISNUMERIC returns 0 when no row exists for
                // that user and u.UserId is NULL, and 1 otherwise, so the cast gives
                // UserHasAccess. SqlQuery returns a plain enumerable, so the elementId filter
                // below runs in memory after all registries are read.
                return db.Database.SqlQuery<PayRegisterWithUserAccess>(
                    @"SELECT Id, Active AS IsActive, Code, [Name], IdPaymentForm AS PaymentFormId, RegistryType, VatRegister AS IsVatRegister, CAST(ISNUMERIC(u.UserId) AS bit) AS UserHasAccess
                    FROM [HM].[Registry] r LEFT OUTER JOIN [HM].[UserRegistryView] u ON r.id = u.RegistryId AND UserId = @userId",
                    new SqlParameter("@userId", userId))
                    .Where(r => !elementId.HasValue || r.Id.Equals(elementId.Value))
                    .Select(reg => new TradeDictionaryElement
                    {
                        Id = reg.Id,
                        IsActive = reg.IsActive,
                        Shortcut = reg.Code,
                        Title = reg.Name,
                        PaymentFormId = reg.PaymentFormId,
                        RegistryType = reg.RegistryType,
                        IsVatRegister = reg.IsVatRegister,
                        UserHasAccess = reg.UserHasAccess
                    }).ToList();
            }
        }

        private IEnumerable<DictionaryElement> GetPaymentRegistriesElements(string elementName)
        {
            using (var db = new TradeDbContext())
            {
                // Takes the user id from the context's AppUserId instead of a caller-supplied
                // value.
                return db.Database.SqlQuery<PayRegisterWithUserAccess>(
                        @"SELECT Id, Active AS IsActive, Code, [Name], IdPaymentForm AS PaymentFormId, RegistryType, VatRegister AS IsVatRegister, CAST(ISNUMERIC(u.UserId) AS bit) AS UserHasAccess
                    FROM [HM].[Registry] r LEFT OUTER JOIN [HM].[UserRegistryView] u ON r.id = u.RegistryId AND UserId = @userId",
                        new SqlParameter("@userId", db.AppUserId))
                    .Where(r => r.Code.Equals(elementName.ToUpper()))
                    .Select(reg => new TradeDictionaryElement
                    {
                        Id = reg.Id,
                        IsActive = reg.IsActive,
                        Shortcut = reg.Code,
                        Title = reg.Name,
                        PaymentFormId = reg.PaymentFormId,
                        RegistryType = reg.RegistryType,
                        IsVatRegister = reg.IsVatRegister,
                        UserHasAccess = reg.UserHasAccess
                    }).ToList();
            }
        }

        private IEnumerable<DictionaryElement> GetPaymentFormsElements(int? elementId = null)
        {
            using (var db = new TradeDbContext())
            {
                // This is a LINQ query over the set, so the optional id filter becomes part of the
                // SQL. The name fills both Shortcut and Title, and any Active value above zero
                // counts as active.
                return db.Set<PaymentForm>().Where(r => !elementId.HasValue || r.Id.Equals(elementId.Value)).Select(elem => new TradeDictionaryElement
                {
                    Id = elem.Id,
                    Shortcut = elem.Name,
                    Title = elem.Name,
                    Client = elem.Client,
                    IsActive = elem.Active > 0,
                    RegistryType = elem.RegistryType,
                    Days = elem.Days
                }).ToList();
            }
        }

        private IEnumerable<DictionaryElement> GetSellingPriceTypesElements(int? elementId = null)
        {
            using (var db = new TradeDbContext())
            {
                // SaleKindId 1 for gross and 2 for net matches the ids of the Brutto and Netto
                // elements in GetPriceKindsElements.
                return db.Set<PriceType>().Where(r => !elementId.HasValue || r.Id.Equals(elementId.Value)).Select(elem => new TradeDictionaryElement
                {
                    Id = elem.Id,
                    Shortcut = elem.Symbol,
                    Title = elem.Name,
                    IsActive = elem.IsActive,
                    SaleKindId = elem.IsGross ? 1 : 2
                }).ToList();
            }
        }

        private IEnumerable<DictionaryElement> GetPositionsSellingPriceTypesElements(int? elementId = null)
        {
            using (var db = new TradeDbContext())
            {
                // Reads the same rows as SellingPriceTypes. The extra element below is what
                // distinguishes this dictionary.
                var result = db.Set<PriceType>().Where(r => !elementId.HasValue || r.Id.Equals(elementId.Value)).Select(elem => new TradeDictionaryElement
                {
                    Id = elem.Id,
                    Shortcut = elem.Symbol,
                    Title = elem.Name,
                    IsActive = elem.IsActive,
                    SaleKindId = elem.IsGross ? 1 : 2
                }).ToList();
                //TC symbol 0 - "cena użytkownika"
                var userPriceType = new TradeDictionaryElement
                {
                    Id = 0,
                    Shortcut = "0",
                    Title = @"cena użytkownika",
                    IsActive = true,
                    SaleKindId = 1
                };
                // Added after the database rows, so it is the last element of the list.
                result.Add(userPriceType);
                return result;
            }
        }

        /// <summary>
        /// Needs no database. The filter is applied lazily over the fixed array, so elementId 2
        /// yields only Netto and null yields both.
        /// </summary>
        private IEnumerable<DictionaryElement> GetPriceKindsElements(int? elementId = null)
        {
            return new[]
            {
                new DictionaryElement
                {
                    Id = 1,
                    Title = "Brutto",
                    Shortcut = "Brutto",
                    IsActive = true
                },
                new DictionaryElement
                {
                    Id = 2, 
                    Title = "Netto",
                    Shortcut = "Netto",
                    IsActive = true
                }
            }
            .Where(r => !elementId.HasValue || r.Id.Equals(elementId));
        }

        private IEnumerable<DictionaryElement> GetAccountingPatternsElements(string accountingPattern = null)
        {
            using (var db = new TradeDbContext())
            {
                // Id comes from AccountingSchemeId, and the pattern text is used for both Shortcut
                // and Title. A non-null pattern must match exactly.
                return db.Set<AccountingScheme>().Where(r => accountingPattern == null || r.AccountingPattern.Equals(accountingPattern)).Select(elem => new TradeDictionaryElement
                {
                    Id = elem.AccountingSchemeId,
                    Shortcut = elem.AccountingPattern,
                    Title = elem.AccountingPattern,
                    IsActive = elem.IsActive,
                    DocumentTypeId = elem.DocumentTypeId
                }).ToList();
            }
        }

        private IEnumerable<DictionaryElement> GetContractorCatalogElements(int? contractorCatalog = null)
        {
            using (var db = new TradeDbContext())
            {
                // Position carries the parent id, and every catalog entry is reported as active.
                return db.Set<ContractorCatalog>().Where(r=>contractorCatalog == null || r.Id == contractorCatalog.Value).Select(elem => new TradeDictionaryElement
                {
                    Id = elem.Id,
                    Position = elem.ParentId,
                    Title = elem.Name,
                    IsActive = true
                }).ToList();
            }
        }

        private IEnumerable<TradeDictionaryElement> GetContractorPaymentRegistries(int? elementId = null, Dictionary<string, object> serverFilterParams = null)
        {
            using (var db = new TradeDbContext())
            {
                // Only parameter placeholders are added to the SQL text; the user id and element
                // id values are bound as SqlParameters. Rows with VatRegister set are excluded,
                // and only registries joined to a ZZ row with the listed values for the current
                // user are returned.
                string mySqlQuery = @" SELECT *    FROM HM.Registry " +
                                       @"        INNER JOIN HM.ZZ ON ZZ.typ = 100 AND ZZ.baza1 = 20 AND ZZ.id1 = Registry.id AND ZZ.baza2 = 20 AND ZZ.id2 = @userId " +
                                       " WHERE Registry.VatRegister = 0 ";
                // Reads CurrentUser.Id at call time, so the result depends on who is logged in
                // when the method runs.
                var sqlParameters = new List<object> { new SqlParameter("@userId", _loginService.CurrentUser.Id) };

                if (elementId != null)
                {
                    mySqlQuery += " AND Registry.id = @elementId ";
                    sqlParameters.Add(new SqlParameter("@elementId", elementId.Value));
                }

                // Columns from SELECT * are bound to the row class by property name. The name goes
                // into Description, and Title is not set.
                return db.Database.SqlQuery<ContractorPaymentRegistries>(mySqlQuery, sqlParameters.ToArray()).Select(x => new TradeDictionaryElement
                {
                    Id = x.id,
                    Shortcut = x.Code,
                    Description = x.Name,
                    RegistryType = x.RegistryType,
                }).ToList();
            }
        }

        /// <summary>
        /// Row shape for the raw contractor registry query. Its property names must match the
        /// result column names for values to be filled.
        /// </summary>
        protected class ContractorPaymentRegistries
        {
            public int id { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public int RegistryType { get; set; }
        }

        #region IDisposable Support

        private bool disposedValue;

        /// <summary>
        /// The flag makes repeated calls do nothing. The helper is disposed only on the disposing
        /// path, which the public Dispose always takes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    basUpdateHelper.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// Lists the nine shortcuts handled across the two dispatchers. A shortcut added to either
        /// dispatcher must also be added here, or IsDictionaryServiced reports false for it. A new
        /// list is built on every access.
        /// </summary>
        private IList<string> ServicedDictionaries
        {
            get
            {
                var servicedDictionaries = new List<string>()
                {
                    "AccountingPatterns",
                    "Currency",
                    "PaymentRegistries",
                    "PaymentForms",
                    "SellingPriceTypes",
                    "PositionsSellingPriceTypes",
                    "PriceKinds",
                    "KatalogKh",
                    "ContractorPaymentRegistries"
                };
                return servicedDictionaries;
            }
        }

        /// <summary>
        /// Match is exact and case-sensitive, so "currency" is not serviced while "Currency" is.
        /// </summary>
        public bool IsDictionaryServiced(string dictShortcut)
        {
            return ServicedDictionaries.Contains(dictShortcut);
        }

    }
}
