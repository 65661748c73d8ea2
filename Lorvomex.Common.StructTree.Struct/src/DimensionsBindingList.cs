/*
 * Binding list of dimension templates, reported to the data layer as "Dimensions".
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	public class DimensionsBindingList : DaltedorBindingList<CDimension>
	{
		private static readonly string dataName = "Dimensions";
		public override string DataName
		{
			get { return dataName; }
		}
	}
}
