/*
 * Maps the company records kept by FCompany and FContacts to and from the CompanyData DTOs of the
 * company interfaces. Every read goes through the private GetCompanyData(ICompany), which loads
 * the contact separately, looks up a country code with SQL and flattens the bank accounts.
 * ModifyCompanyData finds a record by integer id and copies the DTO onto it. When the begin date
 * differs, it first clones the record through CreateNewRange with fresh identifiers, then
 * reconciles bank accounts by number and saves. The constructor subscribes to
 * FCompany.CompanyChanged, so store changes are re-raised as CompanyDataChanged with old and new
 * values converted to DTOs.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Company.Interfaces;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Events;
using PrilaDex.Company.Interfaces.Repositories;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.DAL;

namespace PrilaDex.Company.SQL.DAL
{
    public class SERPCompanyRepository : ICompanyDataRepository, ICompanyDataNavigator
    {
        #region Events
        /// <summary>
        /// Raised from FCompanyCompanyChanged with DTOs built from the original and the new
        /// company, and only while FDatabase.Processing is false.
        /// </summary>
        public event EventHandler<CompanyDataChangedEventArgs> CompanyDataChanged;
        #endregion

        public SERPCompanyRepository()
        {
            // Each instance hooks the store's change notification, so every repository created
            // relays changes on its own.
            FCompany.CompanyChanged += FCompanyCompanyChanged;
        }

        #region ICompanyDataRepository

        #region GetCompanyData
        /// <summary>
        /// Reads the company FCompany.GetCompany gives without a date and converts it with the
        /// private overload; the result of the store call goes through EVRIVIKUtility.Verify first.
        /// </summary>
        public CompanyData GetCompanyData()
        {
            ICompany company;
            EVRIVIKUtility.Verify(FCompany.GetCompany(out company));

            return GetCompanyData(company);
        }
        #endregion

        #region ModifyCompanyData
        public void ModifyCompanyData(CompanyData companyData)
        {
            List<ICompany> companyList;
            EVRIVIKUtility.Verify(FCompany.GetCompany(out companyList));

            // Matching is by integer id alone; when no listed company has companyData.Id, the
            // method ends without saving or raising anything.
            var companyToModify = companyList.FirstOrDefault(c => c.Id.IntId == companyData.Id);

            if (companyToModify != null && companyToModify.Id.IntId == companyData.Id)
            {
                // A different begin date means a new validity range, so the edits below land on
                // the copy returned by CreateNewRange rather than on the listed record.
                if (companyToModify.BeginDate != companyData.BeginDate)
                {
                    companyToModify = CreateNewRange(companyToModify);
                }

                companyToModify.BeginDate = companyData.BeginDate;
                companyToModify.EndDate = companyData.EndDate;
                companyToModify.Name = companyData.Name;
                companyToModify.PersonFirstName = companyData.PersonFirstName;
                companyToModify.PersonSurname = companyData.PersonSurname;
                companyToModify.PersonBirthDate = companyData.PersonBirthDate;
                companyToModify.NIP = companyData.Nip;
                companyToModify.NIP_UE = companyData.NipUE;
                companyToModify.PESEL = companyData.Pesel;
                companyToModify.REGON = companyData.Regon;
                companyToModify.ShortName = companyData.ShortName;
                companyToModify.VIES = companyData.Vies;
                companyToModify.BDO = companyData.Bdo;
                companyToModify.KRS = companyData.Krs;
                // The cast between the two CompanyPersonKind enums goes by underlying numeric
                // value, so the enums must keep members with matching numbers.
                companyToModify.CompanyPersonKind = (Lorvomex.Common.Subjects.Company.CompanyPersonKind)companyData.CompanyPersonKind;
                companyToModify.ArchCompanyId = companyData.ArchCompanyId;

                // Field pairs mirror GetCompanyData in reverse, for example Address.City goes to
                // Place and Address.Name to AddressName, so a change to one mapping needs the same
                // change in the other.
                companyToModify.Contact.MainPostOfficeAddress.AddressName = companyData.Address.Name;
                companyToModify.Contact.MainPostOfficeAddress.ApartmentNo = companyData.Address.ApartmentNo;
                companyToModify.Contact.MainPostOfficeAddress.Commune = companyData.Address.Commune;
                companyToModify.Contact.MainPostOfficeAddress.Country = companyData.Address.Country;
                companyToModify.Contact.MainPostOfficeAddress.District = companyData.Address.District;
                companyToModify.Contact.MainPostOfficeAddress.HouseNo = companyData.Address.HouseNo;
                companyToModify.Contact.MainPostOfficeAddress.Place = companyData.Address.City;
                companyToModify.Contact.MainPostOfficeAddress.PostCode = companyData.Address.PostCode;
                companyToModify.Contact.MainPostOfficeAddress.PostOffice = companyData.Address.PostOffice;
                companyToModify.Contact.MainPostOfficeAddress.PostOfficeBox = companyData.Address.PostOfficeBox;
                companyToModify.Contact.MainPostOfficeAddress.Province = companyData.Address.Province;
                companyToModify.Contact.MainPostOfficeAddress.Street = companyData.Address.Street;

                // Email is stored as Email1 and Fax1 as Fax, matching the read mapping.
                companyToModify.Contact.MainTeleITContact.Description = companyData.TeleITContact.Description;
                companyToModify.Contact.MainTeleITContact.Email1 = companyData.TeleITContact.Email;
                companyToModify.Contact.MainTeleITContact.Fax = companyData.TeleITContact.Fax1;
                companyToModify.Contact.MainTeleITContact.Fax2 = companyData.TeleITContact.Fax2;
                companyToModify.Contact.MainTeleITContact.Name = companyData.TeleITContact.Name;
                companyToModify.Contact.MainTeleITContact.Telephone1 = companyData.TeleITContact.Telephone1;
                companyToModify.Contact.MainTeleITContact.Telephone2 = companyData.TeleITContact.Telephone2;
                companyToModify.Contact.MainTeleITContact.WWW = companyData.TeleITContact.WWW;

                // The account list is rebuilt from the DTO alone; because Accounts is replaced
                // with it, accounts missing from companyData.BankAccounts are no longer part of
                // BankingInfo when saved.
                var list = new List<IAccount>();
                IAccount mainAccount = null;

                // Gives a company without banking data an empty CBankingInfo, so the account loop
                // and the assignments after it have an object to work on.
                if (companyToModify.BankingInfo == null)
                {
                    companyToModify.BankingInfo = new CBankingInfo();
                }

                foreach (var bankAccount in companyData.BankAccounts)
                {
                    IAccount account = null;

                    // Existing accounts are looked up by AccountNo, so editing an account number
                    // in the DTO yields a new account instead of renaming the old one.
                    if (companyToModify.BankingInfo.Accounts.Count() > 0)
                    {
                        account =
                            companyToModify.BankingInfo.Accounts.DefaultIfEmpty().FirstOrDefault(
                                x => x.AccountNo.Equals(bankAccount.AccountNo));
                    }

                    if (account == null)
                    {
                        // A null BankName becomes an empty string here and in the update branch;
                        // the other DTO values are copied as they are.
                        account = new CAccount(bankAccount.AccountName, bankAccount.BankName ?? string.Empty, bankAccount.AccountNo)
                        {
                            Currency = bankAccount.Currency,
                            Description = bankAccount.Description,
                            SWIFT_BIC = bankAccount.Swift_Bic,
                            Active = bankAccount.IsActive,
                            VatAccount = bankAccount.IsVatAccount
                        };

                        // Makes sure a fresh account carries a non-empty Guid before its element
                        // is derived from it.
                        if (account.Id.GuidId == Guid.Empty)
                        {
                            account.Id.GuidId = Guid.NewGuid();
                        }

                        // Account2Element derives the element from the account, which then takes
                        // the integer id and Guid sent in the DTO.
                        account.Element = account.Account2Element();
                        account.Element.Id = new CIdentifier(bankAccount.Id, bankAccount.Guid);
                    }
                    else
                    {
                        account.AccountName = bankAccount.AccountName;
                        account.AccountNo = bankAccount.AccountNo;
                        account.Currency = bankAccount.Currency;
                        account.BankName = bankAccount.BankName ?? string.Empty;
                        account.Description = bankAccount.Description;
                        account.SWIFT_BIC = bankAccount.Swift_Bic;
                        account.Active = bankAccount.IsActive;
                        account.VatAccount = bankAccount.IsVatAccount;
                    }

                    list.Add(account);

                    // With several accounts flagged IsDefault, the last one in DTO order becomes
                    // the main account.
                    if (bankAccount.IsDefault)
                    {
                        mainAccount = account;
                    }
                }

                companyToModify.BankingInfo.Accounts = list.ToArray();
                // Main account choice: the flagged account, else the first in the list, else null
                // for no accounts; for example three accounts with none flagged give the first of
                // them.
                companyToModify.BankingInfo.MainAccount = list.Count > 0 ? mainAccount ?? list[0] : null;

                // The save result is passed to EVRIVIKUtility.Verify like every store call in this
                // class.
                EVRIVIKUtility.Verify(FCompany.SaveCompany(companyToModify));
            }
        }
        #endregion

        #region CreateNewRange
        /// <summary>
        /// Copies the company with the CCompany constructor and gives the copy a new Guid
        /// identifier. The contact, its main address and main tele contact, and all listed
        /// addresses and tele contacts get CIdentifier.Empty, and missing parts are created empty.
        /// Bank accounts get new Guids, and the banking info id is emptied.
        /// </summary>
        private ICompany CreateNewRange(ICompany company)
        {
            company = new CCompany(company);
            company.Id = new CIdentifier(Guid.NewGuid());

            // A company without a contact gets CContact.Empty, and its missing sub-objects are
            // created by the next two checks.
            if (company.Contact == null)
            {
                company.Contact = CContact.Empty;
            }
            else
            {
                company.Contact.Id = CIdentifier.Empty;
            }

            if (company.Contact.MainTeleITContact == null)
            {
                company.Contact.MainTeleITContact = new CTeleITContact();
            }
            else
            {
                company.Contact.MainTeleITContact.Id = CIdentifier.Empty;
            }

            if (company.Contact.MainPostOfficeAddress == null)
            {
                company.Contact.MainPostOfficeAddress = new CPostOfficeAddress();
            }
            else
            {
                company.Contact.MainPostOfficeAddress.Id = CIdentifier.Empty;
            }

            // Every entry in the address and tele contact dictionaries loses its identifier too,
            // not only the main ones.
            foreach (IPostOfficeAddress address in company.Contact.PostOfficeAddresses.Values)
            {
                address.Id = CIdentifier.Empty;
            }

            foreach (ITeleITContact tele in company.Contact.TeleITContacts.Values)
            {
                tele.Id = CIdentifier.Empty;
            }

            if (company.BankingInfo != null)
            {
                foreach (IAccount ac in company.BankingInfo.Accounts)
                {
                    var accountId = Guid.NewGuid();

                    // The Guid comparison runs before ac gets its new id, so the main account and
                    // its matching list entry end up sharing the same new Guid and stay linked.
                    if (company.BankingInfo.MainAccount != null && company.BankingInfo.MainAccount.Id.GuidId == ac.Id.GuidId)
                    {
                        company.BankingInfo.MainAccount.Id = new CIdentifier(accountId);
                        ac.Id = new CIdentifier(accountId);
                    }
                    else
                    {
                        ac.Id = new CIdentifier(accountId);
                    }

                    // Account elements get a new Guid id; the chained assignment sets Title and
                    // Shortcut to one shared random Guid string.
                    if (ac.MainElement != null)
                    {
                        ac.MainElement.Id = new CIdentifier(Guid.NewGuid());

                        ac.MainElement.Shortcut = ac.MainElement.Title = Guid.NewGuid().ToString();
                    }
                }

                company.BankingInfo.Id = CIdentifier.Empty;
            }

            return company;
        }
        #endregion

        #region GetCompanyData
        /// <summary>
        /// Looks up the company valid on the given date and converts it like the parameterless
        /// overload.
        /// </summary>
        public CompanyData GetCompanyData(DateTime date)
        {
            ICompany company;
            EVRIVIKUtility.Verify(FCompany.GetCompany(date, out company));

            return GetCompanyData(company);
        }

        /// <summary>
        /// Converts every company FCompany returns for the date range, one DTO each in store order;
        /// an empty store result gives an empty list.
        /// </summary>
        public IList<CompanyData> GetCompanyData(DateTime dateFrom, DateTime dateTo)
        {
            var list = new List<CompanyData>();

            List<ICompany> companys;
            EVRIVIKUtility.Verify(FCompany.GetCompany(dateFrom, dateTo, out companys));

            foreach (var item in companys)
            {
                list.Add(GetCompanyData(item));
            }

            return list;
        }

        /// <summary>
        /// Unlike the parameterless GetCompanyData, which returns one record, this returns a DTO
        /// for each company in the store list.
        /// </summary>
        public IList<CompanyData> GetFullCompanyData()
        {
            var list = new List<CompanyData>();

            List<ICompany> companys;
            EVRIVIKUtility.Verify(FCompany.GetCompany(out companys));

            foreach (var item in companys)
            {
                list.Add(GetCompanyData(item));
            }

            return list;
        }
        #endregion
        #endregion

        #region Event handlers
        /// <summary>
        /// Relays a store change as CompanyDataChanged, converting both values, and always returns
        /// a CResult naming this handler.
        /// </summary>
        private IResult FCompanyCompanyChanged(object sender, CompanyChangedEventArgs args)
        {
            // Nothing is raised while FDatabase.Processing is true.
            if (!FDatabase.Processing)
            {
                // Copying the delegate to a local keeps a subscriber that leaves between the null
                // check and the call from causing a null invocation.
                var handler = CompanyDataChanged;

                if (handler != null)
                {
                    handler(this, new CompanyDataChangedEventArgs(GetCompanyData(args.OriginalValue), GetCompanyData(args.NewValue)));
                }
            }

            return new CResult("SERPCompanyRepository FCompanyCompanyChanged");
        }
        #endregion

        #region Tools

        #region GetCompanyData
        /// <summary>
        /// Builds the DTO from the company, the contact loaded by ContactId, its main address and
        /// main tele contact, and the bank accounts.
        /// </summary>
        private CompanyData GetCompanyData(ICompany company)
        {
            IContact contact;
            // The contact comes from FContacts through company.ContactId, not from
            // company.Contact, and its result goes through EVRIVIKUtility.Verify.
            EVRIVIKUtility.Verify(FContacts.GetContact(company.ContactId, out contact));

            var result = new CompanyData()
            {
                BeginDate = company.BeginDate,
                EndDate = company.EndDate,
                Id = company.Id.IntId,
                Name = company.Name,
                PersonFirstName = company.PersonFirstName,
                PersonSurname = company.PersonSurname,
                PersonBirthDate = company.PersonBirthDate,
                Nip = company.NIP,
                NipUE = company.NIP_UE,
                Pesel = company.PESEL,
                Regon = company.REGON,
                ShortName = company.ShortName,
                Vies = company.VIES,
                Bdo = company.BDO,
                Krs = company.KRS,
                CompanyPersonKind = (PrilaDex.Company.Interfaces.DTO.CompanyPersonKind)company.CompanyPersonKind,
                ArchCompanyId = company.ArchCompanyId
            };

            // CountryCode needs a database query through GetCountryCode, so each company converted
            // costs one query.
            result.Address = new Address()
            {
                Id = contact.MainPostOfficeAddress.Id.IntId,
                ApartmentNo = contact.MainPostOfficeAddress.ApartmentNo,
                City = contact.MainPostOfficeAddress.Place,
                Commune = contact.MainPostOfficeAddress.Commune,
                Country = contact.MainPostOfficeAddress.Country,
                CountryCode = GetCountryCode(contact.MainPostOfficeAddress.Country),
                District = contact.MainPostOfficeAddress.District,
                HouseNo = contact.MainPostOfficeAddress.HouseNo,
                Name = contact.MainPostOfficeAddress.AddressName,
                PostCode = contact.MainPostOfficeAddress.PostCode,
                PostOffice = contact.MainPostOfficeAddress.PostOffice,
                PostOfficeBox = contact.MainPostOfficeAddress.PostOfficeBox,
                Province = contact.MainPostOfficeAddress.Province,
                Street = contact.MainPostOfficeAddress.Street
            };

            result.TeleITContact = new TeleITContact()
            {
                Id = contact.MainTeleITContact.Id.IntId,
                Description = contact.MainTeleITContact.Description,
                Email = contact.MainTeleITContact.Email1,
                Fax1 = contact.MainTeleITContact.Fax,
                Fax2 = contact.MainTeleITContact.Fax2,
                Name = contact.MainTeleITContact.Name,
                Telephone1 = contact.MainTeleITContact.Telephone1,
                Telephone2 = contact.MainTeleITContact.Telephone2,
                WWW = contact.MainTeleITContact.WWW
            };

            // Stays empty when the company has no banking info.
            var list = new System.Collections.ObjectModel.ObservableCollection<BankAccount>();
            if (company.BankingInfo != null)
            {
                foreach (IAccount account in company.BankingInfo.Accounts)
                {
                    // IsDefault is decided by account number rather than identity, so every
                    // account sharing the main account's number is flagged default.
                    list.Add(
                        new BankAccount()
                        {
                            AccountName = account.AccountName,
                            AccountNo = account.AccountNo,
                            Currency = account.Currency,
                            BankName = account.BankName,
                            Description = account.Description,
                            Id = account.Id.IntId,
                            IsDefault =
                            company.BankingInfo.MainAccount != null
                            && account.AccountNo.Equals(company.BankingInfo.MainAccount.AccountNo),
                            Swift_Bic = account.SWIFT_BIC,
                            IsActive = account.Active,
                            IsElectronic = account.Electronic,
                            IsVatAccount = account.VatAccount
                        }
                        );
                }
            }

            result.BankAccounts = list;

            return result;
        }
        #endregion

        #region RemoveCompanyData
        /// <summary>
        /// Uses the same integer id match as ModifyCompanyData; an unknown id removes nothing.
        /// </summary>
        public void RemoveCompanyData(CompanyData companyData)
        {
            List<ICompany> companyList;
            EVRIVIKUtility.Verify(FCompany.GetCompany(out companyList));

            var companyToRemove = companyList.FirstOrDefault(c => c.Id.IntId == companyData.Id);

            if (companyToRemove != null && companyToRemove.Id.IntId == companyData.Id)
            {
                EVRIVIKUtility.Verify(FCompany.RemoveCompanyData(companyToRemove));
            }
        }
        #endregion

        #region GetCountryCode
        /// <summary>
        /// Returns the Shortcut of the first element whose title matches the country name,
        /// restricted to the element kind with the fixed Guid in the query, or null when no row
        /// matches. The comparison ignores case because both sides are lowered; for example
        /// "Polska" and "POLSKA" both search for "polska". A null country throws
        /// NullReferenceException at ToLower.
        /// </summary>
        public string GetCountryCode(string country)
        {
            // A new BaseDbContext is opened for each lookup and disposed when the using block
            // ends.
            using (var db = new BaseDbContext())
            {
                // The country name is sent as the @country SqlParameter instead of being placed in
                // the SQL text.
                return db.Database.SqlQuery<string>("SELECT CountryElements.[Shortcut] \r\n\t\t\t\t\t   FROM SSCommon.[STElements] as CountryElements \r\n\t\t\t\t\t   RIGHT OUTER JOIN SSCommon.[STElementKinds] as CountryElementKind ON CountryElementKind.[ElementKindId] = CountryElements.[ElementKindId] \r\n\t\t\t\t\t   WHERE CountryElementKind.[Guid] ='B4B8932D-E1DC-4150-9604-6DA76F492970'  AND LOWER(CountryElements.[Title]) = @country",
                    new System.Data.SqlClient.SqlParameter("country", country.ToLower())
                    ).FirstOrDefault();
            }
        }
        #endregion

        #endregion
    }
}
