/*
 * A named contact whose details come in two kinds, postal addresses and tele/IT contacts. The same
 * details are reachable several ways: a typed array, an indexer by detail type, generic
 * string-keyed dictionaries, non-generic lists and dictionaries, and arrays of the concrete
 * classes. The generic dictionaries are hidden from COM, which cannot export generic types, so the
 * non-generic IList and IDictionary members are the forms left visible to COM. Details are added
 * per kind and removed by type and name.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Subjects.Contacts
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IContact : Defs.IDataTargetFasade, IXmlTransport
	{
		string Name { get; set; }
		IContactDetail[] Details { get; set; }
		IContactDetail[] this[ContactDetailType cdt] { get; }
		[ComVisible(false)]
		IDictionary<string, IPostOfficeAddress> PostOfficeAddresses { get; }
		[ComVisible(false)]
		IDictionary<string, ITeleITContact> TeleITContacts { get; }
		IList DetailsList { get; }

		IList GetDetailsListByType(ContactDetailType cdt);

		IDictionary PostOfficeAddressesByName { get; }

		IDictionary TeleITContactsByName { get; }

		IPostOfficeAddress MainPostOfficeAddress { get; set; }

		ITeleITContact MainTeleITContact { get; set; }


		/// <summary>
		/// These read-only flags report a missing main detail as a boolean, so no object has to be
		/// compared with null.
		/// </summary>
		bool IsMainTeleItContactNull { get; }
		bool IsMainPostOfficeAddressNull { get; }

		CPostOfficeAddress[] PostOfficeAddressesTable { get; }
		CTeleITContact[] TeleITContactsTable { get; }

		bool AddPostOfficeAddress(IPostOfficeAddress poa);

		bool AddTeleITContact(ITeleITContact teleIT);

		bool RemoveContactDetail(ContactDetailType type, string name);
	}
}
