/*
 * Defines a dimension template: a name, a symbol, its attributes, and either a CLR type for value
 * dimensions or an element kind id for dictionary dimensions. Together, dimCLRType and
 * elementKindId decide the kind. DimType reads its result from these two fields, and its setter
 * writes them back. Instances are built empty, from another IDimension, from data set rows, or
 * filled from a database reader by FDimensions.ReadDimension. ElementKindObj loads the element
 * kind named by elementKindId on demand and caches it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// szablon definicji wymiaru
	/// </summary>
	public class CDimension : MarshalByRefObject, IDimension, IIdentifiable, ICopyFrom, IDimensionUI, IDRInterpreter
	{
		private CIdentifier				id;
		private string					name;
		private string					symbol;
		/// <summary>
		/// Attributes are held as CDimAttribute; every way in wraps incoming IDimAttribute values
		/// in new CDimAttribute objects.
		/// </summary>
		private List<CDimAttribute>		dimAttributes;
		private CIdentifier				elementKindId;
		private Type					dimCLRType;
		/// <summary>
		/// Cache for ElementKindObj; it is checked against elementKindId's guid before reuse.
		/// </summary>
		private IElementKind			iElementKind;

	#region fabric
		/// <summary>
		/// nazwa bezpieczna
		/// </summary>
		public static string ParsedSymbol(string beforeParseSymbol)
		{
			if (!string.IsNullOrEmpty(beforeParseSymbol))
			{
				List<char> chars = new List<char>();
				// Keeps at most 100 characters and turns anything that is not a letter, digit or
				// whitespace into '_'. For example, "Net-weight (kg)" becomes "Net_weight _kg_".
				for (int i = 0; i < beforeParseSymbol.Length && i < 100; i++)
				{
					char c = beforeParseSymbol[i];
					if (!char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c))
						c = '_';
					chars.Add(c);
				}
				return new string(chars.ToArray());
			}
			else return beforeParseSymbol;
		}

		/// <summary>
		/// tworzy pusty szablon wymiaru
		/// </summary>
		public CDimension()
		{
			id				= CIdentifier.Empty;
			name			= symbol	= "";
			dimAttributes	= new List<CDimAttribute>();
			elementKindId	= null;
			dimCLRType		= null;
		}

		/// <summary>
		/// konstruktor kopiujący
		/// </summary>
		public CDimension(IDimension srcElem)
		: this(srcElem.Id.IntId, srcElem.Id.GuidId, srcElem.Name, srcElem.Symbol, srcElem.DimAttributes, srcElem.ElementKind, srcElem.DimCLRType)
		{
		}

		/// <summary>
		/// konstruktor wewnetrzny
		/// </summary>
		internal CDimension(int id, Guid guid, string name, string symbol, IEnumerable<IDimAttribute> exAttribs, IIdentifier elementKind, Type dimCLRType)
		{
			this.id		= new CIdentifier(id, guid);
			this.name	= name;
			// The symbol is stored as given here; only the Symbol property setter runs
			// ParsedSymbol.
			this.symbol	= symbol;
			this.elementKindId =
				elementKind != null
			?	new CIdentifier(elementKind)
			:	null;
			this.dimCLRType = dimCLRType;

			dimAttributes = new List<CDimAttribute>();
			// A null attribute sequence leaves the dimension with an empty list.
			if (exAttribs != null)
				foreach (IDimAttribute exAttrib in exAttribs)
					dimAttributes.Add(new CDimAttribute(exAttrib));
		}

		#endregion fabric

		#region ICopyFroom Members

		public void CopyFrom(object source)
		{
			IDimension srcElem = source as IDimension;
			if (srcElem == null) throw new ArgumentException();

			this.id = new CIdentifier(srcElem.Id.IntId, srcElem.Id.GuidId);
			this.name = srcElem.Name;
			this.symbol = srcElem.Symbol;
			this.elementKindId =
				srcElem.ElementKind != null
			?	new CIdentifier(srcElem.ElementKind)
			:	null;
			this.dimCLRType	= srcElem.DimCLRType;

			this.dimAttributes = new List<CDimAttribute>();
			foreach (IDimAttribute exAttrib in srcElem.DimAttributes)
				this.dimAttributes.Add(new CDimAttribute(exAttrib));
		}

		#endregion ICopyFrom Members

		#region Row constructors

		public CDimension(DataSetClasifications.DimensionsRow row)
		{
			if (row == null) throw new ArgumentException();

			this.id	= new CIdentifier(row.Id, row.Guid);
			this.name = row.Name;
			this.symbol = row.Symbol;
			if (row.IsElementKindGuidNull())
				this.elementKindId = null;
			else
				this.elementKindId = new CIdentifier(row.ElementKindGuid);
			// Type.GetType returns null for a name it cannot resolve. DimType then falls back to
			// Dict or Empty depending on elementKindId.
			Type dimCLRType = Type.GetType(row.DimCLRType);
			this.dimCLRType		= dimCLRType;

			this.dimAttributes = new List<CDimAttribute>();
		}

		public CDimension(DataSetClasifications.DimensionsRow row, DataSetClasifications.DimAttributesDataTable attributes)
		: this(row)
		{
			if (attributes == null) throw new ArgumentException();

			for (int i = 0; i < attributes.Count; i++)
				dimAttributes.Add(new CDimAttribute(attributes[i]));
		}

		#endregion Row constructors

		#region Properties

		public IIdentifier			Id				{ get { return id; }						set { id = new CIdentifier(value); } }

		[DisplayName("Nazwa")]
		public string				Name			{ get { return name; }						set { name = value; } }

		public string				Symbol			{ get { return symbol; }					set { symbol = ParsedSymbol(value); } }
		[DisplayName("Atrybuty")]
		public IDimAttribute[]		DimAttributes	{
			get
			{
				// Each read builds a new array, so replacing its slots does not change the list,
				// though the elements are the stored attribute objects.
				List<IDimAttribute> _DimAttributes = new List<IDimAttribute>();
				foreach (CDimAttribute attrib in dimAttributes)
					_DimAttributes.Add(attrib);
				return _DimAttributes.ToArray();
			}
			set
			{
				// The existing list is cleared and each incoming attribute is re-wrapped.
				dimAttributes.Clear();
				foreach (IDimAttribute attrib in value)
					dimAttributes.Add(new CDimAttribute(attrib));
			}
		}
		[DisplayName("Rodzaj elementu")]
		public IIdentifier			ElementKind
		{
			get 
			{
				return elementKindId;
			}
			set
			{
				if (value == null)
				{
					elementKindId = null;
					return;
				}
				elementKindId = new CIdentifier(value);
			}
		}
		[DisplayName("Rodzaj elementu")]
		public IElementKind			ElementKindObj
		{
			get
			{
				// A lookup happens only when elementKindId has a non-empty guid and the cache is
				// empty or holds a different kind. If the lookup fails, the previously cached
				// value is returned.
				if (elementKindId != null && !elementKindId.GuidId.Equals(Guid.Empty))
					if (iElementKind == null || !iElementKind.Id.GuidId.Equals(elementKindId.GuidId))
					{
						IElementKind iElKind;
						if (FElementKind.GetElementKind(elementKindId, out iElKind).Success)
							iElementKind = iElKind;
					}
				return iElementKind;
			}
		}

		public Type					DimCLRType		{ get { return dimCLRType; }				set { dimCLRType = value; } }
		public CDimensionType		DimType
		{
			get
			{
				// A CLR type decides first. For example, typeof(int) gives numericInt, while
				// typeof(float) is not in AllTypes and gives NotUsable. Without a type, a null
				// kind id means Empty and any kind id means Dict.
				if (dimCLRType != null)
				{
					if (CDimensionType.AllTypes.ContainsKey(dimCLRType))
						return CDimensionType.AllTypes[dimCLRType];
					return CDimensionType.NotUsable;
				}
				if (elementKindId == null)
					return CDimensionType.Empty;
				return CDimensionType.Dict;
			}

			set
			{
				if (value == null) return;
				switch (value.DimType)
				{
				case DimensionTypes.text:
				case DimensionTypes.date:
				case DimensionTypes.money:
				case DimensionTypes.logical:
				case DimensionTypes.numeric:
				case DimensionTypes.numericInt:
				case DimensionTypes.numericShort:
				case DimensionTypes.numericFloat:
					this.dimCLRType		= value.ClrType;
					this.elementKindId	= null;
					break;
				case DimensionTypes.dict:
					this.dimCLRType		= null;
					// The kind id is set to the non-null CIdentifier.Empty so that the getter
					// reports Dict before a real element kind is chosen.
					this.elementKindId	= CIdentifier.Empty;
					break;
				case DimensionTypes.empty:
					this.dimCLRType		= null;
					this.elementKindId	= null;
					break;
				default:
					// For any other kind, including notusable, only the element kind is cleared
					// and dimCLRType is kept.
					this.elementKindId	= null;
					break;
				}
			}
		}

		#endregion Properties

		#region IDRInterpreter Members

		public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
		{
			CResult result = new CResult("CDimension_Read");

			// The cast throws InvalidCastException for any reader that is not a DALDataReader.
			DALDataReader reader = (DALDataReader)dbReader;
			IDimension iArg = this;
			result.Check(FDimensions.ReadDimension(reader, columns, iArg));

			return result.Success;
		}

		#endregion IDRInterpreter Members

		public override string ToString()
		{
			return !string.IsNullOrEmpty(Name) ? Name : Symbol;
		}
	}
}
