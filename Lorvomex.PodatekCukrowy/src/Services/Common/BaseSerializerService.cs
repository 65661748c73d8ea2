/*
 * Base class for services that write and read XML with the serializer from
 * ObjectExtensions.GetSerializer. Saving serializes the object into memory and checks it against
 * the XSD texts stored as resources in Schemas.Schemas. It then serializes the object again to the
 * target file with a UTF-8 BOM, creating any missing folders. Messages come back as a list of
 * strings. Loading strips characters that XML forbids before it deserializes, and it logs and
 * shows any error instead of throwing.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Tools;
using Lorvomex.PodatekCukrowy.Interfaces.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Lorvomex.PodatekCukrowy.Services.Common
{
    public abstract class BaseSerializerService
    {
        private readonly ILogService logService;
        private readonly IShowMessage showMessage;
        /// <summary>
        /// Matches a lone low surrogate, a lone high surrogate, control characters other than tab,
        /// line feed and carriage return, the range 7F to 9F, and FEFF, FFFE and FFFF.
        /// </summary>
        private Regex _invalidXMLChars = new Regex("(?<![\\uD800-\\uDBFF])[\\uDC00-\\uDFFF]|[\\uD800-\\uDBFF](?![\\uDC00-\\uDFFF])" +
                                                   "|[\\x00-\\x08\\x0B\\x0C\\x0E-\\x1F\\x7F-\\x9F\\uFEFF\\uFFFE\\uFFFF]",
   RegexOptions.Compiled);

        public BaseSerializerService(ILogService logService, IShowMessage showMessage)
        {
            this.logService = logService;
            this.showMessage = showMessage;
        }

        /// <summary>
        /// An empty result means serialization, validation and writing all succeeded. Validation
        /// messages do not stop the file from being written, but an exception during serialization
        /// skips the save, because control jumps to the catch.
        /// </summary>
        protected List<string> CUKSaveDataToXml<T>(T data, string path)
        {
            List<string> listOfMessages = new List<string>();
            try
            {
                using (var xmlStream = new MemoryStream())
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    ObjectExtensions.GetSerializer<T>().Serialize(xmlStream, data);
#pragma warning restore CS0618 // Type or member is obsolete
                    listOfMessages.AddRange(validateSchemas(xmlStream));

                    this.SaveDataToXml(data, path);
                    xmlStream.Close();
                }

            }
            catch (Exception e)
            {
                listOfMessages.Add(e.Message);
            }

            return listOfMessages;
        }

        private List<string> validateSchemas(Stream stream)
        {
            List<string> toReturn = new List<string>();
            try
            {
                XmlSchemaSet schemas = new XmlSchemaSet();
                // Each resource in the current culture's set is parsed as an XSD text. The node at
                // index 1 is taken as the schema root, which assumes a leading declaration, and a
                // text without a targetNamespace there is skipped.
                foreach (DictionaryEntry entry in Schemas.Schemas.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, false, false))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(Convert.ToString(entry.Value));
                    if (doc != null)
                    {
                        if (doc.ChildNodes?.Count >= 2)
                        {
                            XmlAttribute xmlns = doc.ChildNodes[1].Attributes["targetNamespace"];
                            if (xmlns != null)
                            {
                                schemas.Add(xmlns.Value, XmlReader.Create(new StringReader(Convert.ToString(entry.Value))));
                            }
                        }
                    }
                }
                
                // Serialization left the stream at its end; without rewinding it, XDocument.Load
                // would read nothing and throw.
                stream.Position = 0;
                XDocument doc_ = XDocument.Load(stream);
                doc_.Validate(schemas, (o, e) =>
                {
                    switch (e.Severity)
                    {
                        case XmlSeverityType.Error:
                            // Removes the namespace phrase from error texts; a namespace that
                            // contains characters other than letters, digits, colon, slash and
                            // dot, such as a hyphen, stays in the message.
                            toReturn.Add(Regex.Replace(e.Message, " w przestrzeni nazw '([A-Za-z0-9:/.]+)'", ""));
                            break;
                        case XmlSeverityType.Warning:
                            toReturn.Add(e.Message);
                            break;
                    }
                });

            }
            catch (Exception e)
            {
                // A failure while loading schemas or the document adds its message and ends
                // validation, and messages gathered so far are kept.
                toReturn.Add(e.Message);
            }

            return toReturn;
        }

        private void SaveDataToXml<T>(T data, string path)
        {
            UTF8Encoding utf8BOMEncoding = new UTF8Encoding(true); //To inicjalizuje UTF8Encoding z BOM

            this.SaveDataToXml(data, path, utf8BOMEncoding);
        }

        private void SaveDataToXml<T>(T data, string path, Encoding encoding)
        {
            // Folders are created only for backslash-separated paths, and the last segment, the
            // file name, is skipped. For C:\data\out\f.xml the loop checks C:, then creates
            // C:\data and C:\data\out if they are missing.
            if (path.Contains("\\"))
            {
                string[] folders = path.Split('\\');
                string folderPath = "";
                for (int i = 0; i < folders.Length - 1; i++)
                {
                    // Empty segments (leading backslashes) and the server name of a network path
                    // are not folders to create.
                    if (folders[i].Length == 0 || folderPath == "\\\\")
                    {
                        folderPath = folderPath + folders[i] + "\\";
                        continue;
                    }
                    if (!Directory.Exists(folderPath + folders[i]))
                    {
                        Directory.CreateDirectory(folderPath + folders[i]);
                    }
                    folderPath = folderPath + folders[i] + "\\";
                }
            }
#pragma warning disable CS0618 // Type or member is obsolete
        System.Xml.Serialization.XmlSerializer serializer = ObjectExtensions.GetSerializer<T>();
#pragma warning restore CS0618 // Type or member is obsolete
        // Append is false, so an existing file is overwritten.
        System.IO.StreamWriter stream = new StreamWriter(path, false, encoding);
            serializer.Serialize(stream, data);
            stream.Close();
        }

        protected T LoadDataFromXml<T>(FileInfo file)
        {
            return this.LoadDataFromXml<T>(file, Encoding.GetEncoding("UTF-8"));
        }

        /// <summary>
        /// Reads the whole file, removes the characters the regex rejects and deserializes the
        /// cleaned text. Any exception is logged and shown, and the method returns default, which
        /// is null for reference types. A blank file ends the same way, because the cleaned input
        /// becomes null and StringReader rejects it.
        /// </summary>
        protected T LoadDataFromXml<T>(FileInfo file, Encoding encoding)
        {
            try
            {
#pragma warning disable CS0618 // Type or member is obsolete
            System.Xml.Serialization.XmlSerializer serializer = ObjectExtensions.GetSerializer<T>();
#pragma warning restore CS0618 // Type or member is obsolete
            StreamReader reader = new StreamReader(file.OpenRead());

                var input = reader.ReadToEnd();
                input = ReplaceInvalidChars(input);
                var stringReader = new StringReader(input);

                T data = (T)serializer.Deserialize(stringReader);

                reader.Close();
                return data;
            }
            catch (Exception ex)
            {
                logService.Error(ex);
                showMessage.ShowError(ex.Message);

                return default;
            }
        }

        private string ReplaceInvalidChars(string input)
        {
            input = string.IsNullOrWhiteSpace(input) ? null : _invalidXMLChars.Replace(input, "");
            return input;
        }

        private string ReplaceInvalidChars256(string input)
        {
            input = string.IsNullOrWhiteSpace(input) ? null : _invalidXMLChars.Replace(input, "");
            if (input != null)
                input = input.Length > 256 ? input.Substring(0, 255) : input;
            return input;
        }
    }
}
