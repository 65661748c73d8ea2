using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// One call of a data operation: the data it works on (its XPath and the data itself), the
    /// operation's name and its named parameters.
    /// </summary>
    public class ExecuteOperationArgs
    {
        private Dictionary<string, object> operationParams;

        public ExecuteOperationArgs(string dataXPath, string operationName, object data, IDictionary<string, object> operationParams = null)
        {
            DataXPath = dataXPath;
            OperationName = operationName;
            Data = data;
            this.operationParams = operationParams != null
                ? new Dictionary<string, object>(operationParams)
                : new Dictionary<string, object>();
        }

        public string DataXPath { get; set; }

        public string OperationName { get; set; }

        public object Data { get; set; }

        /// <summary>
        /// Never null: a missing dictionary is replaced by an empty one.
        /// </summary>
        public Dictionary<string, object> OperationParams
        {
            get { return operationParams; }
            set { operationParams = value ?? new Dictionary<string, object>(); }
        }

        /// <summary>
        /// Sets (or replaces) a parameter and returns these args, so calls can be chained.
        /// </summary>
        public ExecuteOperationArgs AddParam(string name, object value)
        {
            operationParams[name] = value;
            return this;
        }

        public object GetParam(string name)
        {
            object value;
            return operationParams.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// The parameter as T; the default value when it is missing, null or of another type.
        /// </summary>
        public T GetParam<T>(string name, T defaultValue = default(T))
        {
            T value;
            return TryGetParam(name, out value) ? value : defaultValue;
        }

        /// <summary>
        /// The bool parameter's value; the default when it is missing or not a bool.
        /// </summary>
        public bool TestParam(string name, bool defaultValue)
        {
            return GetParam(name, defaultValue);
        }

        public bool TryGetParam<T>(string name, out T value)
        {
            object stored;
            if (operationParams.TryGetValue(name, out stored) && stored is T)
            {
                value = (T)stored;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// A copy with its own parameter dictionary; the data object is shared.
        /// </summary>
        public virtual ExecuteOperationArgs Clone()
        {
            return new ExecuteOperationArgs(DataXPath, OperationName, Data, operationParams);
        }

        public override string ToString()
        {
            return $"{OperationName} {DataXPath}";
        }
    }
}
