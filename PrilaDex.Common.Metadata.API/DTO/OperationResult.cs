using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// What a data operation returned: its data (ResultData), the values it changed in the data
    /// (ChangedData, XPath to value), named result values, and messages. A message of severity Error
    /// makes the result an error.
    /// </summary>
    public class OperationResult
    {
        private Dictionary<string, object> resultValues;
        private readonly List<Tuple<string, string>> forwardedResults = new List<Tuple<string, string>>();
        private readonly HashSet<string> mergedOperations = new HashSet<string>();

        public OperationResult(ExecuteOperationArgs operationArgs)
        {
            OperationArgs = operationArgs;
            Messages = new DataFieldMessagesList();
        }

        public OperationResult(ExecuteOperationArgs operationArgs, object value)
            : this(operationArgs)
        {
            ResultData = value;
        }

        public OperationResult(ExecuteOperationArgs operationArgs, object value, IDictionary<string, object> resultValues)
            : this(operationArgs, value)
        {
            if (resultValues != null)
                this.resultValues = new Dictionary<string, object>(resultValues);
        }

        /// <summary>
        /// An error result with the given message.
        /// </summary>
        public OperationResult(ExecuteOperationArgs operationArgs, string errorMessage)
            : this(operationArgs, errorMessage, MessageSeverity.Error, null)
        {
        }

        public OperationResult(ExecuteOperationArgs operationArgs, string message, MessageSeverity severity, string xPath = null)
            : this(operationArgs)
        {
            Messages.Add(new DataFieldMessage(message, xPath, severity));
        }

        public ExecuteOperationArgs OperationArgs { get; set; }

        /// <summary>
        /// False for a result made by a customization rather than by the program itself.
        /// </summary>
        public bool IsCoreResult { get; set; } = true;

        public object ResultData { get; set; }

        /// <summary>
        /// Values changed by the operation, by data XPath; null when nothing was changed.
        /// </summary>
        public Dictionary<string, object> ChangedData { get; set; }

        public DataFieldMessagesList Messages { get; set; }

        /// <summary>
        /// Stops the services that would run after the one that returned this result.
        /// </summary>
        public bool BreakOperationsSequence { get; set; }

        /// <summary>
        /// Named values of the result, created on first use.
        /// </summary>
        public Dictionary<string, object> ResultValues
        {
            get { return resultValues ?? (resultValues = new Dictionary<string, object>()); }
            set { resultValues = value; }
        }

        public object this[string name]
        {
            get
            {
                object value;
                return resultValues != null && resultValues.TryGetValue(name, out value) ? value : null;
            }
            set { ResultValues[name] = value; }
        }

        public bool IsError
        {
            get { return Messages != null && Messages.Any(m => m.Severity == MessageSeverity.Error); }
        }

        public bool IsWarning
        {
            get { return Messages != null && Messages.Any(m => m.Severity == MessageSeverity.Warning); }
        }

        /// <summary>
        /// For a CanExecute call: true when the result data says the operation may run.
        /// </summary>
        public bool CanExecute
        {
            get
            {
                if (IsError)
                    return false;
                if (ResultData is bool b)
                    return b;
                if (ResultData is CanExecuteOperationResultData data)
                    return data.Result;
                return false;
            }
        }

        /// <summary>
        /// The named result value read as a flag (true/false or its text); the default when the result does
        /// not hold it.
        /// </summary>
        public bool Test(string name, bool defaultValue)
        {
            var value = this[name];
            if (value is bool flag)
                return flag;
            bool parsed;
            return value != null && bool.TryParse(value.ToString(), out parsed) ? parsed : defaultValue;
        }

        /// <summary>
        /// The named result value when it is of the type asked; the default otherwise.
        /// </summary>
        public T GetResultValue<T>(string name, T defaultValue)
        {
            return this[name] is T value ? value : defaultValue;
        }

        /// <summary>
        /// True when the result of an operation of that name was merged into this one (Merge).
        /// </summary>
        public bool MergedOperationResults(string operationName)
        {
            return operationName != null && mergedOperations.Contains(operationName);
        }

        public void SetResultValue(string name, object value)
        {
            ResultValues[name] = value;
        }

        /// <summary>
        /// Adds the items to the list held under the name (the list is made on first use).
        /// </summary>
        public void AppendRange<T>(string name, IEnumerable<T> items)
        {
            object value;
            List<T> list;
            if (ResultValues.TryGetValue(name, out value) && value is List<T> existing)
                list = existing;
            else
                ResultValues[name] = list = new List<T>();

            if (items != null)
                list.AddRange(items);
        }

        public void Append<T>(string name, T item)
        {
            AppendRange(name, new[] { item });
        }

        /// <summary>
        /// Marks a result value to be passed on to the next operations of the sequence as the given
        /// parameter (under its own name when paramName is null).
        /// </summary>
        public void ForwardResults(string resultName, string paramName)
        {
            forwardedResults.Add(Tuple.Create(resultName, paramName ?? resultName));
        }

        /// <summary>
        /// Puts the forwarded result values into the args of the next operation.
        /// </summary>
        public void ForwardResults(ExecuteOperationArgs operationArgs)
        {
            if (operationArgs == null || resultValues == null)
                return;

            foreach (var forward in forwardedResults)
            {
                object value;
                if (resultValues.TryGetValue(forward.Item1, out value))
                    operationArgs.AddParam(forward.Item2, value);
            }
        }

        /// <summary>
        /// True when the operation returned data (a document) or changed values of the data.
        /// </summary>
        public bool HasDataResult()
        {
            return ResultData is XDocument || ResultData is XElement || ChangedData?.Count > 0;
        }

        /// <summary>
        /// The data as this result leaves it: the returned document, or the given data with the
        /// changed values written into (a copy of) it.
        /// </summary>
        public object GetMergedXDoc(object data, IDataToValuesService dataToValuesService)
        {
            if (ResultData is XDocument xDocument)
                return xDocument;

            if (ChangedData == null || ChangedData.Count == 0 || data == null)
                return data;

            object merged = data is XDocument doc ? new XDocument(doc) : data;
            foreach (var changed in ChangedData)
                dataToValuesService.SetValueByXPath(merged, changed.Key, changed.Value);
            return merged;
        }

        /// <summary>
        /// Joins the result of a later operation of the same sequence into this one: its messages
        /// and values are added, its data and changes win over this result's.
        /// </summary>
        public OperationResult Merge(OperationResult other, IDataToValuesService dataToValuesService)
        {
            if (other == null)
                return this;

            if (other.ResultData is XDocument)
            {
                ResultData = other.ResultData;
                ChangedData = other.ChangedData;
            }
            else
            {
                if (ResultData is XDocument && other.ChangedData?.Count > 0)
                {
                    ResultData = other.GetMergedXDoc(ResultData, dataToValuesService);
                }
                else if (other.ChangedData != null)
                {
                    if (ChangedData == null)
                        ChangedData = new Dictionary<string, object>();
                    foreach (var changed in other.ChangedData)
                        ChangedData[changed.Key] = changed.Value;
                }

                if (!(ResultData is XDocument) && other.ResultData != null)
                    ResultData = other.ResultData;
            }

            if (other.Messages != null)
                Messages.AddRange(other.Messages);

            if (other.resultValues != null)
            {
                foreach (var value in other.resultValues)
                    ResultValues[value.Key] = value.Value;
            }

            forwardedResults.AddRange(other.forwardedResults);
            if (other.OperationArgs?.OperationName != null)
                mergedOperations.Add(other.OperationArgs.OperationName);
            mergedOperations.UnionWith(other.mergedOperations);
            BreakOperationsSequence |= other.BreakOperationsSequence;
            return this;
        }
    }

    /// <summary>
    /// A result whose data is of a known type.
    /// </summary>
    public class OperationResult<T> : OperationResult
    {
        public OperationResult(ExecuteOperationArgs operationArgs, T value)
            : base(operationArgs, value)
        {
        }

        public OperationResult(ExecuteOperationArgs operationArgs, T value, IDictionary<string, object> resultValues)
            : base(operationArgs, value, resultValues)
        {
        }

        public T Value
        {
            get { return ResultData is T value ? value : default(T); }
        }
    }

    /// <summary>
    /// The data of a CanExecute result that tells why an operation may not run.
    /// </summary>
    public class CanExecuteOperationResultData
    {
        public CanExecuteOperationResultData(bool result, string reason)
        {
            Result = result;
            Reason = reason;
        }

        public bool Result { get; set; }

        public string Reason { get; set; }
    }

    /// <summary>
    /// Shorthands for operation results.
    /// </summary>
    public static class Result
    {
        public static OperationResult<T> Ok<T>(ExecuteOperationArgs operationArgs, T value)
        {
            return new OperationResult<T>(operationArgs, value);
        }

        public static OperationResult CanExecute(ExecuteOperationArgs operationArgs)
        {
            return new OperationResult(operationArgs, true);
        }

        /// <summary>
        /// The result of an operation that cannot run (or did nothing): false.
        /// </summary>
        public static OperationResult False(ExecuteOperationArgs operationArgs)
        {
            return new OperationResult(operationArgs, false);
        }

        public static bool HasDataResult(this OperationResult result)
        {
            return result != null && result.HasDataResult();
        }
    }
}
