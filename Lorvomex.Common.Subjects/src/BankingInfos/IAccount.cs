/*
 * Contract for a bank account record that is identifiable and can be moved as XML. It holds bank,
 * number, currency, name and SWIFT/BIC text, flags for active, electronic and VAT, and links to
 * tree elements. Account2Element returns the account as an IElement. A nullable white-list status
 * has its own date.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Lorvomex.Common.Subjects.BankingInfos
{
	/// <summary>
	/// The type is hidden from COM. ExpandableObjectConverter lets property grids expand its
	/// members as nested rows.
	/// </summary>
	[ComVisible(false)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IAccount : IIdentifiable, IXmlTransport
	{
		string BankName { get; set; }

		string AccountNo { get; set; }

		string Currency { get; set; }
		string AccountName { get; set; }

		string SWIFT_BIC { get; set; }

        bool Active { get; set; }

		string Description { get; set; }

		bool Electronic { get; set; }

		IElement Element { get; set; }

        bool VatAccount { get; set; }

        IElement MainElement { get; set; }

		IElement Account2Element();

        /// <summary>
        /// Because this is nullable, null means no status is recorded, which is separate from
        /// false.
        /// </summary>
        bool? WhiteList { get; set; }

        DateTime? WhiteListDate { get; set; }

    }
}
