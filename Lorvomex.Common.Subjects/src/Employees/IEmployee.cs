/*
 * Contract for an employee record. It links an evidence number, a note and a string identifier to
 * a person, both by object and by id. Read-only tree element links are exposed alongside the
 * subject element links.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Persons;

namespace Lorvomex.Common.Subjects.Employees
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IEmployee : IIdentifiable, IDataTargetFasade, IXmlTransport, IDataTargetFasade4Subjects
	{
		string EvidenceNo { get; set; }
		IIdentifier Id { get; set; }
		string Note { get; set; }

		/// <summary>
		/// Marked obsolete, so any use compiles with a warning. Its message points callers to the
		/// birth date on IPerson.
		/// </summary>
		[Obsolete("BirthDate przeniesione do IPerson"), ObsoleteFrom("10.2.11.0")]
		DateTime BirthDate { get; set; }

		string StringIdent { get; set; }

		IIdentifier PersonId { get; set; }

		IPerson Person { get; set; }

		IElement ZnacznikPr { get; }
		IElement RodzajPr { get; }
		IElement KatalogPr { get; }

		bool ReferencedForApplication { get; }
	}
}
