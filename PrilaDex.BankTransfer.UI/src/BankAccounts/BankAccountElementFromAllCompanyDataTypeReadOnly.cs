using System;
using System.Collections.Generic;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
    /// <summary>
    /// Class of bank accounts from database (all company's data).
    /// </summary>
    public class BankAccountElementFromAllCompanyDataTypeReadOnly : BankAccountElementTypeReadOnly
    {
        /// <summary>
        /// Calling constructor of BankAccountElementTypeReadOnly class - ReadOnly, no add or delete list action.
        /// </summary>
        public BankAccountElementFromAllCompanyDataTypeReadOnly() : base()
        {}

        /// <summary>
        /// Gets account objects (only active and only electronic).
        /// </summary>
        /// <param name="elements">Contains all accounts.</param>
        public override IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters)
		{
			CResult intResult = new CResult(Resources.GetAllBankSystems);
			elements = new List<IListedDetailedElement>();

			try
			{
                IList<IBankAccount> bas;
				// get bank accounts from database
				intResult.CheckAndVerify(FBankAccounts.GetBankAccountsByAccountNoFromAllCompanyData(out bas));
                bool hasAccess = false;
                foreach (IBankAccount account in bas)
				{
					// skip accounts that aren't active or electronic
					if (!account.Active || !account.Electronic)
						continue;
					// check access
                    intResult.CheckAndVerify(FBankAccounts.VerifyAccessToBankAcount(account, out hasAccess));
                    if (hasAccess)
					{
						// add to collection
                        elements.Add(new BankAccountElement(account));
					}
				}	
			}
			catch (Exception e)
			{
				intResult.Add(e);
			}

			return intResult;
		}

        /// <summary>
        /// Gets account objects.
        /// </summary>
        /// <param name="elements">Contains all accounts.</param>
        /// <param name="activeOnly">Account's active state to verify.</param>
        public override IResult GetElements(out List<IListedDetailedElement> elements, Boolean activeOnly)
        {
            CResult intResult = new CResult(Resources.GetAllBankSystems);
            elements = new List<IListedDetailedElement>();

            try
            {
                IList<IBankAccount> bas;
                // get bank accounts from database
                intResult.CheckAndVerify(FBankAccounts.GetBankAccountsByAccountNoFromAllCompanyData(out bas));
                bool hasAccess = false;
                foreach (IBankAccount account in bas)
                {
                    // skip accounts that aren't active if activeOnly is true or electronic
                    if (activeOnly && !account.Active || !account.Electronic)
                        continue;
                    // check access
                    intResult.CheckAndVerify(FBankAccounts.VerifyAccessToBankAcount(account, out hasAccess));
                    if (hasAccess)
                    {
                        // add to collection
                        elements.Add(new BankAccountElement(account));
                    }
                }
            }
            catch (Exception e)
            {
                intResult.Add(e);
            }

            return intResult;
        }
    }
}
