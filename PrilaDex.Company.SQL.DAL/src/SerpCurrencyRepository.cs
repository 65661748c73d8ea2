/*
 * Adapts the currency store reached through FCurrencies to the ICurrencyRepository contract by
 * turning ICurrency objects into Currency DTOs. Every store call's result is passed to
 * CResult.Verify. Lookups by id and updates both load the full list and search it by integer id.
 * Adds copy the stored object's ids back onto the caller's DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Repositories;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.Subjects.Currencies;


namespace PrilaDex.Company.SQL.DAL
{
    public class SerpCurrencyRepository : ICurrencyRepository
    {
        public IList<Currency> GetAllCurrencies()
        {
            IList<ICurrency> currencies;

            CResult.Verify(FCurrencies.GetAllCurrencies(out currencies));

            return currencies.Select(x => GetCurrency(x)).ToList();
        }

        public Currency GetCurrencyByCode(string code)
        {
            ICurrency currency;

            CResult.Verify(FCurrencies.GetCurrency(code, out currency));

            return GetCurrency(currency);
        }

        public Currency GetCurrencyById(int id)
        {
            // Loads every currency on each call and matches on the integer id, so an unknown id
            // returns null.
            return GetAllCurrencies().FirstOrDefault(x => x.Id == id);
        }

        public void AddCurrency(Currency currency)
        {
            if (currency == null)
            {
                throw new ArgumentNullException("currency");
            }

            ICurrency c = new CCurrency(currency.Name, currency.Code, currency.IsActive);

            CResult.Verify(FCurrencies.SaveCurrency(c));

            // The ids are read from the saved object after SaveCurrency, so the caller's DTO ends
            // up with the same identifiers as the stored element.
            currency.Id = c.Element.Id.IntId;
            currency.GuidId = c.Element.Id.GuidId;
        }

        public void DeleteCurrency(int id)
        {
            // Only the integer id identifies the currency here; the Guid part is Guid.Empty.
            CResult.Verify(FCurrencies.RemoveCurrency(new CIdentifier(id, Guid.Empty)));
        }

        /// <summary>
        /// Shortcut maps to Code and Active maps to IsActive, while both ids come from Element.Id.
        /// </summary>
        private Currency GetCurrency(ICurrency currency)
        {
            return new Currency
            {
                Id = currency.Element.Id.IntId,
                GuidId = currency.Element.Id.GuidId,
                Code = currency.Shortcut,
                Name = currency.Name,
                IsActive = currency.Active
            };
        }

        public void UpdateCurrency(Currency currency)
        {
            if (currency == null)
            {
                throw new ArgumentNullException("currency");
            }

            IList<ICurrency> curencies;

            CResult.Verify(FCurrencies.GetAllCurrencies(out curencies));

            // The match uses only the integer id, and the DTO's GuidId plays no part.
            ICurrency c = curencies.FirstOrDefault(x => x.Element.Id.IntId == currency.Id);

            if (c == null)
            {
                // An id with no stored currency is rejected instead of creating a new one.
                throw new ArgumentException("currency");
            }

            c.Active = currency.IsActive;
            c.Name = currency.Name;
            c.Shortcut = currency.Code;

            // The existing object is saved with its three edited fields, and its ids are left as
            // stored.
            CResult.Verify(FCurrencies.SaveCurrency(c));
        }
    }
}
