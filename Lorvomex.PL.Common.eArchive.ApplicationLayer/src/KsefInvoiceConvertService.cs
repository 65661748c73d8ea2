/*
 * Converts KSeF invoices between XML and the FakturaV2 and FakturaV3 objects, and validates XML
 * against the V12648 or V13775 schema. Reading XML goes like this: the versioned generator
 * deserializes the text, the logic model fills a domain model, and a JSON round-trip maps that
 * domain model to a client model, which ModelMapper turns into the result. Writing XML runs the
 * same way in reverse. For V3, the payment-form numbers are rewritten in the JSON between
 * serialization and deserialization. The two Validate methods return error messages rather than
 * throwing, and an empty list means the XML passed.
 */
using Lorvomex.InvoiceConverter.Factories;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using PrilaDex.Common.Metadata.API.DTO;
using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer
{
    public class KsefInvoiceConvertService : IKsefInvoiceConvertService
    {
        /// <summary>
        /// Written into WersjaDto before conversion to XML, so the mapped object is tagged with the
        /// schema generation it is serialized for.
        /// </summary>
        public const string DtoVersion = "V2";
        public const string DtoVersionV3 = "V3";

        public FakturaV2 ConvertFromXML(string fakturaXml)
        {
            try
            {
                // A fresh versioned model is created on each call, so no converter state is shared
                // between calls.
                var importInvoiceSchemaModel = new InvoiceConverterFactory().GetVersionedInvoices(
                    InvoiceConverter.Enums.KsefXsdVersion.V2,
                    "Lorvomex KSeF Plus");

                // .Result blocks until the asynchronous deserialization ends. Its exceptions are
                // caught below like any other failure.
                importInvoiceSchemaModel.LogicModel.ConvertFromKsef(
                    importInvoiceSchemaModel.DomainModel,
                    InvoiceConverterFactory.Tools.V12648.XmlGenerator.Deserializer(fakturaXml).Result);

                // The domain model is cast to the V2 event-contract type. The JSON round-trip then
                // copies it by property name into the client model that ModelMapper accepts.
                var svg = (Lorvomex.Events.Contracts.EArchive.Models.InvoiceV2.FakturaV2)importInvoiceSchemaModel.DomainModel;

                var jSetting = new Newtonsoft.Json.JsonSerializerSettings
                {
                    StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.EscapeHtml,
                };

                // EscapeHtml changes only how characters such as < and & are written in the
                // intermediate JSON. Deserializing turns them back into the same string values.
                var obiekt = ModelMapper.Map(Newtonsoft.Json.JsonConvert.DeserializeObject<GraphQL.ClientApi.FakturaV2>(Newtonsoft.Json.JsonConvert.SerializeObject(svg, jSetting)));
                return obiekt;
            }
            catch (Exception)
            {
                // Every failure, from malformed XML to a failed cast or mapping, becomes the same
                // InvoiceFileImportException. That is the type InvoiceFileImportService catches
                // for each file.
                throw new InvoiceFileImportException("Błąd, xml jest niepoprawny.");
            }
        }

        /// <summary>
        /// Konwertuje XML faktury KSeF 13775 (wersja 3) na obiekt FakturaV3.
        /// </summary>
        /// <param name="fakturaXml">XML faktury KSeF 13775</param>
        /// <returns>Obiekt FakturaV3</returns>
        /// <exception cref="InvoiceFileImportException">Rzucany gdy XML jest niepoprawny</exception>
        public FakturaV3 ConvertFromXMLV3(string fakturaXml)
        {
            try
            {
                var importInvoiceSchemaModel = new InvoiceConverterFactory().GetVersionedInvoices(
                    InvoiceConverter.Enums.KsefXsdVersion.V3,
                    "Lorvomex KSeF Plus");

                importInvoiceSchemaModel.LogicModel.ConvertFromKsef(
                    importInvoiceSchemaModel.DomainModel,
                    InvoiceConverterFactory.Tools.V13775.XmlGenerator.Deserializer(fakturaXml).Result);

                var svg = (Lorvomex.Events.Contracts.EArchive.Models.InvoiceV3.FakturaV3)importInvoiceSchemaModel.DomainModel;

                var jSetting = new Newtonsoft.Json.JsonSerializerSettings
                {
                    StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.EscapeHtml,
                };

                var obiekt = ModelMapper.Map(Newtonsoft.Json.JsonConvert.DeserializeObject<GraphQL.ClientApi.FakturaV3>(Newtonsoft.Json.JsonConvert.SerializeObject(svg, jSetting)));
                return obiekt;
            }
            catch (Exception)
            {
                throw new InvoiceFileImportException("Błąd, xml jest niepoprawny.");
            }
        }

        public string ConvertToXML(FakturaV2 invoice)
        {
            var dtoObject = ModelMapper.Map(invoice);
            // The version tag is set on the mapped object before serialization, so it carries over
            // through the JSON into the contract model.
            dtoObject.WersjaDto = DtoVersion;
            var jSetting = new Newtonsoft.Json.JsonSerializerSettings
            {
                StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.EscapeHtml,
            };
            var svg = Newtonsoft.Json.JsonConvert.DeserializeObject<Lorvomex.Events.Contracts.EArchive.Models.InvoiceV2.FakturaV2>(Newtonsoft.Json.JsonConvert.SerializeObject(dtoObject, jSetting));
            var xmlGenerator = InvoiceConverterFactory.Tools.V12648.XmlGenerator;
            var isitm = new InvoiceConverterFactory().GetVersionedInvoices(
                InvoiceConverter.Enums.KsefXsdVersion.V2,
                "Lorvomex KSeF Plus");
            // ConvertFromDomain fills the logic model, which is then cast to the V12648 schema
            // class that the XML generator serializes. .Result waits for the output.
            isitm.LogicModel.ConvertFromDomain(svg);
            var schemaModel = (XsdSchema12648.Faktura)isitm.LogicModel;
            return xmlGenerator.Serializer(schemaModel).Result;
        }

        /// <summary>
        /// Post-procesuje JSON FakturaV3 dodając przesunięcie wartości FormaPlatnosci.
        /// W FA(2) wartość 0 = FormaPlatnosci_Nieznane, ale w FA(3) Nieznane zostało usunięte
        /// i wartości przesunęły się o 1 dla wszystkich elementów.
        /// Przesuwamy wartości przed wysłaniem do konwertera.
        /// </summary>
        private string FixPaymentFormsForFakturaV3(string fakturaV3json)
        {
            // Null, empty or whitespace JSON is returned unchanged, with no replacement done.
            if (string.IsNullOrWhiteSpace(fakturaV3json))
            {
                return fakturaV3json;
            }

            // FA(2) → FA(3): +1 dla wszystkich (bo Nieznane=0 usunięte, Gotówka=1 → Gotówka=2, itd.)
            return fakturaV3json
                .Replace("\"FormaPlatnosci\":0", "\"FormaPlatnosci_V3\":1")
                .Replace("\"FormaPlatnosci\":1", "\"FormaPlatnosci_V3\":2")
                .Replace("\"FormaPlatnosci\":2", "\"FormaPlatnosci_V3\":3")
                .Replace("\"FormaPlatnosci\":3", "\"FormaPlatnosci_V3\":4")
                .Replace("\"FormaPlatnosci\":4", "\"FormaPlatnosci_V3\":5")
                .Replace("\"FormaPlatnosci\":5", "\"FormaPlatnosci_V3\":6")
                .Replace("\"FormaPlatnosci\":6", "\"FormaPlatnosci_V3\":7")
                .Replace("\"FormaPlatnosci_V3\"", "\"FormaPlatnosci\"");
        }

        /// <summary>
        /// Konwertuje obiekt FakturaV3 na XML zgodny ze schematem KSeF 13775 (wersja 3).
        /// </summary>
        /// <param name="invoice">Obiekt FakturaV3 do konwersji</param>
        /// <returns>XML faktury w formacie KSeF 13775</returns>
        public string ConvertToXML(FakturaV3 invoice)
        {
            var dtoObject = ModelMapper.Map(invoice);
            dtoObject.WersjaDto = DtoVersionV3;
            var jSetting = new Newtonsoft.Json.JsonSerializerSettings
            {
                StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.EscapeHtml,
            };
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(dtoObject, jSetting);
            // Each old value moves up by one under the temporary key FormaPlatnosci_V3, so a later
            // Replace cannot move it again. For example, "FormaPlatnosci":0 becomes
            // "FormaPlatnosci_V3":1, which the pattern for 1 no longer matches, and the last
            // Replace renames it to "FormaPlatnosci":1. Matching relies on the compact serializer
            // output, with no space after the colon.
            json = FixPaymentFormsForFakturaV3(json);
            var svg = Newtonsoft.Json.JsonConvert.DeserializeObject<Lorvomex.Events.Contracts.EArchive.Models.InvoiceV3.FakturaV3>(json);
            var xmlGenerator = InvoiceConverterFactory.Tools.V13775.XmlGenerator;
            var isitm = new InvoiceConverterFactory().GetVersionedInvoices(
                InvoiceConverter.Enums.KsefXsdVersion.V3,
                "Lorvomex KSeF Plus");
            isitm.LogicModel.ConvertFromDomain(svg);
            var schemaModel = (XsdSchema13775.Faktura)isitm.LogicModel;
            return xmlGenerator.Serializer(schemaModel).Result;
        }

        /// <summary>
        /// Returns an empty list when the XML passes the V12648 schema, and one Error message per
        /// reported problem when it does not. Each message is prefixed with documentCode.
        /// </summary>
        public IEnumerable<DataFieldMessage> ValidateXML(string documentCode, string xml)
        {
            var dataMessages = new List<DataFieldMessage>();
            try
            {
                var xsdYearValidation = InvoiceConverterFactory.Tools.V12648.XmlSchemaValidator;
                var valid = xsdYearValidation.Valid(xml);
                // Errors and warnings are read only when Valid returns false, so warnings alone on
                // valid XML produce no messages.
                if (!valid)
                {
                    foreach (var err in xsdYearValidation.Errors)
                    {
                        dataMessages.Add(new DataFieldMessage(documentCode + ": " + err.Trim(), "", MessageSeverity.Error));
                    }

                    // Warnings are reported with Error severity too, and the exporter treats any
                    // message at all as a blocking failure.
                    foreach (var warn in xsdYearValidation.Warnings)
                    {
                        dataMessages.Add(new DataFieldMessage(documentCode + ": " + warn.Trim(), "", MessageSeverity.Error));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the validator becomes a single Error message instead of
                // escaping, so callers see it only as a failed validation.
                dataMessages.Add(new DataFieldMessage(documentCode + ": " + ex.Message, "", MessageSeverity.Error));
            }
            return dataMessages;
        }

        /// <summary>
        /// Same behavior as ValidateXML, but against the V13775 validator. It is used for V3
        /// invoices.
        /// </summary>
        public IEnumerable<DataFieldMessage> ValidateXMLV3(string documentCode, string xml)
        {
            var dataMessages = new List<DataFieldMessage>();
            try
            {
                var xsdYearValidation = InvoiceConverterFactory.Tools.V13775.XmlSchemaValidator;
                var valid = xsdYearValidation.Valid(xml);
                if (!valid)
                {
                    foreach (var err in xsdYearValidation.Errors)
                    {
                        dataMessages.Add(new DataFieldMessage(documentCode + ": " + err.Trim(), "", MessageSeverity.Error));
                    }

                    foreach (var warn in xsdYearValidation.Warnings)
                    {
                        dataMessages.Add(new DataFieldMessage(documentCode + ": " + warn.Trim(), "", MessageSeverity.Error));
                    }
                }
            }
            catch (Exception ex)
            {
                dataMessages.Add(new DataFieldMessage(documentCode + ": " + ex.Message, "", MessageSeverity.Error));
            }
            return dataMessages;
        }
    }
}
