/*
 * Base contract for one contact detail. It is identifiable, XML-transportable and copyable, and
 * its read-only Type tells which concrete kind it is. Unknown is the zero default of
 * ContactDetailType.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Lorvomex.Common.Subjects.Contacts
{
	#region Contact Detail Type
	[ComVisible(true)]
	public enum ContactDetailType
	{
		Unknown,
		PostOfficeAddress,
		TeleITContact
	}
	#endregion

	#region Interface Definition

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IContactDetail : Defs.IIdentifiable, DAL.IXmlTransport, Defs.ICopyFrom
	{
		ContactDetailType Type { get; }
	}

	#endregion
}
