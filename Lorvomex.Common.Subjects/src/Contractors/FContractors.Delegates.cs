/*
 * Declares the delegate types used by the contractor facade and the exception for a classification
 * element that cannot be found.
 */
using System.Data;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Contractors
{
	/// <summary>
	/// Фасад для работы с подсистемой контрагентов
	/// </summary>
	public static partial class FContractors
	{
		/// <summary>
		/// Handlers pass back a message through resultMessage and may set the ref cancel flag.
		/// </summary>
		public delegate void ContractorChangeEventHandler(IIdentifier contractorId, DataChangeType changeType,
			out string resultMessage,
			ref bool cancel);

		private delegate void NotifyRemoteServiceOnChangedContractorDelegate(
			ContractorChangedEventArgs args);

	}

	class FContractorsCLasificationElementNotFoundException : ObjectNotFoundException
	{
		/// <summary>
		/// The message template expects two arguments in p: the element's abbreviation for {0} and
		/// the kind's abbreviation for {1}.
		/// </summary>
		internal FContractorsCLasificationElementNotFoundException(params object[] p)
			: base(@"Nie odnaleziono elementu o skrócie ""{0}"" w rodzaju o skrócie ""{1}""", p)
		{ }


	}
}
