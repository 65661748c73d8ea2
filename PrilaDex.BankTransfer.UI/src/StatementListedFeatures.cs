/*
 * Declares the column features for a list of bank-statement operations. Each class combines a base
 * feature kind (integer, text or money) with a fixed Guid, a feature name, a Polish display label
 * and an XML element name. The static _identifier fields are the keys that
 * StatementOperationElement.GetFeatureValue compares a requested feature id against to choose
 * which bank-operation field to render. Changing a Guid therefore changes which column that lookup
 * matches. Every explicit GetElementType implementation just returns the base class's element
 * type.
 */
using System;

using PrilaDex.Subjects.Interfaces;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI {
    /// <summary>
    /// Integer feature whose value GetFeatureValue renders from the operation's DayOrder. It is not
    /// among the features that StatementOperationsElementType registers.
    /// </summary>
    public class DayOrderFeature : SimpleIntegerFeature, IListedDetailedElementFeature
    {
        /// <summary>
        /// Static readonly, so GetFeatureValue can compare against it without creating a feature
        /// instance; each feature class exposes the same value through Identifier.
        /// </summary>
        public static readonly Guid _identifier = new Guid("{C3D3EE8A-7034-4969-9B6B-73B01E372C79}");
        
        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "DayOrder"; }
        }

        public string Text
        {
            get { return "Numer porządkowy"; }
        }

        public string XmlElementName
        {
            get { return "DayOrder"; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
		{
			return base.GetElementType();
		}

        
    }

    /// <summary>
    /// Integer feature for the operation's position on the statement, rendered from StatementOrder
    /// with ToString.
    /// </summary>
    public class StatementOrderFeature : SimpleIntegerFeature, IListedDetailedElementFeature
    {
        public static readonly Guid _identifier = new Guid("{209681EF-FCB6-43E7-80FC-C8D761F8D4B7}");

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "StatementOrder"; }
        }

        public string Text
        {
            get { return "Numer porządkowy na wyciągu"; }
        }

        public string XmlElementName
        {
            get { return "StatementOrder"; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
        {
            return base.GetElementType();
        }


    }

    /// <summary>
    /// Declared as a text feature even though the source is a date: GetFeatureValue passes it the
    /// short date string from AccountingDate.ToShortDateString, so the current culture sets the
    /// format.
    /// </summary>
    public class AccountingDateFeature : SimpleTextFeature, IListedDetailedElementFeature
    {
        public static readonly Guid _identifier = new Guid("{DC7452DD-2490-439a-9519-5484848DCE47}");

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "AccountingDate"; }
        }

        public string Text
        {
            get { return "Data księgowania"; }
        }

        public string XmlElementName
        {
            get { return "AccountingDate"; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
		{
			return base.GetElementType();
		}
    }

    /// <summary>
    /// Text feature carrying the contractor's account exactly as stored on the operation, with no
    /// formatting applied.
    /// </summary>
    public class ContractorAccountFeature : SimpleTextFeature, IListedDetailedElementFeature
    {
        public static readonly Guid _identifier = new Guid("{E0C43C94-1247-42ce-984A-CAC906546BF6}");

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "ContractorAccount"; }
        }

        public string Text
        {
            get { return "Rachunek kontrahenta"; }
        }

        public string XmlElementName
        {
            get { return "ContractorAccount"; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
		{
			return base.GetElementType();
		}
    }

    /// <summary>
    /// Text feature carrying the contractor's name exactly as stored on the operation.
    /// </summary>
    public class ContractorNameFeature : SimpleTextFeature, IListedDetailedElementFeature
    {
        public static readonly Guid _identifier = new Guid("{E2AE2CA3-6883-4655-ADDC-CD23450B7BA2}");

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "ContractorName"; }
        }

        public string Text
        {
            get { return "Nazwa kontrahenta"; }
        }

        public string XmlElementName
        {
            get { return "ContractorName"; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
		{
			return base.GetElementType();
		}
    }

    /// <summary>
    /// FeatureName is "TitleFeature" while XmlElementName is "Title"; code that keys on one of them
    /// cannot use the other.
    /// </summary>
    public class TitleFeature : SimpleTextFeature, IListedDetailedElementFeature
    {
        public static readonly Guid _identifier = new Guid("{CB319763-98F3-4b14-ADCA-A9CCAFF6F162}");

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "TitleFeature"; }
        }

        public string Text
        {
            get { return "Tytułem"; }
        }

        public string XmlElementName
        {
            get { return "Title"; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
		{
			return base.GetElementType();
		}
    }

    /// <summary>
    /// Money feature. GetFeatureValue gives it a string that is already formatted with two decimals
    /// and group separators, not a raw number.
    /// </summary>
    public class AmountFeature : SimpleMoneyFeature, IListedDetailedElementFeature
    {
        public static readonly Guid _identifier = new Guid("{9C7052C2-CF31-4cf2-99D7-D99F2F8B9C11}");

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "AmountFeature"; }
        }

        public string Text
        {
            get { return "Kwota"; }
        }

        public string XmlElementName
        {
            get { return "Amount"; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
		{
			return base.GetElementType();
		}
    }

    /// <summary>
    /// For this id, GetFeatureValue returns the operation's OperationSignText.
    /// </summary>
    public class OperationTypeFeature : SimpleTextFeature, IListedDetailedElementFeature
    {
        public static readonly Guid _identifier = new Guid("{03159677-2AD9-406f-AD55-A86DF9FFFC73}");

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "OperationTypeFeature"; }
        }

        public string Text
        {
            get { return "Typ operacji"; }
        }

        public string XmlElementName
        {
            get { return "OperationCodeName"; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
		{
			return base.GetElementType();
		}
    }

}
