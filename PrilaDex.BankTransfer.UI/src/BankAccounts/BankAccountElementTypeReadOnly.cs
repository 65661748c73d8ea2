/*
 * Read-only variant of the bank-account list type. The constructor removes the add and delete list
 * actions. Both GetElements overloads start from the electronic accounts and run each through an
 * access check, wrapping only those for which access is reported. An exception stops the listing
 * and is recorded in the result.
 */
using System;
using System.Collections.Generic;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	public class BankAccountElementTypeReadOnly : BankAccountElementType
	{
        public BankAccountElementTypeReadOnly()
            : base() 
        {
            // ListActions returns the base class's own list, so clearing it removes the actions
            // the base constructor added.
            this.ListActions.Clear();
        }

		public override IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters)
		{
			CResult intResult = new CResult(Resources.GetAllBankSystems);
			elements = new List<IListedDetailedElement>();

			try
			{
                IList<IBankAccount> bas;
				intResult.CheckAndVerify(FBankAccounts.GetAllElectronicBankAccounts(out bas));
                // Overwritten by each access check before it is read.
                bool hasAccess = false;
                foreach (IBankAccount account in bas)
				{
                    intResult.CheckAndVerify(FBankAccounts.VerifyAccessToBankAcount(account, out hasAccess));
                    if (hasAccess)
                    {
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
        /// Introduced here as a virtual overload; the all-company subtype overrides it with a
        /// different account source.
        /// </summary>
        public virtual IResult GetElements(out List<IListedDetailedElement> elements, Boolean activeOnly)
        {
            CResult intResult = new CResult(Resources.GetAllBankSystems);
            elements = new List<IListedDetailedElement>();

            try
            {
                IList<IBankAccount> bas;
                intResult.CheckAndVerify(FBankAccounts.GetAllElectronicBankAccounts(out bas));
                bool hasAccess = false;
                foreach (IBankAccount account in bas)
                {
                    // activeOnly is not applied in this loop. It is passed, with a constant true,
                    // to the access check that works by account number.
                    intResult.CheckAndVerify(FBankAccounts.VerifyAccessToBankAcount(account.AccountNo, activeOnly, true, out hasAccess));
                    if (hasAccess)
                    {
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
