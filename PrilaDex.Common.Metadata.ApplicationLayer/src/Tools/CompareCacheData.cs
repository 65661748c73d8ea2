/*
 * Maps string keys to a change kind with its element, and holds a new and an old element.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
	using PrilaDex.Common.Metadata.API.Enums;
	internal class CompareCacheData : Dictionary<string, (XmlElementChangeType change, XElement xElem)>
	{
		internal XElement xNew, xOld;
	}
}
