using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;
using System.Data.Common;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.StructTree.Struct
{

	/// <summary>
	/// Incapsula l'albero delle strutture
	/// </summary>
	[System.Serializable()]
	[ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), ProgId("LorvomexCOM.CStructure.20.0")]
	public sealed class CStructure : CStructureBase, ICompositeDRInterpreter<CStructure>
	{

		#region " Constructors "
		/// <summary>
		/// Create a new instance of CStructure
		/// </summary>
		public CStructure() : base()
		{ }

		/// <summary>
		/// Create a new instance of CStructure
		/// </summary>
		public CStructure(string name, string description) : base(name, description)
		{ }

		/// <summary>
		/// Create a new instance of CStructure
		/// </summary>
		public CStructure(string name, string description, IIdentifier id) : base(name, description, id)
		{ }

		/// <summary>
		/// Create a new instance of CStructure
		/// </summary>
		public CStructure(IStructure iStructure) : base(iStructure)
		{ }

		/// <summary>
		/// Create a new instance of CStructure
		/// </summary>
		public CStructure(DataSetStruct.StructuresRow row) : base(row)
		{ }

		#endregion

		#region "Methods"

		#region "Create or Edit"
		/// <summary>
		/// Create or Edit the object using the supplied properties
		/// </summary>
		[ComVisible(false)]
		public IResult CreateOrEdit(DbDataReader dr, System.Collections.Generic.Dictionary<string, string> columns, ref CStructure readedObject)
		{
			// The base method takes a CStructureBase by ref, so the typed reference is copied into
			// a base-typed local that it can replace.
			CStructureBase newStruct = readedObject;
			var res = base.CreateOrEdit(dr, columns, ref newStruct);
			// On error, return before touching readedObject, so the caller's reference stays as it
			// was passed in.
			if (res.Error == true) return res;

			// If the base returned some other object, wrap it in a new CStructure through the
			// IStructure constructor; if it returned this instance, hand back this one.
			if (!ReferenceEquals(newStruct, this))
				readedObject = new CStructure(newStruct);
			else
				readedObject = this;

			return res;
		}
		#endregion

		#endregion
	}
}
