/*
 * Static facade for currency records, which are kept as elements of the dictionary identified by
 * FBankingInfos.CurrenciesDictGuid. Lookups fetch that dictionary's elements through FElements and
 * wrap each one in a CCurrency. Saving and removing also go through FElements, and saving runs
 * inside a TransScope. The lookup, save and remove methods each build a CResult named after the
 * operation, record caught exceptions in it and return it instead of throwing. The permission
 * properties hold the logon lock while they ask FPermissions whether the current user may add,
 * edit or delete elements of the currencies dictionary.
 */
using System.Linq;
using System.Collections.Generic;
using System;

using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Currencies
{
    public class FCurrencies
    {
        /// <summary>
        /// Enumerates every element of the currencies dictionary and wraps each in a CCurrency. If
        /// the lookup fails the list stays empty. If a wrap throws part-way, the list keeps what
        /// was added and the exception goes into the result.
        /// </summary>
        public static IResult GetAllCurrencies(out IList<ICurrency> currencies)
        {
            CResult result = new CResult("GetCurrencies");
            // The list is created before the try block, so the out parameter is never null, even
            // when the method fails.
            currencies = new List<ICurrency>();
            try
            {
                DREnumerable<CElement> dre = null;
                result.Accept(FElements.GetElements(new CIdentifier(FBankingInfos.CurrenciesDictGuid), false, out dre));
                if (result.Success)
                {
                    // The using block disposes the enumerable after the loop, and also when a
                    // CCurrency constructor throws inside it.
                    using (dre)
                    {
                        foreach (CElement ee in dre)
                        {
                            CCurrency ci = new CCurrency(ee);
                            currencies.Add(ci);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Scans all currency elements and takes the first whose Shortcut matches after lowering
        /// both sides, so "eur" finds an element with shortcut "EUR". When nothing matches,
        /// currency stays null while the result can still be successful, so callers must check
        /// both.
        /// </summary>
        public static IResult GetCurrency(string shortcut, out ICurrency currency)
        {
            CResult result = new CResult("GetCurrency");
            currency = null;
            try
            {
                DREnumerable<CElement> dre = null;
                result.Accept(FElements.GetElements(new CIdentifier(FBankingInfos.CurrenciesDictGuid), false, out dre));
                if (result.Success)
                {
                    using (dre)
                    {
                        // A null shortcut, or an element with a null Shortcut, throws inside this
                        // predicate once an element is tested. The catch below records that
                        // exception in the result.
                        CElement ce = dre.FirstOrDefault<CElement>(x => x.Shortcut.ToLower().Equals(shortcut.ToLower()));
                        if (ce != null)
                        {
                            currency = new CCurrency(ce);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Passes the id straight to FElements.RemoveElement and wraps the outcome in this method's
        /// result.
        /// </summary>
        public static IResult RemoveCurrency(IIdentifier id)
        {
            CResult result = new CResult("RemoveCurrency");

            try
            {
                result.Accept(FElements.RemoveElement(id));
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Saves inside a transaction scope. A currency without an element first gets one built by
        /// Currency2Element and tagged with the currencies dictionary as its kind, so new
        /// currencies land in that dictionary.
        /// </summary>
        public static IResult SaveCurrency(ICurrency currency)
        {
            CResult result = new CResult("SaveCurrency");

            try
            {
                using (TransScope ts = new TransScope())
                {
                    if (currency.Element == null)
                    {
                        currency.Element = currency.Currency2Element();
                        currency.Element.ElementKind = new CIdentifier(FBankingInfos.CurrenciesDictGuid);
                    }

                    bool exists = false;
                    result.Check(FElements.ElementExists(currency.Element.Id, out exists));
                    // Check is used for both the existence query and the save, so result.Success
                    // below reflects both calls.
                    result.Check(FElements.SaveElement(currency.Element));
                    if (result.Success)
                    {
                        // Reached only when both calls succeeded. Any failure leaves the using
                        // block without Complete being called.
                        ts.Complete();
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Returns false when no current user id is available. Otherwise it loads the currencies
        /// dictionary and checks the user's access to the given operation on that dictionary's
        /// ElementInMainDict. Each lookup's result is passed to CResult.Verify.
        /// </summary>
        private static bool HasCurrentUserPermission(IIdentifier operId)
        {
            IIdentifier currUserId;
            CResult.Verify(FLoginService.GetCurrentUserIdWithoutLogon(out currUserId));
            if (CIdentifier.IsNullOrEmpty(currUserId))
            {
                return false;
            }
            IDict d;
            CResult.Verify(FDicts.GetDict(new CIdentifier(FBankingInfos.CurrenciesDictGuid), out d));
            bool hasPerm = false;
            CResult.Verify(FPermissions.VerifyAccessToElement(currUserId, new CIdentifier(d.ElementInMainDict.Id), operId, out hasPerm));
            return hasPerm;
        }

        /// <summary>
        /// The logon lock from AcquireLogonLockIf(true) is held for the whole permission check and
        /// released by the using block.
        /// </summary>
        public static bool HasCurrentUserPermissionToAddCurrency
        {
            get
            {
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    return HasCurrentUserPermission(FDicts.Operations.AddElements.Id);
                }
            }
        }

        /// <summary>
        /// Same check as the add property, made for the EditElements operation.
        /// </summary>
        public static bool HasCurrentUserPermissionToEditCurrency
        {
            get
            {
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    return HasCurrentUserPermission(FDicts.Operations.EditElements.Id);
                }
            }
        }

        /// <summary>
        /// Same check as the add property, made for the DeleteElements operation.
        /// </summary>
        public static bool HasCurrentUserPermissionToDeleteCurrency
        {
            get
            {
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    return HasCurrentUserPermission(FDicts.Operations.DeleteElements.Id);
                }
            }
        }
    }
}
