/*
 * Describes an attribute of a dimension: id, name, symbol, guid value and the id of the owning
 * dimension. It can be built empty, from another attribute, from explicit values or from a data
 * set row, and CopyFrom overwrites all fields in place. Each path that takes an identifier stores
 * a new CIdentifier built from it rather than keeping the passed object.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	public class CDimAttribute : MarshalByRefObject, IDimAttribute, ICopyFrom, IIdentifiable
	{
		private CIdentifier	id;
		private string		name;
		private string		symbol;
		private Guid		value;
		private CIdentifier	dimensionId;

		#region fabric

		public CDimAttribute()
		{
			id			= CIdentifier.Empty;
			name = symbol = "";
			value = Guid.Empty;
			dimensionId = CIdentifier.Empty;
		}

		public CDimAttribute(IDimAttribute srcElem)
		: this(srcElem.Id, srcElem.Name, srcElem.Symbol, srcElem.Value, srcElem.DimensionId)
		{
		}

		/// <summary>
		/// The integer id is paired with Guid.Empty, so an attribute built this way has no guid
		/// part.
		/// </summary>
		internal CDimAttribute(int id, string name, string symbol, Guid value, IIdentifier dimensionId)
		{
			this.id = new CIdentifier(id, Guid.Empty);
			this.name = name;
			this.symbol = symbol;
			this.value = value;
			this.dimensionId = new CIdentifier(dimensionId);
		}

		internal CDimAttribute(IIdentifier id, string name, string symbol, Guid value, IIdentifier dimensionId)
		{
			this.id = new CIdentifier(id);
			this.name = name;
			this.symbol = symbol;
			this.value = value;
			this.dimensionId = new CIdentifier(dimensionId);
		}

		#endregion fabric

		#region ICopyFrom Members

		public void CopyFrom(object source)
		{
			IDimAttribute exDimAttrib = source as IDimAttribute;
			// A null source or one that is not an IDimAttribute throws before any field is
			// changed.
			if (exDimAttrib == null) throw new ArgumentException();

			this.id = new CIdentifier(exDimAttrib.Id);
			this.name = exDimAttrib.Name;
			this.symbol = exDimAttrib.Symbol;
			this.value = exDimAttrib.Value;
			this.dimensionId = new CIdentifier(exDimAttrib.DimensionId);
		}

		#endregion ICopyFrom Members

		#region Row constructors

		public CDimAttribute(DataSetClasifications.DimAttributesRow row)
		{
			// The attribute's own id takes both the integer and the guid from the row, but the
			// dimension id below is built from the integer alone with an empty guid.
			id			= new CIdentifier(row.Id, row.Guid);
			name		= row.Name;
			symbol		= row.Symbol;
			value		= row.AttributeValue;
			dimensionId = new CIdentifier(row.DimensionId, Guid.Empty);
		}

		#endregion Row constructors

		#region Properties

		#region IExDimAttribute Members

		/// <summary>
		/// Assigning Id or DimensionId stores a new CIdentifier built from the value rather than
		/// the passed object.
		/// </summary>
		public IIdentifier	Id			{ get { return id; }			set { id = new CIdentifier(value); } }
		public string		Name		{ get { return name; }			set { name = value; } }
		public string		Symbol		{ get { return symbol; }		set { symbol = value; } }
		public Guid			Value		{ get { return this.value; }	set { this.value = value; } }
		public IIdentifier	DimensionId { get { return dimensionId; }	set { dimensionId = new CIdentifier(value); } }

		#endregion IExDimAttribute Members
		#endregion Properties
	}
}
