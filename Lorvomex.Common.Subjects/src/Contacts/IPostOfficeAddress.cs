/*
 * Postal address detail with settable text fields, from address name down to post office box. The
 * country is held both as text and as a country element id. IComparable lets addresses be sorted,
 * with the ordering left to each implementation.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Contacts
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IPostOfficeAddress : IContactDetail, IComparable
	{
		string AddressName { get; set; }
		string Province { get; set; }
		string Country { get; set; }
		IIdentifier CountryElementId { get; set; }
		string Place { get; set; }
		string Street { get; set; }
		string HouseNo { get; set; }
		string ApartmentNo { get; set; }
		string Commune { get; set; }
		string District { get; set; }
		string PostCode { get; set; }
		string PostOffice { get; set; }
		string PostOfficeBox { get; set; }
	}
}
