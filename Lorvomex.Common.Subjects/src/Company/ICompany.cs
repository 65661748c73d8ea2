/*
 * Contract for a company record. It is identifiable, can be read through IDRInterpreter and copies
 * from another object. It holds names, tax and registry numbers, a VIES flag, begin and end dates,
 * and person name fields selected by CompanyPersonKind. Contact and banking info are settable as
 * objects, but their ids are read-only.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;

namespace Lorvomex.Common.Subjects.Company
{
	/// <summary>
	/// The dual COM interface lets COM clients bind both early, through the vtable, and late,
	/// through IDispatch.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface ICompany : IIdentifiable, IDRInterpreter, ICopyFrom
	{
		IIdentifier CompanyId { get; set; }
		string Name { get; set; }
		string ShortName { get; set; }

        //Contact
        IContact Contact { get; set; }
        /// <summary>
        /// This id has no setter in the contract, so callers cannot assign it directly through
        /// ICompany.
        /// </summary>
        IIdentifier ContactId { get; }

        //Data definitive type
        string PESEL { get; set; }
        string REGON { get; set; }
        string NIP { get; set; }
        string NIP_UE { get; set; }
        bool VIES { get; set; }

        //Banking Data
        IBankingInfo BankingInfo { get; set; }
        IIdentifier BankingInfoId { get; }

        //Company
        System.DateTime BeginDate { get; set; }
        System.DateTime EndDate { get; set; }
        string BDO { get; set; }
        string KRS { get; set; }
        CompanyPersonKind CompanyPersonKind { get; set; }
        string PersonFirstName { get; set; }
        string PersonSurname { get; set; }
        System.DateTime PersonBirthDate { get; set; }
        string ArchCompanyId { get; set; }
    }

    /// <summary>
    /// Two-state kind read through ICompany.CompanyPersonKind. NoPerson is the zero default value.
    /// </summary>
    public enum CompanyPersonKind
    {
        NoPerson,
        Person
    }
}
