/*
 * Holds one criteria definition: an identifier, a name, attribute type and element kind
 * identifiers, and a condition. It can be built from another definition, a data row or separate
 * values. The property setters wrap each incoming value in a new CIdentifier or
 * CCriteriaCondition. The constructors and CopyFrom all assign through these setters or the same
 * wrappers.
 */
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Essets
{
	public class CCriteriaDef : ICriteriaDef, ICopyFrom
	{
		private CIdentifier id;
		private string name;
		private CIdentifier attrTypeId;
		private CIdentifier elemKindId;
		private CCriteriaCondition condition;
		
		public CCriteriaDef (ICriteriaDef src)
		{
			this.CopyFrom(src);
		}

		public CCriteriaDef(Lorvomex.Common.StructTree.Struct.DataSetStruct.CriteriaDefsRow row)
		{
			// Each identifier is paired with a newly generated Guid, so building twice from the
			// same row gives different Guid parts.
			id = new CIdentifier(row.Id, System.Guid.NewGuid());
			name = row.Name;
			attrTypeId = new CIdentifier(row.AttributeTypeId, System.Guid.NewGuid());
			elemKindId = new CIdentifier(row.ElementKindId, System.Guid.NewGuid());
            // Comparison must match an SSOperationType name exactly, including case, or Enum.Parse
            // throws; "NotEqual" parses, "notequal" does not.
            this.condition = new CCriteriaCondition(new DataColumn(row.ColumnName), (SSOperationType)System.Enum.Parse(typeof(SSOperationType), row.Comparison, false));
		}

		internal CCriteriaDef (
			IIdentifier id,
			string name,
			IIdentifier attributeTypeId,
			IIdentifier elementKindId,
			ICondition condition
			)
		{
			this.Id = id;
			this.Name = name;
			this.AttributeTypeId = attributeTypeId;
			this.ElementKindId = elementKindId;
			this.Condition = condition;
		}
		
	
		#region Implementation of ICriteriaDef

		public IIdentifier Id
		{
			get{return id;}
			// The setter is internal, so outside this assembly Id is read-only.
			internal set{id = new CIdentifier(value);}
		}

		public string Name
		{
			get{return name;}
			set{name= value;}
		}

		public IIdentifier AttributeTypeId
		{
			get{return attrTypeId;}
			set{attrTypeId = new CIdentifier(value);}
		}

		public IIdentifier ElementKindId
		{
			get{return elemKindId;}
			set{elemKindId = new CIdentifier(value);}
		}

		public ICondition Condition
		{
			get{return condition;}
			// Any ICondition is rewrapped, so the getter returns a CCriteriaCondition.
			set{condition = new CCriteriaCondition(value);}
		}

		#endregion

		#region Implementation of ICopyFrom

		public void CopyFrom(object source)
		{
			ICriteriaDef criteriaDef = source as ICriteriaDef;
			
			// A null source or one of the wrong type throws here, before any field changes.
			if (criteriaDef == null)
			{
				throw new CriteriaException(FCriteriaResources.EXC_SOURCE_OBJ_INVALID);
			}

			this.Id = criteriaDef.Id;
			this.Name = criteriaDef.Name;
			this.ElementKindId = criteriaDef.ElementKindId;
			this.AttributeTypeId = criteriaDef.AttributeTypeId;
			this.Condition = criteriaDef.Condition;
		}

		#endregion
	}
}
