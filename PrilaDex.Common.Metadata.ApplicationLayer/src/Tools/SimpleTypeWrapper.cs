/*
 * Types a single leaf node of the data document as T on top of MetadataDTOWrapper. Stored values
 * come back from the service as strings and are converted to T with ToType. Typed values are
 * written back through the service. Equality compares only Value properties, and
 * SetValueWithValueChanged stores a value and then runs the ValueChanged operation through the
 * root wrapper.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.Metadata;
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    public class SimpleTypeWrapper<T> : MetadataDTOWrapper, ISimpleTypeWrapper<T>
    {
        /// <summary>
        /// Uses the typed GetValue and SetValue declared below, which hide the base object
        /// versions.
        /// </summary>
        public T Value { get => GetValue(); set => SetValue(value); }

        public static implicit operator T(SimpleTypeWrapper<T> field)
        {
            return field.Value;
        }

        internal override bool HasInternalProperties
        {
            get { return false; }
        }

        public override string ToString()
        {
            string values = Value?.ToString() ?? "null";
            return String.Format("type: {0}<{1}> => value: '{2}'", this.GetType().Name, typeof(T), values);
        }

        /// <summary>
        /// A null or empty stored string gives default(T), e.g. 0 for int, so an empty value and a
        /// real zero look the same; GetValue below follows the same rule.
        /// </summary>
        public new T GetOriginalValue()
        {
            var strValue = MetadataService.GetOriginalValue(XPath);

            if (String.IsNullOrEmpty(strValue))
            {
                return default(T);
            }
            return (T)strValue.ToType(typeof(T));
        }

        /// <summary>
        /// Same as the base version but reads the node converted to T instead of as an XElement.
        /// </summary>
        public override void SetModified()
        {
            MetadataService.SetValue(DataToValuesService.GetValueByXPath(XmlData, XPath, typeof(T)), XPath, true);
        }

        public new T GetValue()
        {
            var strValue = MetadataService.GetValue(XPath);

            if (String.IsNullOrEmpty(strValue))
            {
                return default(T);
            }
            return (T)strValue.ToType(typeof(T));
        }

        public void SetValue(T value)
        {
            MetadataService.SetValue(value, XPath, RegisterChanges ?? true);
        }

        public override bool AreEqual(IMetadataDTOWrapper other, string[] fieldNames = null)
        {
            return AreEqualValues(other);
        }

        public override bool AreEqualWithoutFields(IMetadataDTOWrapper other, string[] fieldNames)
        {
            return AreEqualValues(other);
        }

        /// <summary>
        /// Reads the other wrapper's Value by reflection, so it must expose a public Value
        /// property; with T as int, an int 5 and a long 5 compare unequal because the boxed types
        /// differ.
        /// </summary>
        private bool AreEqualValues(IMetadataDTOWrapper other)
        {
            var otherValue = other.GetType().GetProperty("Value").GetValue(other);
            if (Value == null)
            {
                return otherValue == null;
            }
            return Value.Equals(otherValue);
        }

        /// <summary>
        /// Wewnątrz funkcji zawarte jest także wykonanie zdarzenia on_change dla property definiującej MetadataWrapper
        /// </summary>
        public OperationResult SetValueWithValueChanged(T newValue, ExecuteOperationArgs operationArgs, Dictionary<string, object> operationParams = null)
        {
            // Captured before the assignment so the event can report both old and new values.
            var oldValue = Value;

            Value = newValue;

            var fieldName = ElementName;
            var parentXPath = Parent.XPath;

            // For a field inside a collection item, the event is reported against the collection,
            // using its element name and path instead of the field's own.
            if (Parent.Parent is ICollectionTypeWrapper parentCollection)
            {
                fieldName = parentCollection.ElementName;
                parentXPath = parentCollection.XPath;
            }

            var eventParams = new ExecuteEventOperationParams()
            {
                FieldName = fieldName,
                FieldPath = XPath,
                OldValue = oldValue,
                NewValue = Value
            };

            // Requires the root to implement ICRUDWrapper; a null root makes the method return
            // null.
            var crud = (ICRUDWrapper)Root;

            var execOperArgs = crud?.CreateExecuteOperationArgs(parentXPath, "ValueChanged", operationArgs, operationParams)
                .AddParam("EventParams", eventParams);

            if (Parent.Position != null)
            {
                // Parent position 2 becomes item 1, sent both as FocusedItem and as the only
                // SelectedItems entry.
                var position = Parent.Position.Value - 1; // przesunięcie indeksu dla focusedIndex z 1
                execOperArgs?.AddParam("FocusedItem", position);
                execOperArgs?.AddParam("SelectedItems", new List<int>() { position });
            }

            return crud?.ExecuteOperationAndApplyData(execOperArgs);
        }
    }
}
