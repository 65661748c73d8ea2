// Stand-in for the XML tools of the Lorvomex.InvoiceConverter library (no registry serves it): the invoice
// XML written and read with XmlSerializer, and checked with System.Xml.Schema against the version's schema
// (shipped in this assembly as an embedded resource).
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Lorvomex.InvoiceConverter.Tools
{
    public class XmlGenerator<T> where T : class
    {
        private readonly XmlSerializer _serializer;
        private readonly string _namespace;

        public XmlGenerator(string ns)
        {
            _namespace = ns;
            _serializer = new XmlSerializer(typeof(T), ns);
        }

        public Task<string> Serializer(T model)
        {
            var names = new XmlSerializerNamespaces();
            names.Add(string.Empty, _namespace);
            using (var stream = new MemoryStream())
            {
                var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
                using (var writer = XmlWriter.Create(stream, settings))
                    _serializer.Serialize(writer, model, names);
                return Task.FromResult(Encoding.UTF8.GetString(stream.ToArray()));
            }
        }

        public Task<T> Deserializer(string xml)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
                return Task.FromResult((T)_serializer.Deserialize(reader));
        }
    }

    public class XmlSchemaValidator
    {
        private readonly string _namespace;
        private readonly string _resourceName;

        public XmlSchemaValidator(string ns, string resourceName)
        {
            _namespace = ns;
            _resourceName = resourceName;
        }

        public List<string> Errors { get; } = new List<string>();

        public List<string> Warnings { get; } = new List<string>();

        public bool Valid(string xml)
        {
            Errors.Clear();
            Warnings.Clear();

            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            using (var xsd = typeof(XmlSchemaValidator).Assembly.GetManifestResourceStream(_resourceName))
            using (var xsdReader = XmlReader.Create(xsd))
                settings.Schemas.Add(_namespace, xsdReader);
            settings.ValidationEventHandler += (sender, e) =>
            {
                var text = e.Exception != null && e.Exception.LineNumber > 0
                    ? string.Format("({0},{1}) {2}", e.Exception.LineNumber, e.Exception.LinePosition, e.Message)
                    : e.Message;
                if (e.Severity == XmlSeverityType.Warning)
                    Warnings.Add(text);
                else
                    Errors.Add(text);
            };

            try
            {
                using (var reader = XmlReader.Create(new StringReader(xml), settings))
                {
                    while (reader.Read())
                    {
                    }
                }
            }
            catch (XmlException ex)
            {
                Errors.Add(ex.Message);
            }

            return Errors.Count == 0;
        }
    }
}
