using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Parametry przekazywane między celem danych a dostawcą danych: słownik nazwa - wartość.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DataSupplierParameters : Dictionary<String, Object>
    {
        public DataSupplierParameters() { }

        /// <summary>
        /// Kopiuje podane pary; null daje pusty zbiór parametrów.
        /// </summary>
        public DataSupplierParameters(IEnumerable<KeyValuePair<String, Object>> parameters)
        {
            if (parameters != null)
                foreach (KeyValuePair<String, Object> kvp in parameters)
                    this[kvp.Key] = kvp.Value;
        }

        protected DataSupplierParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Dokłada podane parametry (wartość o tym samym kluczu jest zastępowana).
        /// </summary>
        public void Add(IEnumerable<KeyValuePair<String, Object>> parameters)
        {
            if (parameters != null)
                foreach (KeyValuePair<String, Object> kvp in parameters)
                    this[kvp.Key] = kvp.Value;
        }
    }

    /// <summary>
    /// Parametry żądania nowego obiektu danych
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class NewDataParameters : DataSupplierParameters
    {
        public NewDataParameters() { }

        public NewDataParameters(IEnumerable<KeyValuePair<String, Object>> newParams) : base(newParams) { }

        protected NewDataParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Parametry żądania zapisu danych
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class WriteDataParameters : DataSupplierParameters
    {
        public WriteDataParameters() { }

        public WriteDataParameters(IEnumerable<KeyValuePair<String, Object>> writeParams) : base(writeParams) { }

        protected WriteDataParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Parametry żądania weryfikacji danych
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ValidateDataParameters : DataSupplierParameters
    {
        public ValidateDataParameters() { }

        public ValidateDataParameters(IEnumerable<KeyValuePair<String, Object>> validateParams) : base(validateParams) { }

        protected ValidateDataParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Parametry żądania anulowania zmian
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CancelChangesParameters : DataSupplierParameters
    {
        public CancelChangesParameters() { }

        public CancelChangesParameters(IEnumerable<KeyValuePair<String, Object>> cancelParams) : base(cancelParams) { }

        protected CancelChangesParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Parametry powiadomienia o zmianie danych u dostawcy
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DataChangedParameters : DataSupplierParameters
    {
        private DataChangeType dataChangeType;
        private IList<IIdentifier> changedDataIds;
        private DataChangedEventArgs dataChangedEventArgs;

        /// <summary>
        /// Zmiana danych o podanych identyfikatorach
        /// </summary>
        public DataChangedParameters(DataChangeType dataChangeType, IList<IIdentifier> changedDataIds)
        {
            this.dataChangeType = dataChangeType;
            this.changedDataIds = changedDataIds;
        }

        /// <summary>
        /// Zmiana danych opisana argumentami zdarzenia (także zdalnego)
        /// </summary>
        public DataChangedParameters(DataChangedEventArgs dataChangedEventArgs)
            : this(dataChangedEventArgs.ChangeType, dataChangedEventArgs.IdsList)
        {
            this.dataChangedEventArgs = dataChangedEventArgs;
        }

        protected DataChangedParameters(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Rodzaj zmiany
        /// </summary>
        public DataChangeType DataChangeType
        {
            get { return this.dataChangeType; }
        }

        /// <summary>
        /// Identyfikatory zmienionych danych
        /// </summary>
        public IList<IIdentifier> ChangedDataIds
        {
            get { return this.changedDataIds; }
        }

        /// <summary>
        /// Identyfikator zmienionych danych (pierwszy z listy), CIdentifier.Empty gdy brak
        /// </summary>
        public IIdentifier ChangedDataId
        {
            get { return (this.changedDataIds != null && this.changedDataIds.Count > 0) ? this.changedDataIds[0] : CIdentifier.Empty; }
        }

        /// <summary>
        /// Argumenty zdarzenia zmiany danych, null gdy zmiana nie pochodzi ze zdarzenia
        /// </summary>
        public DataChangedEventArgs DataChangedEventArgs
        {
            get { return this.dataChangedEventArgs; }
        }
    }
}
