/*
 * Stores validation results per property name as lists of error and warning entries, and records
 * whether anything was added or removed since the last ResetChanged. AddOrUpdateError adds entries
 * and skips exact duplicates, while ClearPropertyErrors drops one property or all of them. The
 * query methods return new lists built from the stored ones.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Wpf.Validation.ErrorInformation
{
    public struct ValidationErrorInfo
    {
        public ErrorSeverity Severity { get; set; }
        public string PropertyName { get; set; }
        public string Message { get; set; }
        public bool NonSevere => Severity != ErrorSeverity.Error;
        public override string ToString() => Message;
    }

    internal class ErrorCache
    {
        /// <summary>
        /// A property key exists only while it holds at least one entry, since keys are created
        /// when an entry is added and removed together with all their entries.
        /// </summary>
        private ConcurrentDictionary<string, List<ValidationErrorInfo>> errors = new ConcurrentDictionary<string, List<ValidationErrorInfo>>();
        public bool HasChanged { get; private set; } = false;
    
        /// <summary>
        /// Counts properties with any entry, so a property holding only warnings still makes this
        /// true.
        /// </summary>
        public bool HasErrors => errors.Count > 0;
    
        public void ResetChanged() => HasChanged = false;
    
        public ErrorSeverity GetPropertyErrorsSeverity(string propertyName)
        {
            ErrorSeverity result = ErrorSeverity.Success;
    
            if (errors.ContainsKey(propertyName))
            {
                // Gives the highest ErrorSeverity value among the property's entries, or Success
                // when it has none.
                result = errors[propertyName].Max(error => error.Severity);
            }
    
            return result;
        }
    
        public List<ValidationErrorInfo> GetAllErrors()
        {
            List<ValidationErrorInfo> result = new List<ValidationErrorInfo>();
    
            foreach (var error in errors)
            {
                result.AddRange(GetPropertyErrors(error.Key));
            }
    
            return result;
        }
    
        public List<ValidationErrorInfo> GetPropertyErrors(string propertyName)
        {
            List<ValidationErrorInfo> listOfErrors = null;
    
            if (propertyName != null)
            {
                errors.TryGetValue(propertyName, out listOfErrors);
            }
    
            if (listOfErrors == null)
            {
                listOfErrors = new List<ValidationErrorInfo>();
            }
    
            // Returns a copy, so callers can change it without touching the cache; a null or
            // unknown name yields an empty list.
            List<ValidationErrorInfo> result = new List<ValidationErrorInfo>(listOfErrors);
            return result;
        }
    
    
        public List<string> GetAllValidationMessages(ErrorSeverity severity)
        {
            // Distinct compares whole entries, so one message stored under two properties, e.g. on
            // Name and on City, appears twice.
            return errors.Values.SelectMany(list => list.Where(item => item.Severity == severity)).Distinct().Select(item => item.Message).ToList();
        }
    
        public List<string> GetAllInvalidPropertyNames()
        {
            return this.errors.Keys.ToList();
        }
    
        public void ClearPropertyErrors(string propertyName = null)
        {
            // The key count before and after the removal decides HasChanged; clearing a name with
            // no entries leaves the flag as it was.
            int changeNumber = errors.Count;
    
            if (string.IsNullOrEmpty(propertyName))
            {
                errors.Clear();
            }
            else
            {
                errors.TryRemove(propertyName, out _);
            }
    
            if (errors.Count != changeNumber)
            {
                HasChanged = true;
            }
        }
    
        public void AddOrUpdateErrors(IEnumerable<ValidationErrorInfo> errorsToAdd)
        {
            if (errorsToAdd == null)
            {
                return;
            }
    
            foreach (ValidationErrorInfo errorInfo in errorsToAdd)
            {
                AddOrUpdateError(errorInfo);
            }
        }

        public void AddOrUpdateError(ValidationErrorInfo errorInfo)
        {
            string property = errorInfo.PropertyName;

            // ConcurrentDictionary rejects a null key, so PropertyName must be set.
            if (!errors.TryGetValue(property, out var propErrors))
            {
                propErrors = new List<ValidationErrorInfo>();
            }

            // Struct equality compares severity, name and message, so an identical entry is
            // skipped without setting HasChanged, while the same message at another severity is
            // kept as a second entry.
            if (!propErrors.Contains(errorInfo))
            {
                propErrors.Add(errorInfo);
                errors[property] = propErrors;
                HasChanged = true;
            }
        }
    }
}
