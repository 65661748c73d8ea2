/*
 * Converts between invoice XML and the V2 or V3 model in both directions. Also validates XML for a
 * document code, returning DataFieldMessage entries. ConvertToXML is overloaded by model type,
 * while reading and validating for V3 use methods with a V3 suffix.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IKsefInvoiceConvertService
    {
        FakturaV2 ConvertFromXML(string fakturaXml);
        FakturaV3 ConvertFromXMLV3(string fakturaXml);

        string ConvertToXML(FakturaV2 invoice);
        string ConvertToXML(FakturaV3 invoice);

        IEnumerable<DataFieldMessage> ValidateXML(string documentCode, string xml);
        IEnumerable<DataFieldMessage> ValidateXMLV3(string documentCode, string xml);
    }
}
