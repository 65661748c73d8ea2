/*
 * Defines a hidden, non-searchable text feature with a fixed Guid; StatementOperationsFilter
 * builds its EqualTo condition on it. Its labels and XML element name are constants, and Fixed
 * reports true. The explicit GetElementType hands back the base class's element type, which lets
 * the class satisfy IListedDetailedElementFeature.
 */
using System;

using PrilaDex.Subjects.Interfaces;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI {
    public class StatementGuidFeature : SimpleHiddenNonSearchableTextFeature, IListedDetailedElementFeature
    {
        public static readonly Guid _identifier = new Guid("{076188ED-52F4-4c26-B5E7-7E26641BBB58}");

        public StatementGuidFeature() : base(){ }

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string FeatureName
        {
            get { return "Guid wyciągu"; }
        }

        public string Text
        {
            get { return "Document id"; }
        }

        public string XmlElementName
        {
            get { return "DocumentId"; }
        }

        public override bool Fixed
        {
            get { return true; }
        }

        IListedDetailedElementType IListedDetailedElementFeature.GetElementType()
		{
			return base.GetElementType();
		}

        
    }
}
