/*
 * A named banking record holding a main account and an array of accounts. It is exposed as a
 * data-target facade, as a VBA-aware facade and as an XML transport.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.BankingInfos
{
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IBankingInfo : IDataTargetFasade, IDataTargetFasadeVBAAware, IXmlTransport
	{
		string Name { get; set; }

        //Object Data
		IAccount MainAccount { get; set; }
		IAccount[] Accounts { get; set; }
	}
}
