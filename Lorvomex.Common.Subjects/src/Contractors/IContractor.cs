/*
 * Contract for a contractor record. It combines identity, a data-target facade, IDRInterpreter,
 * XML transport and the subject element links. It holds shortcut and name, tax and registry
 * numbers, a note, attribute flags, and contact and banking info both as objects and as ids. A
 * credit limit is given as a flag, a double amount and a currency text. Further flags cover VIES,
 * negotiation, VAT payer, linked unit and application reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Persons;
// ReSharper disable CheckNamespace

namespace Lorvomex.Common.Subjects.Contractors
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IContractor : IIdentifiable, IDataTargetFasade, Lorvomex.Common.Defs.IDRInterpreter, IXmlTransport, IDataTargetFasade4Subjects
	{
		string Shortcut { get; set; }
		string Name { get; set; }

		/// <summary>
		/// ContractorPersonKind also has a NaturalPerson member. This interface declares no link
		/// between that member and this boolean.
		/// </summary>
		bool NaturalPerson { get; set; }

		ContractorPersonKind PersonKind { get; set; }

		bool Active { get; set; }

		string NIP { get; set; }

		string NIP_UE { get; set; }

		string PESEL { get; set; }

		string REGON { get; set; }

		string Note { get; set; }

		IExAttribute[] Flags { get; set; }

		IContact Contact { get; set; }
		IBankingInfo BankingInfo { get; set; }

		IIdentifier ContactId { get; set; }
		IIdentifier BankingInfoId { get; set; }

		/// <summary>
		/// These element links have getters only, unlike Element from IDataTargetFasade4Subjects,
		/// so they cannot be set through this contract.
		/// </summary>
		IElement ZnacznikKh { get; }
		IElement RodzajKh { get; }
		IElement KatalogKh { get; }

		bool Limit { get; set; }
		Double LimitAmount { get; set; }
		string LimitCurrency { get; set; }

		bool VIES { get; set; }
		bool Negotiation { get; set; }

		IPerson MainPerson { get; set; }

		bool VATPayerActive { get; set; }

		bool LinkedUnit { get; set; }

		bool ReferencedForApplication { get; }
	}
}
