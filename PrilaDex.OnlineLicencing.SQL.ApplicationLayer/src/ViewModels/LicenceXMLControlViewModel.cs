/*
 * Exposes the local and external licence data as XML text. The constructor asks the licencing
 * manager for each source once and serializes the result into ReadXMLLocal and ReadXMLExternal,
 * using an empty string when a source returns no data. AllowLicenceExternal queries the manager
 * again on every read and records the answer in licenceExternal.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;


namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
    public class LicenceXMLControlViewModel : DevExpress.Mvvm.ViewModelBase
    {
        private readonly ILicencingManager licencingManager;

        protected bool licenceExternal;

        public virtual string ReadXMLLocal { get; set; }

        public virtual string ReadXMLExternal { get; set; }

        #region Metody

        public LicenceXMLControlViewModel(ILicencingManager licencingManager)
        {
            this.licencingManager = licencingManager;

            // Exceptions from the manager are not caught here and propagate out of the
            // constructor.
            GetReadXMLLocal();
            GetReadXMLExternal();

        }
        #endregion

        /// <summary>
        /// Calls GetLicenceData on each read, so the answer reflects the manager's current state
        /// rather than the XML captured at construction.
        /// </summary>
        public bool AllowLicenceExternal {
            get
            {
                if (licencingManager.GetLicenceData(LicenceSource.External) != null)
                {
                    return licenceExternal = true;
                }

                return  licenceExternal= false;
            }
        }
        private void GetReadXMLLocal()
        {
            
            LicenceData licenceData = licencingManager.GetLicenceData(LicenceSource.Local);
            string strReadXMLLocal = string.Empty;
            if (licenceData != null)
            {
                strReadXMLLocal = LicenceXMLControlViewModel.SerializeLicenceData(licenceData);
            }
            this.ReadXMLLocal = strReadXMLLocal;

        }

        private void GetReadXMLExternal()
        {

            LicenceData licenceData = licencingManager.GetLicenceData(LicenceSource.External);
            string strReadXMLExternal = string.Empty;

            if (licenceData != null)
            {
                string strReadXMLLocal = LicenceXMLControlViewModel.SerializeLicenceData(licenceData);
                strReadXMLExternal = 
                    !string.IsNullOrEmpty(strReadXMLExternal) ? string.Join(Environment.NewLine, strReadXMLExternal, strReadXMLLocal): strReadXMLLocal;
            }
            this.ReadXMLExternal = strReadXMLExternal;
        }

        private static string SerializeLicenceData(object licenceData)
		{
			string result;
			using (StringWriter stringWriter = new StringWriter())
			{
				// Uses the runtime type, so a subclass of LicenceData is serialized with its own
				// members. XmlSerializer requires that type to be public with a public
				// parameterless constructor.
				new XmlSerializer(licenceData.GetType()).Serialize(stringWriter, licenceData);
				result = stringWriter.ToString();
			}
			return result;
		}
	}
}
