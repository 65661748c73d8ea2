/*
 * Drives data collection. The constructor loads the definition from a local file or an embedded
 * resource, loads the saved record, and then may refresh the definition and resend unsent entries.
 * PerformDataCollection decides per action whether a form is needed, shows it, tries to upload the
 * answers and records them. The record is saved to data2.xml in the common application data folder
 * after each change. File and network errors are caught and ignored, so failures leave the
 * defaults in place. Inside the domain matched by IsSageOnlineDomain, downloads, saving and
 * collection are skipped.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using PrilaDex.LorvomexDataCollector.Client.Resources;
using Newtonsoft.Json;

namespace PrilaDex.LorvomexDataCollector.Client
{
    public sealed class LorvomexDataCollectorApplicationClient
    {
        #region Delegates

        /// <summary>
        /// Return true to stop the walk in PerformOnUnsentItem.
        /// </summary>
        private delegate bool CheckHandler(CollectorDataApplicationVersion item, string appCode);

        #endregion
        #region Members
        CollectorDefinition definition;
        CollectorData data;

        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Vendor", "LorvomexDataCollector");

        #endregion
        #region .ctro

        /// <summary>
        /// The order matters. The definition must be loaded before CheckNetwork, because
        /// CheckServiceConnection reads definition.Test. Data must be read before CheckSend. Find
        /// and ImageManager.Process run last so they see the refreshed definition.
        /// </summary>
        public LorvomexDataCollectorApplicationClient()
        {
            LoadDefinition(ReadDefinition());
            ReadData();

            if (!IsSageOnlineDomain())
            {
                // A refresh happens when any entry is unsent or the last check is over two hours
                // old. Example: last check 10:00, now 12:30; 12:00 < 12:30, so the definition is
                // refreshed.
                if (CheckSend() || (data.LastDefinitionCheck.AddHours(2) < DateTime.Now))
                {
                    if (CheckNetwork())
                    {
                        try
                        {
                            using (CustomWebClient client = new CustomWebClient())
                            {
                                using (var theResponse = client.OpenRead(definition.Definition))
                                {
                                    using (var theReader = new StreamReader(theResponse))
                                    {
                                        // WriteDefinition saves and reloads the definition.
                                        // LastDefinitionCheck is set only when no exception
                                        // occurred, and it is saved by WriteData inside
                                        // SendUnsent.
                                        WriteDefinition(theReader.ReadToEnd());
                                        data.LastDefinitionCheck = DateTime.Now;
                                    }
                                }
                            }
                        }
                        catch (Exception) { }

                        // Runs even when the download failed.
                        SendUnsent();
                    }
                }
            }

            definition.Find();
            ImageManager.Process(definition.Images);
        }

        #endregion
        #region Methods

        /// <summary>
        /// Wraps a single serial number into a one-element set.
        /// </summary>
        public ECollectionResult PerformDataCollection(System.Windows.Forms.IWin32Window owner, string appCode, string serialNumber, ESerialNumberKind numberKind)
        {
            return PerformDataCollection(owner, appCode, new SerialNumber[]
                { new SerialNumber() { Kind = numberKind, Number = serialNumber } });
        }

        public ECollectionResult PerformDataCollection(System.Windows.Forms.IWin32Window owner, string appCode, IEnumerable<SerialNumber> serialNumbers)
        {
            ECollectionResult result = ECollectionResult.Continue;

            if (IsSageOnlineDomain()) { return ECollectionResult.Continue; }
            
            if (definition == null) { return result; }

            foreach (CollectorAction action in definition.Actions)
            {
                List<string> numbers = new List<string>();
                List<ESerialNumberKind> kinds = new List<ESerialNumberKind>();
                // MultiLicenceType marks that no primary kind was found.
                ESerialNumberKind primary = ESerialNumberKind.MultiLicenceType;
                new List<SerialNumber>(serialNumbers).ForEach((sn) => 
                {
                    numbers.Add(sn.Number);
                    if (!kinds.Contains(sn.Kind)) { kinds.Add(sn.Kind); }
                    // The primary kind is the kind of the first number that starts with appCode.
                    // Example: "AB1" (Demo) and "XY9" (Regular) with appCode "AB" gives Demo.
                    if (sn.Number.StartsWith(appCode) && primary == ESerialNumberKind.MultiLicenceType)
                    {
                        primary = sn.Kind;
                    }
                });
                // When no number starts with appCode but all numbers share one kind, that kind is
                // used. Mixed kinds keep MultiLicenceType.
                if (primary == ESerialNumberKind.MultiLicenceType && kinds.Count == 1)
                {
                    primary = kinds[0];
                }

                if (IsActionNeeded(appCode, action, numbers, kinds, primary))
                {
                    if (action.Form != null)
                    {
                        // Copies the merged global answers so the form can prefill them.
                        Dictionary<string, string> existingItems = new Dictionary<string, string>();
                        if (data.GlobalItems != null)
                        {
                            data.GlobalItems.ForEach((itm) => { existingItems.Add(itm.Key, itm.Value); });
                        }

                        PrilaDex.LorvomexDataCollector.Client.UI.XActionForm form = new UI.XActionForm(action, existingItems);
                        // Only cancelling a Required action stops collection. A cancelled optional
                        // form is still recorded with the form's items.
                        if (form.ShowDialog(owner) == System.Windows.Forms.DialogResult.Cancel && action.Required)
                        {
                            result = ECollectionResult.Stop;
                        }
                        else
                        {
                            CollectorDataApplicationVersion item = new CollectorDataApplicationVersion
                            {
                                SerialNumbers = numbers,
                                KindDisplay = GetSerialNumberKind(primary),
                                Target = action.Target,
                                Items = form.Items
                            };
                            // The upload is tried before saving so that Sent and ClientId set by
                            // TrySend are written in the same WriteData. A failed upload stays
                            // unsent and is retried by the constructor.
                            if (CheckNetwork())
                            {
                                TrySend(item, appCode);
                            }
                            data.Add(action.Code, appCode, item);
                            WriteData();
                        }
                    }
                }
                if (result == ECollectionResult.Stop) { break; }
            }
            return result;
        }

        /// <summary>
        /// These strings are compared with the definition's Versions and BlockingVersions and
        /// stored as KindDisplay. Kinds not listed use the enum name.
        /// </summary>
        private string GetSerialNumberKind(ESerialNumberKind kind)
        {
            switch (kind)
            {
                case ESerialNumberKind.MultiLicenceType: return "MultiLicenceType";
                case ESerialNumberKind.Demo: return "Demo";
                case ESerialNumberKind.Edu: return "Edu";
                case ESerialNumberKind.Dev: return "Dev";
                case ESerialNumberKind.Regular: return "Regular";
                case ESerialNumberKind.Trial: return "Trial";
                case ESerialNumberKind.Datev: return "Datev";
                case ESerialNumberKind.ProForma: return "ProForma";
                default: return kind.ToString();
            }
        }

        /// <summary>
        /// Removes the first and last characters of the downloaded body and turns the escaped \r\n
        /// and \" sequences into real ones before saving. The body is therefore expected to be a
        /// quoted, escaped string. A body shorter than two characters makes Substring throw, and
        /// the exception is caught.
        /// </summary>
        private void WriteDefinition(string definition)
        {
            try
            {
                string fileName = Path.Combine(folder, "definition.xml");

                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }

                File.WriteAllText(fileName,
                    definition.Substring(1, definition.Length - 2).Replace("\\r\\n", "\r\n").Replace("\\\"", "\""),
                    Encoding.UTF8);
                LoadDefinition(ReadDefinition());
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the saved file's text when it exists. Otherwise it returns an embedded resource
        /// chosen by the domain check.
        /// </summary>
        private string ReadDefinition()
        {
            try
            {
                string fileName = Path.Combine(folder, "definition.xml");

                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }

                if (File.Exists(fileName))
                {
                    using (System.IO.StreamReader sr = File.OpenText(fileName))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch (Exception) { }

            if (!IsSageOnlineDomain())
            {

                return PrilaDex.LorvomexDataCollector.Client.Resources.Params.LorvomexDataCollector;
            }
            else
            {
                return PrilaDex.LorvomexDataCollector.Client.Resources.Params.OnlineDemoRun;
            }
        }

        private void LoadDefinition(string definition)
        {
            LoadDefinition(definition, true);
        }
        /// <summary>
        /// definition is reset to null first. A failed parse falls back once to the embedded
        /// resource, and if that also fails, definition stays null and PerformDataCollection
        /// returns Continue.
        /// </summary>
        private void LoadDefinition(string definition, bool firstTry)
        {
            this.definition = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CollectorDefinition));

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(definition)))
                {
                    this.definition = serializer.Deserialize(stream) as CollectorDefinition;
                }
            }
            catch (Exception)
            {
                if (firstTry)
                {
                    LoadDefinition(Params.LorvomexDataCollector, false);
                }
            }
        }

        /// <summary>
        /// Overwrites the whole file with the current record.
        /// </summary>
        private void WriteData()
        {
            if (IsSageOnlineDomain())
                return;

            try
            {
                string fileName = Path.Combine(folder, "data2.xml");

                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }

                XmlSerializer serializer = new XmlSerializer(typeof(CollectorData));
                using (TextWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    serializer.Serialize(writer, data);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// data starts as an empty record, so a missing or unreadable file gives empty state.
        /// </summary>
        private void ReadData()
        {
            try
            {
                data = new CollectorData();
                string fileName = Path.Combine(folder, "data2.xml");

                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }

                if (File.Exists(fileName))
                {
                    using (System.IO.StreamReader sr = File.OpenText(fileName))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(CollectorData));
                        using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(sr.ReadToEnd())))
                        {
                            data = serializer.Deserialize(stream) as CollectorData;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Applies only when Products contains appCode or equals "All". If the primary kind is
        /// listed in BlockingVersions, entries marked sent are stored for every kind in Versions,
        /// and the method returns false. Otherwise the action is needed when no entry exists for
        /// the primary kind and either Versions is "All", the primary kind is undetermined, or any
        /// given kind's name occurs in Versions. Example: Versions "Regular,Demo" with kind Demo
        /// returns true.
        /// </summary>
        private bool IsActionNeeded(string appCode, CollectorAction action, List<string> serialNumbers, List<ESerialNumberKind> serialNumbersKinds, ESerialNumberKind primary)
        {
            if (action.Products.Contains(appCode) || action.Products == "All")
            {
                if (primary != ESerialNumberKind.MultiLicenceType && action.BlockingVersions.Contains(GetSerialNumberKind(primary)))
                {
                    data.Add(serialNumbers, action.Code, appCode, action.Versions.Split(new char[] { ',' }));
                    WriteData();
                }
                else if (!data.Check(action.Code, appCode, GetSerialNumberKind(primary)))
                {
                    if (action.Versions.Equals("All") || primary == ESerialNumberKind.MultiLicenceType)
                    {
                        return true;
                    }
                    foreach (ESerialNumberKind kind in serialNumbersKinds)
                    {
                        if (action.Versions.Contains(GetSerialNumberKind(kind))) { return true; }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Needs a non-loopback, non-tunnel interface that is up and a reachable Test URL. The
        /// probe repeats for each such interface until one succeeds.
        /// </summary>
        private bool CheckNetwork()
        {
            foreach (System.Net.NetworkInformation.NetworkInterface ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback
                    && ni.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel
                    && ni.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    if (CheckServiceConnection())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An empty Test URL gives false. Otherwise success means OpenRead did not throw within the
        /// 10-second timeout.
        /// </summary>
        private bool CheckServiceConnection()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(definition.Test))
                {
                    using (CustomWebClient client = new CustomWebClient())
                    {
                        using (var theResponse = client.OpenRead(definition.Test))
                        {
                            return true;
                        }
                    }
                }

            }
            catch { }

            return false;
        }

        /// <summary>
        /// Uploads the entry as JSON to item.Target with Polish letters changed to ASCII. Only a
        /// response with success true marks the entry sent and stores contactId. Any failure leaves
        /// the entry unchanged.
        /// </summary>
        private void TrySend(CollectorDataApplicationVersion item, string appCode)
        {
            var httpWebClient = new CustomWebClient();
            httpWebClient.Headers.Add("Accept: application/json");
            httpWebClient.Headers.Add("Content-Type: application/json;charset=UTF-8");
            try
            {
                var responseString = httpWebClient.UploadString(item.Target, RemovePolishChars(JsonConvert.SerializeObject(new SendInfo(item, appCode))));
                ResponseInfo responseInfo = JsonConvert.DeserializeObject<ResponseInfo>(responseString);
                if (responseInfo != null && responseInfo.success) { item.Sent = true; item.ClientId = responseInfo.contactId; }
            }
            catch (Exception) { }
        }

        private bool CheckSend()
        {
            // True as soon as any stored entry is unsent.
            return PerformOnUnsentItem(new CheckHandler(
                (CollectorDataApplicationVersion item, string code) => 
                { 
                    return !item.Sent; 
                }));
        }
        private void SendUnsent()
        {
            // The handler always returns false, so every entry is visited.
            PerformOnUnsentItem(new CheckHandler(
                (CollectorDataApplicationVersion item, string code) =>
                {
                    if (!item.Sent)
                    {
                        TrySend(item, code);
                    }
                    return false;
                }));
            WriteData();
        }
        /// <summary>
        /// Walks every stored version entry, skipping null lists, and stops early when the handler
        /// returns true.
        /// </summary>
        private bool PerformOnUnsentItem(CheckHandler checkForExit)
        {
            if (data.Actions != null)
            {
                foreach (CollectorDataActions action in data.Actions)
                {
                    if (action.Applications != null)
                    {
                        foreach (CollectorDataApplication app in action.Applications)
                        {
                            if (app.Versions != null)
                            {
                                foreach (CollectorDataApplicationVersion item in app.Versions)
                                {
                                    if (checkForExit(item, app.AppCode)) { return true; }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces each Polish diacritic letter with its base ASCII letter and keeps the case.
        /// Example: "Łódź" becomes "Lodz". Other characters are kept.
        /// </summary>
        private string RemovePolishChars(string text)
        {
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                switch (chars[i])
                {
                    case 'ą':
                        chars[i] = 'a';
                        break;
                    case 'ę':
                        chars[i] = 'e';
                        break;
                    case 'ś':
                        chars[i] = 's';
                        break;
                    case 'ć':
                        chars[i] = 'c';
                        break;
                    case 'ń':
                        chars[i] = 'n';
                        break;
                    case 'ó':
                        chars[i] = 'o';
                        break;
                    case 'ł':
                        chars[i] = 'l';
                        break;
                    case 'ż':
                        chars[i] = 'z';
                        break;
                    case 'ź':
                        chars[i] = 'z';
                        break;
                    case 'Ą':
                        chars[i] = 'A';
                        break;
                    case 'Ę':
                        chars[i] = 'E';
                        break;
                    case 'Ś':
                        chars[i] = 'S';
                        break;
                    case 'Ć':
                        chars[i] = 'C';
                        break;
                    case 'Ń':
                        chars[i] = 'N';
                        break;
                    case 'Ó':
                        chars[i] = 'O';
                        break;
                    case 'Ł':
                        chars[i] = 'L';
                        break;
                    case 'Ż':
                        chars[i] = 'Z';
                        break;
                    case 'Ź':
                        chars[i] = 'Z';
                        break;
                    default:
                        break;
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// True when the lower-cased machine domain name contains the fixed string. Any exception
        /// gives false.
        /// </summary>
        private bool IsSageOnlineDomain()
        {
            bool result = false;
            try
            {
                result = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName.ToLower().Contains("vendor-online.example");
            }
            catch { }
            return result;
        }


        #endregion
    }
}
