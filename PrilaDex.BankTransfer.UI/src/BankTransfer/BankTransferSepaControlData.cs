/*
 * Adapts a SEPA transfer document for editor binding. The base receives the same document, and
 * this class adds a Title property that reads and writes the document directly.
 */
using PrilaDex.BankTransfer.Service;
using PrilaDex.DocumentsSystem;
using Lorvomex.Common.Subjects.Lookups;
using PrilaDex.DocumentsRepository.Services;
using PrilaDex.DocumentsRepository.Definitions;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Subjects.Lookups.Support;
using Lorvomex.Common.Defs.Interfaces;
using PrilaDex.Subjects.Interfaces;
using Lorvomex.Common.Users.ExtensionMethods;
using Lorvomex.Common.Subjects.BankingInfos;
using PrilaDex.BankingInfo;
using Lorvomex.Common.Subjects.Interfaces;
using PrilaDex.Bank.Service;


namespace PrilaDex.BankTransfer.UI.BankTransfer
{
	public class BankTransferSepaControlData : BankTransferControlData
	{
		/// <summary>
		/// A typed reference to the same document the base holds, so SEPA-only members are reached
		/// without casting.
		/// </summary>
		private BankTransferSepaDocument document;

		#region Constructor

		public BankTransferSepaControlData( BankTransferSepaDocument document ) : base( document )
		{
			this.document = document;
		}

		#endregion //Constructor

		#region Public Properties

		/// <summary>
		/// Has no storage of its own, so each set changes the document's Title at once.
		/// </summary>
		public string Title
		{
			get
			{
				return document.Title;
			}
			set
			{
				document.Title = value;
			}
		}

		#endregion //Public Properties         
	}
}
