/*
 * Provides the list of tax office codes, parsed from the schema text held in Schemas.Schemas and
 * cached in officeCodes.
 */
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using Lorvomex.PodatekCukrowy.Models;
using Lorvomex.PodatekCukrowy.Schemas;
using System.Collections.Generic;
using System.Xml;

namespace Lorvomex.PodatekCukrowy.Services
{
    public class OfficeCodeService : IOfficeCodeService
    {
        List<OfficeCodeModel> officeCodes;

        public List<OfficeCodeModel> OfficeCodes
        {
            get
            {
                // The list is built on first access and the same list is returned afterwards.
                if (officeCodes == null)
                {
                    officeCodes = getTaxOfficesFromFile("Schemas\\KodyUrzedowSkarbowych_v6-0E.xsd");
                }
                return officeCodes;
            }
        }

        private List<OfficeCodeModel> getTaxOfficesFromFile(string path)
        {
            var doc = new XmlDocument();
            var kodyUrzędu = new List<OfficeCodeModel>();
            doc.LoadXml(Schemas.Schemas.KodyUrzedowSkarbowych_v6_0E);
            var nsmgr = new XmlNamespaceManager(doc.NameTable);
            // The "xx" prefix is bound to the XML Schema namespace because an XPath name without a
            // prefix matches only elements that have no namespace.
            nsmgr.AddNamespace("xx", "http://www.w3.org/2001/XMLSchema");

            // Each enumeration under the restriction of the TKodUS simple type becomes one model.
            // Its value attribute and its InnerText, which is all text beneath the element, are
            // passed in that order.
            foreach (XmlElement element in doc.SelectNodes("//xx:simpleType[@name='TKodUS']/xx:restriction/xx:enumeration", nsmgr))
            {
                kodyUrzędu.Add(new OfficeCodeModel(element.GetAttribute("value"), element.InnerText));
            }
            return kodyUrzędu;
        }   
    }
}
