/*
 * Tele/IT contact detail: a name with string slots for three phones, two faxes, telex, two
 * e-mails, a web address, two communicators, a description and a Facebook entry. It is comparable,
 * so lists of these details can be ordered.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Subjects.Contacts
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface ITeleITContact : IContactDetail, IComparable
	{
		string Name { get; set; }
		string Telephone1 { get; set; }
		string Telephone2 { get; set; }
		string Telephone3 { get; set; }
		string Fax { get; set; }
		string Fax2 { get; set; }
		string Telex { get; set; }
		string Email1 { get; set; }
		string Email2 { get; set; }
		string WWW { get; set; }
		string Communicator1 { get; set; }
		string Communicator2 { get; set; }
		string Description { get; set; }
		string Facebook { get; set; }
	}
}
