/*
 * Defines nine column descriptors for bank account lists, one for each displayed attribute: name,
 * number, active flag, currency, VAT flag, electronic flag, bank name, SWIFT/BIC and bank system.
 * Each class pairs a fixed GUID, exposed both through the instance Identifier and a static
 * GetIdentifier, with a caption, an XML element name and a column width. Text columns derive from
 * SimpleTextFeature and yes/no columns from SimpleYesNoFeature. Only the electronic column adds
 * its own visibility rule, which depends on the configured product line.
 */
using System;
using Lorvomex.Common.Defs;
using PrilaDex.Defs;
using Lorvomex.Common.Subjects;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	public class BankAccountNameFeature : SimpleTextFeature, IListedDetailedElementFeature
	{
		/// <summary>
		/// Static and read-only, so every instance and GetIdentifier report the same GUID. Changing
		/// it changes the identity this column reports.
		/// </summary>
		private static readonly Guid identifier = new Guid("{1A822076-0CC4-4095-9BB2-73E6011C58AE}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		/// <summary>
		/// FeatureName and Text return the same resource caption, and this holds for every feature
		/// in this group.
		/// </summary>
		public string FeatureName
		{
			get
			{
				return Resources.BankAccountName;
			}
		}

		public string Text
		{
			get
			{
				return Resources.BankAccountName;
			}
		}

		/// <summary>
		/// Each class returns its own distinct element name, and it need not match the class name;
		/// the number column, for example, uses AccountNo.
		/// </summary>
		public string XmlElementName
		{
			get
			{
				return "Name";
			}
		}

		/// <summary>
		/// A width of 250 is shared by the name, number, bank name and bank system columns; the
		/// other five columns report 100.
		/// </summary>
		public override int ColumnWidth
		{
			get
			{
				return 250;
			}
		}

		/// <summary>
		/// Gives the same GUID as Identifier without needing an instance of the feature.
		/// </summary>
		public static Guid GetIdentifier()
		{
			return identifier;
		}
		
		/// <summary>
		/// Only defers to the base class; the number, currency and bank system features do not have
		/// this override.
		/// </summary>
		public override string ToString()
		{
			return base.ToString();
		}
	}

	/// <summary>
	/// Text column for the account number, built on the same pattern as the name column.
	/// </summary>
	public class BankAccountNoFeature : SimpleTextFeature, IListedDetailedElementFeature
	{
		private static readonly Guid identifier = new Guid("{0D5356FC-8B47-4713-8BFA-7CD8928CEA8D}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		public string FeatureName
		{
			get
			{
				return Resources.BankAccountNo;
			}
		}

		public string Text
		{
			get
			{
				return Resources.BankAccountNo;
			}
		}

		public string XmlElementName
		{
			get
			{
				return "AccountNo";
			}
		}

		public override int ColumnWidth
		{
			get
			{
				return 250;
			}
		}

		public static Guid GetIdentifier()
		{
			return identifier;
		}

	}

	/// <summary>
	/// Yes/no column for the active flag, which derives from SimpleYesNoFeature instead of the text
	/// base class.
	/// </summary>
	public class BankAccountActiveFeature : SimpleYesNoFeature, IListedDetailedElementFeature
	{
		private static readonly Guid identifier = new Guid("{A9A6D1F9-9348-48bb-A1A3-F571F173EC3A}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		public string FeatureName
		{
			get
			{
				return Resources.BankAccountActive;
			}
		}

		public string Text
		{
			get
			{
				return Resources.BankAccountActive;
			}
		}

		public string XmlElementName
		{
			get
			{
				return "Active";
			}
		}

		public override int ColumnWidth
		{
			get
			{
				return 100;
			}
		}

		public static Guid GetIdentifier()
		{
			return identifier;
		}
		
		public override string ToString()
		{
			return base.ToString();
		}
	}
	
	/// <summary>
	/// Text column for the account currency, narrow at width 100.
	/// </summary>
	public class BankAccountCurrencyFeature : SimpleTextFeature, IListedDetailedElementFeature
	{
		private static readonly Guid identifier = new Guid("{9CBAD769-7E00-4CEC-A353-BA603C02F1B8}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		public string FeatureName
		{
			get
			{
				return Resources.BankAccountCurrency;
			}
		}

		public string Text
		{
			get
			{
				return Resources.BankAccountCurrency;
			}
		}

		public string XmlElementName
		{
			get
			{
				return "Currency";
			}
		}

		public override int ColumnWidth
		{
			get
			{
				return 100;
			}
		}

		public static Guid GetIdentifier()
		{
			return identifier;
		}
	}
	
	public class BankAccountVatFeature : SimpleYesNoFeature, IListedDetailedElementFeature
	{
		private static readonly Guid identifier = new Guid("{EA106721-3F0D-410F-BF33-7741AD0BC228}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		/// <summary>
		/// This caption is a literal string, not a Resources entry like the other features use, so
		/// editing Resources does not change it.
		/// </summary>
		public string FeatureName
		{
			get
			{
				return "Rachunek VAT";
			}
		}

		public string Text
		{
			get
			{
				return "Rachunek VAT";
			}
		}

		public string XmlElementName
		{
			get
			{
				// The element name VatTransfer differs from the caption text.
				return "VatTransfer";
			}
		}

		public override int ColumnWidth
		{
			get
			{
				return 100;
			}
		}

		public static Guid GetIdentifier()
		{
			return identifier;
		}
		
		public override string ToString()
		{
			return base.ToString();
		}
	}

	public class BankAccountElectronicFeature : SimpleYesNoFeature, IListedDetailedElementFeature
	{
		private static readonly Guid identifier = new Guid("{DAC0B603-AEB5-42d8-A465-4A12384108D5}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		public string FeatureName
		{
			get
			{
				return Resources.BankAccountElectronic;
			}
		}

		public string Text
		{
			get
			{
				return Resources.BankAccountElectronic;
			}
		}

		public string XmlElementName
		{
			get
			{
				return "Electronic";
			}
		}

		public override int ColumnWidth
		{
			get
			{
				return 100;
			}
		}

		public static Guid GetIdentifier()
		{
			return identifier;
		}
		
		public override string ToString()
		{
			return base.ToString();
		}
		
		/// <summary>
		/// Returns false whenever the product line is anything other than Ksiegowosc; within
		/// Ksiegowosc the base class decides. For example, under another product line this stays
		/// false even when base.Visible would be true.
		/// </summary>
		public override bool Visible
		{
			get
			{ 
				if (FConfig.ConfigurationProductLine != EConfigurationProductLine.Ksiegowosc)
					return false;
				
				return base.Visible;
			}
		}

	}
	
	/// <summary>
	/// Text column for the bank's name, wide at 250 like the account name.
	/// </summary>
	public class BankAccountBankNameFeature : SimpleTextFeature, IListedDetailedElementFeature
	{
		private static readonly Guid identifier = new Guid("{235BE695-81D4-4cf8-B168-02C92DE65BCF}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		public string FeatureName
		{
			get
			{
				return Resources.BankAccountBankName;
			}
		}

		public string Text
		{
			get
			{
				return Resources.BankAccountBankName;
			}
		}

		public string XmlElementName
		{
			get
			{
				return "BankName";
			}
		}

		public override int ColumnWidth
		{
			get
			{
				return 250;
			}
		}

		public static Guid GetIdentifier()
		{
			return identifier;
		}
		
		public override string ToString()
		{
			return base.ToString();
		}

	}
	
	/// <summary>
	/// Text column for the SWIFT/BIC code, with XML element name SwiftBic and width 100.
	/// </summary>
	public class BankAccountSWIFTBICFeature : SimpleTextFeature, IListedDetailedElementFeature
	{
		private static readonly Guid identifier = new Guid("{7C3DF229-F989-43b6-8A87-D851BBC4DFA4}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		public string FeatureName
		{
			get
			{
				return Resources.BankAccountSWIFT_BIC;
			}
		}

		public string Text
		{
			get
			{
				return Resources.BankAccountSWIFT_BIC;
			}
		}

		public string XmlElementName
		{
			get
			{
				return "SwiftBic";
			}
		}

		public override int ColumnWidth
		{
			get
			{
				return 100;
			}
		}

		public static Guid GetIdentifier()
		{
			return identifier;
		}
		
		public override string ToString()
		{
			return base.ToString();
		}
	}
	
	/// <summary>
	/// Text column for the bank system, width 250, with no ToString override.
	/// </summary>
	public class BankAccountBankSystemFeature : SimpleTextFeature, IListedDetailedElementFeature
	{
		private static readonly Guid identifier = new Guid("{A235F016-BB54-4c6d-9887-6F73B68DB9BD}");

		public Guid Identifier
		{
			get
			{
				return identifier;
			}
		}

		public string FeatureName
		{
			get
			{
				return Resources.BankAccountBankSystem;
			}
		}

		public string Text
		{
			get
			{
				return Resources.BankAccountBankSystem;
			}
		}

		public string XmlElementName
		{
			get
			{
				return "BankSystem";
			}
		}

		public override int ColumnWidth
		{
			get
			{
				return 250;
			}
		}

		public static Guid GetIdentifier()
		{
			return identifier;
		}
	}
}
