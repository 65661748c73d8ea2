/*
 * Holds licensing rules per functionality, loaded from XML: each FunctionalityLicence ties a
 * Functionality value to a licence prefix, up to four switches and the product lines it applies
 * to. FunctionalityDefinition is the XML root holding the list of these entries. Switch setters
 * record that a value was given, so readers can tell an explicit false from an absent attribute.
 * Available is never serialized and is expected to be filled in at runtime.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrilaDex.Functionality
{
	[Serializable]
	public class FunctionalityLicence
	{
		/// <summary>
		/// Each switch has a paired flag that turns true once its setter runs, whether during XML
		/// deserialization or in code.
		/// </summary>
		private bool licenceSwitch1;
		private bool isLicenceSwitch1Set;

		private bool licenceSwitch2;
		private bool isLicenceSwitch2Set;

		private bool licenceSwitch3;
		private bool isLicenceSwitch3Set;

		private bool licenceSwitch4;
		private bool isLicenceSwitch4Set;

		public FunctionalityLicence()
		{

		}

		public FunctionalityLicence(Functionality functionality, string licencePrefix, bool licenceSwitch1, Lorvomex.Common.Resources.SageProductLine[] productLines)
		{
			this.Functionality = functionality;
			LicencePrefix = licencePrefix;
			// Assigning through the property, not the field, also marks switch 1 as set.
			LicenceSwitch1 = licenceSwitch1;
			ProductLines = productLines;
			Available = false;
		}

		public override string ToString()
		{
			// With Available false the empty prefix becomes "nie", giving "niedostępna"; with true
			// it reads "dostępna".
			return
					String.Format("Funkcjonalność '{0}' jest {1}dostępna.",
												Functionality,
												Available ? "" : "nie"
									);
		}

		#region Attributes

		[XmlAttribute]
		public Functionality Functionality { get; set; }

		[XmlAttribute]
		public string LicencePrefix { get; set; }

		[XmlAttribute]
		public bool LicenceSwitch1
		{
			get { return licenceSwitch1; }
			set
			{
				licenceSwitch1 = value;
				isLicenceSwitch1Set = true;
			}
		}

		[XmlIgnore]
		public bool IsLicenceSwitch1Set
		{
			get { return isLicenceSwitch1Set; }
		}

		[XmlAttribute]
		public bool LicenceSwitch2
		{
			get { return licenceSwitch2; }
			set
			{
				licenceSwitch2 = value;
				isLicenceSwitch2Set = true;
			}
		}

		[XmlIgnore]
		public bool IsLicenceSwitch2Set
		{
			get { return isLicenceSwitch2Set; }
		}

		[XmlAttribute]
		public bool LicenceSwitch3
		{
			get { return licenceSwitch3; }
			set
			{
				licenceSwitch3 = value;
				isLicenceSwitch3Set = true;
			}
		}

		[XmlIgnore]
		public bool IsLicenceSwitch3Set
		{
			get { return isLicenceSwitch3Set; }
		}

		[XmlAttribute]
		public bool LicenceSwitch4
		{
			get { return licenceSwitch4; }
			set
			{
				licenceSwitch4 = value;
				isLicenceSwitch4Set = true;
			}
		}

		[XmlIgnore]
		public bool IsLicenceSwitch4Set
		{
			get { return isLicenceSwitch4Set; }
		}

		[XmlIgnore]
		public Lorvomex.Common.Resources.SageProductLine[] ProductLines { get; set; }

		[XmlAttribute("ProductLines")]
		public string ProductLinesString
		{
			// Two product lines become their enum names joined by one comma with no spaces, the
			// form the setter below parses back.
			get { return String.Join(",", ProductLines); }
			set
			{
				List<Lorvomex.Common.Resources.SageProductLine> res = new List<Lorvomex.Common.Resources.SageProductLine>();

				// Enum.Parse throws on any unknown name or empty piece, so an empty attribute or a
				// trailing comma fails deserialization.
				foreach (var val in value.Split(','))
				{
					res.Add((Lorvomex.Common.Resources.SageProductLine)Enum.Parse(typeof(Lorvomex.Common.Resources.SageProductLine), val));
				}

				ProductLines = res.ToArray();
			}
		}

		/// <summary>
		/// Not persisted; the constructor starts it at false.
		/// </summary>
		[XmlIgnore]
		public bool Available { get; set; }

		#endregion
	}

	[Serializable]
	[XmlRoot(Namespace = "PrilaDex.Functionality", ElementName = "FunctionalityDefinition")]
	public class FunctionalityDefinition
	{
		public FunctionalityDefinition()
		{
			// Created here so the list is non-null even when the XML has no entries.
			FunctionalityToLicenceMap = new List<FunctionalityLicence>();
		}

		public List<FunctionalityLicence> FunctionalityToLicenceMap { get; set; }
	}
}
