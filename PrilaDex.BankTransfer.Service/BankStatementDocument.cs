using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using BankHierarchy = PrilaDex.BankTransfer.Service.BankDocumentsHierarchy.BankDocumentsHierarchy;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// A bank statement: its header (number, account, opening balance) and footer (closing balance); its operations are
    /// the bank operation documents linked under it in the documents system.
    /// </summary>
    [Serializable]
    public class BankStatementDocument : BankDocument
    {
        public BankStatementDocument()
            : base(BankHierarchy.Types.Bank.Statement.Definition)
        {
            Header = new BankStatementHeader();
            Footer = new BankStatementFooter();
        }

        public BankStatementHeader Header { get; private set; }

        public BankStatementFooter Footer { get; private set; }

        /// <summary>
        /// The operations of the statement, read from the documents linked under it, in the order they were linked; a
        /// linked document that cannot be read as a bank operation stands as null.
        /// </summary>
        public IList<BankOperationDocument> BankOperations
        {
            get
            {
                List<BankOperationDocument> operations = new List<BankOperationDocument>();
                foreach (IIdentifier id in SubDocuments)
                {
                    BankOperationDocument operation;
                    CResult.Verify(FBankOperations.GetBankOperation(id, out operation));
                    operations.Add(operation);
                }
                return operations;
            }
        }
    }
}
