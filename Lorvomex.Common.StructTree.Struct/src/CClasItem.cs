/*
 * Holds one classification item and moves it to and from XML. The item carries an identifier, a
 * classification guid, unique identifiers keyed by name, and values keyed by dimension. Export
 * writes the guid first, then one element per unique identifier prefixed "uid_" and one per
 * dimension value prefixed "dim_", with spaces in the dimension symbol written as dots. Import
 * gathers those elements back as raw strings and passes them to FClasifications.FillClasItem to
 * fill this instance. Saving and validation go through the nested supplier, which GetDataSupplier
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	public class CClasItem : CDataTargetFasade, IClasItem
	{
		private IIdentifier				id;
		private Guid					clasificationGuid;
		private Dictionary<string, object>				uniqueIdents;
		private Dictionary<IClasificationDimension, object>	values;

		#region supplier
		/// <summary>
		/// Supplier wired only with FClasifications.SaveClasItem and
		/// FClasifications.ValidateClasItem; its remaining callbacks are passed as null.
		/// </summary>
		private class CClasItemSupp
		:	CDataSupplierOO<IClasItem>
		{
			public CClasItemSupp()
			:	base(null,
					 null,
					 FClasifications.SaveClasItem,
					 FClasifications.ValidateClasItem,
					 null) {}

		}
		private CClasItemSupp m_supp = new CClasItemSupp();
		#endregion

		#region Constructors
		public CClasItem()
		:	base()
		{
			id = CIdentifier.Empty;
			this.clasificationGuid	= Guid.Empty;
			this.uniqueIdents		= new Dictionary<string, object>();
			this.values				= new Dictionary<IClasificationDimension, object>();
		}
		#endregion Constructors

		#region Properties
		public Guid	ClasificationGuid
		{
			get { return clasificationGuid; }
			set { clasificationGuid = value; }
		}
		public Dictionary<string, object>	UniqueIdents
		{
			get { return uniqueIdents; }
			set { uniqueIdents = value; }
		}
		public Dictionary<IClasificationDimension, object>	Values
		{
			get { return values; }
			set { values = value; }
		}
		#endregion Properties

		#region CDataTargetFasade Overriden
		public override IIdentifier Id { get { return id; } set { id = value; } }
		/// <summary>
		/// Reports the item as fully read; assignments to this property are ignored.
		/// </summary>
		public override bool CompleteRead { get { return true; } set { } }

		protected override void ExportToXmlBody(XmlWriter writer, XmlExportOptions options)
		{
			XmlTransportHelper.ExportElementSimple(writer, "clasificationguid", clasificationGuid, options);
			foreach (KeyValuePair<string, object> uID in uniqueIdents)
			{
				string xmlName = "uid_" + uID.Key;
				XmlTransportHelper.ExportElementSimple(writer, xmlName,
					uID.Value, options);
			}
			foreach (KeyValuePair<IClasificationDimension, object> val in values)
			{
				// A dimension with symbol "Net weight" is written as element "dim_Net.weight",
				// because XML element names cannot contain spaces.
				string xmlName = "dim_" + val.Key.Symbol.Replace(" ", ".");
				XmlTransportHelper.ExportElementSimple(writer, xmlName,
					val.Value, options);
			}
		}

		protected override void ImportFromXmlBody(XmlReader reader, XmlImportOptions options)
		{
			Dictionary<string, string> sDimVals = new Dictionary<string, string>();
			Dictionary<string, string> sUIDVals = new Dictionary<string, string>();
			Guid _clasGuid = Guid.Empty;
			while (reader.Read())
			{
				if (reader.NodeType != XmlNodeType.Element) continue;
				if (reader.Name.ToLower() == "clasificationguid")
				{
					// new Guid throws FormatException if the element text is not a guid.
					_clasGuid = new Guid(reader.ReadString());
					continue;
				}
				// Dots become spaces for every element name, so "dim_Net.weight" gives the key
				// "Net weight"; this also applies to uid names.
				string xmlName = reader.Name.Replace(".", " ");

				// A name needs at least five characters: a three-letter prefix, one separator and
				// a non-empty key. Substring(4) skips the separator without checking that it is an
				// underscore.
				if (xmlName.Length < 5) continue;

				string prefix = xmlName.Substring(0, 3).ToLower();
				string surfix = xmlName.Substring(4);
				switch (prefix)
				{
					case "dim":
						// Dictionary.Add throws ArgumentException if the same dimension or uid
						// name appears twice.
						sDimVals.Add(surfix, reader.ReadString());
						break;
					case "uid":
						sUIDVals.Add(surfix, reader.ReadString());
						break;
				}
			}

			// Values reach FillClasItem still as strings, together with the classification guid
			// wrapped in an identifier.
			EVRIVIKUtility.Verify( FClasifications.FillClasItem(
				this,
				new CIdentifier(_clasGuid),
				sUIDVals,
				sDimVals
			) );
			// Replaces any existing external references with a single entry, the client id of the
			// current environment.
			externalReferences = new List<string>(
				new string[] { Lorvomex.Common.Defs.FEnvironment.Commons.ClientId }
			);

		}

		protected override Defs.IDaltedorDataSupplier GetDataSupplier()
		{
			return m_supp;
		}


		#endregion CDataTargetFasade Overriden

	}
}
