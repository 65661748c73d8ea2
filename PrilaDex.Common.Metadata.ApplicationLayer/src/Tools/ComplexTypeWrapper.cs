/*
 * Wraps one complex node of an XML-backed metadata DTO and gives access to its child wrappers, its
 * data operations and its comparison. Child wrappers are created on first access, initialised with
 * this wrapper as parent, and cached under a key made from the runtime type name and the property
 * name. Fields are found by XPath by walking public wrapper-typed properties through reflection
 * and stepping into collections by element index. The CRUD, lock and calculation methods build
 * ExecuteOperationArgs, run them through ExecuteOperation by name, and write any changed values or
 * a new XML document back into the MetadataService. Equality compares the wrapper-typed properties
 * one by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.IO;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    public class ComplexTypeWrapper : MetadataDTOWrapper, IComplexTypeWrapper
    {
        protected Action InsertBreakpoint { get; set; }

        /// <summary>
        /// Cache of child wrappers keyed as "TypeName.propName". It is created on first use through
        /// ChildrenProps, so it is never seen as null.
        /// </summary>
        private Dictionary<string, IMetadataDTOWrapper> _ChildrenProps;

        protected Dictionary<string, IMetadataDTOWrapper> ChildrenProps
        {
            get
            {
                if (this._ChildrenProps == null)
                {
                    this._ChildrenProps = new Dictionary<string, IMetadataDTOWrapper>();
                }  
                return this._ChildrenProps;
            }
        }

        /// <summary>
        /// The key uses the runtime type name, so each subclass has its own entries. For a Person
        /// subclass and propName "Name", the key is "Person.Name". The factory's result must
        /// implement IMetadataDTOWrapper; otherwise the as-cast gives null and the Create call
        /// throws. A new child is created, initialised with this wrapper as its parent and the
        /// given property name, cached, and returned.
        /// </summary>
        protected T GetProp<T>(string propName, Func<T> createFunc) where T: class
        {
            var fullName = GetType().Name + "." + propName;

            T result = LookupProp<T>(fullName);

            if (result != null)
            {
                return result;
            }

            var toCreate = createFunc() as IMetadataDTOWrapper;

            toCreate.Create(this.MetadataService, this, propName);

            this.ChildrenProps[fullName] = toCreate;

            return toCreate as T;
        }

        /// <summary>
        /// The element name and element type are set only when the child is newly created. A cached
        /// collection is returned as it is, without reassigning them.
        /// </summary>
        protected T GetProp<T>(string propName, string collName, Type collType, Func<T> createFunc) where T: CollectionTypeWrapper
        {
            var fullName = GetType().Name + "." + propName;

            T result = LookupProp<T>(fullName);

            if (result != null)
            {
                return result;
            }

            // Calls the general overload, which repeats the lookup, creates and caches the
            // collection.
            result = GetProp<T>(propName, createFunc);
            
            result.collectionElementName = collName;
            result.collectionElementType = collType;

            return result;
        }

        /// <summary>
        /// An entry under the key that is not a T is removed, so the caller builds a fresh one. A
        /// missing or removed entry gives default(T), which is null for the class-constrained
        /// callers.
        /// </summary>
        private T LookupProp<T>(string name)
        {
            if (this.ChildrenProps.ContainsKey(name))
            {
                object child = this.ChildrenProps[name];
                
                if (child is T)
                {
                    return (T)child;
                }
                else
                {
                    this.ChildrenProps.Remove(name);
                }
            }

            return default(T);
        }
        
        internal override string ComplexDataName
        {
            get
            {
                // Removes every occurrence of XPathExtensions.Root from the element name. This
                // name also selects the data metadata in Normalize.
                return ElementName.Replace(XPathExtensions.Root, "");
            }
        }

        /// <summary>
        /// These defaults feed AddDefaultDtoParameters. Null lock values are skipped there.
        /// String.Empty is not null, so NotificationDataName is always sent unless a subclass or
        /// the caller supplies it.
        /// </summary>
        public virtual string NotificationDataName { get { return String.Empty; } }
        public virtual int? LockOwner { get { return null; } }
        public virtual int? LockType { get { return null; } }

        #region IComplexTypeWrapper

        public bool IsField(IMetadataDTOWrapper ob, string path, bool withoutIndexes = false)
        {
            return MetadataWrapper.IsField(this, ob, path, withoutIndexes);
        }

        /// <summary>
        /// Lock and UnLock send nothing unless this holds: the wrapper has a non-empty XPath and
        /// the service currently holds XML data.
        /// </summary>
        public bool IsValid()
        {
            return !String.IsNullOrEmpty(this.XPath) && this.MetadataService.GetXmlData() != null;
        }

        #endregion IComplexTypeWrapper
        
        /// <summary>
        /// A field is returned only if its own XPath equals the requested string exactly. A walk
        /// that reaches a different element, for example through index clamping, therefore yields
        /// null.
        /// </summary>
        public IMetadataDTOWrapper GetFieldByPath(string xPath)
        {
            var xPathElements = xPath.GetPathElements();
            if (xPathElements != null && xPathElements.Length > 0)
            {
                var field = this.GetFieldByPath(xPathElements);
                if (field != null && String.Equals(xPath, field.XPath))
                {
                    return field;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Element 0 stands for this wrapper, so the walk starts at element 1. For the elements [A,
        /// Items, e2, Price], i=1 resolves Items. Because Items is a collection, i moves to 2 and
        /// the one-based index taken from e2 becomes zero-based. The next pass, i=3, resolves Price
        /// on that collection item and returns it.
        /// </summary>
        private IMetadataDTOWrapper GetFieldByPath(string[] xPathElements)
        {
            if (xPathElements.Length == 1) return this;

            IComplexTypeWrapper parent = this;

            for (int i = 1; i < xPathElements.Length; i++)
            {
                // Reading the property runs its getter, which may create and cache the child
                // through GetProp.
                var item = parent.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == xPathElements[i] && typeof(IMetadataDTOWrapper).IsAssignableFrom(x.PropertyType))?.GetValue(parent) as IMetadataDTOWrapper;
                if (item == null) return null;
                if (i == xPathElements.Length - 1) return item;
                if (item is ICollectionTypeWrapper collection)
                {
                    // Indexes below 1 are clamped to the first element. An index past Count ends
                    // the walk with null.
                    var index = xPathElements[++i].GetElementIndex() - 1;
                    if (index < 0) index = 0;
                    if (index >= collection.Count) return null;
                    parent = collection.Get<IComplexTypeWrapper>(index);
                    if (i == xPathElements.Length - 1) return parent;
                }
                else if (item is IComplexTypeWrapper complexTypeWrapper)
                {
                    parent = complexTypeWrapper;
                }
                else
                {
                    // A simple field can only be the last segment. A deeper path through it gives
                    // null.
                    return null;
                }
                // The loop increment moves to the following property; a collection's index
                // segment was already consumed above.
            }
            return null;
        }

        /// <summary>
        /// Only metadata entries with validation are processed. A field qualifies only if it
        /// resolves and its runtime type is a construction of SimpleTypeWrapper&lt;&gt; itself.
        /// Unresolved fields and other wrapper types are skipped silently.
        /// </summary>
        public void Normalize()
        {
            var dms = ServiceFactory.Resolve<IDataMetadataObjectCreator>().GetDataMetadata(this.ComplexDataName).GetAsFlatList<SimpleDataMetadata>().Where(dm => dm.HasValidation);

            foreach (var dm in dms)
            {
                var field = this.GetFieldByPath(dm.XPath);

                if (field?.GetType().IsGenericType == true && field.GetType().GetGenericTypeDefinition() == typeof(SimpleTypeWrapper<>))
                {
                    var valueProp = field.GetType().GetProperty("Value");
                    var oldValue = valueProp.GetValue(field);
                    var newValue = dm.Validation.Normalize(oldValue);

                    // The value is written back only when normalisation changed it. Equal values
                    // leave the field untouched.
                    if (!Object.Equals(newValue, oldValue))
                    {
                        valueProp.SetValue(field, newValue);
                    }
                }
            }

        }

        public virtual void Set<TSrc>(TSrc row, string[] props) where TSrc : LightDataRow
        {
            MetadataWrapper.SetItem(this, row, props);
        }

        #region CRUD

        /// <summary>
        /// The first value stored under a name wins, and null values are never added.
        /// Caller-supplied parameters, which are added first, therefore take precedence over the
        /// defaults.
        /// </summary>
        private void AddOperationParam(ref ExecuteOperationArgs operationArgs, string name, object value)
        {
            object oldValue;
            if (value != null && !operationArgs.TryGetParam(name, out oldValue)) operationArgs.AddParam(name, value);
        }

        private void AddDefaultDtoParameters(ref ExecuteOperationArgs operationArgs)
        {
            // DataName is the first element of this wrapper's XPath.
            this.AddOperationParam(ref operationArgs, "DataName", this.XPath.GetFirstElement());
            this.AddOperationParam(ref operationArgs, "LockOwner", this.LockOwner);
            this.AddOperationParam(ref operationArgs, "LockType", this.LockType);
            this.AddOperationParam(ref operationArgs, "NotificationDataName", this.NotificationDataName);
        }

        /// <summary>
        /// The data path is this XPath joined with the root. Caller parameters go in first through
        /// AddParam. Id is added only when it is non-null and the caller did not already supply
        /// one.
        /// </summary>
        private ExecuteOperationArgs CreateExecuteOperationArgs(string operationName, int? id, object data, Dictionary<string, object> operationParams)
        {
            var operationArgs = new ExecuteOperationArgs(new object[] { this.XPath }.JoinWithRoot(), operationName, data, null);

            if (operationParams != null)
            {
                foreach (var op in operationParams)
                {
                    operationArgs.AddParam(op.Key, op.Value);
                }
            }

            this.AddOperationParam(ref operationArgs, "Id", id);
            this.AddDefaultDtoParameters(ref operationArgs);
            return operationArgs;
        }

        /// <summary>
        /// On a non-error result, ChangedData takes priority: each value is written under its key,
        /// and change registration is on unless RegisterChanges is false. Otherwise, an XDocument,
        /// or a string starting with '&lt;', replaces the whole XML data. A null or error result
        /// changes nothing and returns false.
        /// </summary>
        private bool ApplyOperationResult(OperationResult res)
        {
            if (res != null && !res.IsError)
            {
                if (res.ChangedData?.Count > 0)
                {
                    foreach (var changedData in res.ChangedData)
                    {
                        this.MetadataService.SetValue(changedData.Value, changedData.Key, this.RegisterChanges ?? true);
                    }
                }
                else if (res.ResultData is System.Xml.Linq.XDocument || (res?.ResultData as string)?.StartsWith("<") == true)
                {
                    this.MetadataService.SetXmlData(res.ResultData);
                }
                return true;
            }
            return false;
        }

        private OperationResult GetFullDataResult(OperationResult res)
        {
            if (res?.IsError == false)
            {
                // This flag is set only on successful results. New, Read and Update return it,
                // while DoValidate and the lock methods do not.
                res["ForceUpdateAllFields"] = true;
            }
            return res;
        }

        /// <summary>
        /// The data is this wrapper's XmlData. Id defaults to 0 and IsEdited defaults to false when
        /// baseArgs lacks them. Because the extra parameters go through AddOperationParam, they
        /// cannot replace Id or IsEdited.
        /// </summary>
        public ExecuteOperationArgs CreateExecuteOperationArgs(string dataXPath, string operationName, ExecuteOperationArgs baseArgs, Dictionary<string, object> operationParams = null)
        {
            var operationArgs = new ExecuteOperationArgs(dataXPath, operationName, this.XmlData, null)
                .AddParam("Id", baseArgs.GetParam<int>("Id", 0))
                .AddParam("IsEdited", baseArgs.GetParam<bool>("IsEdited", false));

            if (operationParams != null)
            {
                foreach (var op in operationParams)
                {
                    this.AddOperationParam(ref operationArgs, op.Key, op.Value);
                }
            }
            return operationArgs;
        }

        public OperationResult ExecuteOperationAndApplyData(string dataXPath, string operationName, ExecuteOperationArgs baseArgs, Dictionary<string, object> operationParams = null)
        {
            var operationArgs = this.CreateExecuteOperationArgs(dataXPath, operationName, baseArgs, operationParams);
            return this.ExecuteOperationAndApplyData(operationArgs);
        }

        /// <summary>
        /// The defaults here only fill names that are still missing. The raw result is returned
        /// even when it is an error or has already been applied.
        /// </summary>
        public OperationResult ExecuteOperationAndApplyData(ExecuteOperationArgs operationArgs)
        {
            this.AddDefaultDtoParameters(ref operationArgs);
            var res = this.ExecuteOperation(operationArgs.OperationName, operationArgs);
            this.ApplyOperationResult(res);
            return res;
        }

        public virtual OperationResult New(Dictionary<string, object> operationParams = null)
        {
            // New sends neither an id nor data. Only the server decides the initial content, which
            // then replaces the local data through ApplyOperationResult.
            var operationArgs = this.CreateExecuteOperationArgs("New", (int?)null, null, operationParams);
            var res = this.ExecuteOperationAndApplyData(operationArgs);
            return this.GetFullDataResult(res);
        }

        public virtual OperationResult Read(int id, Dictionary<string, object> operationParams = null)
        {
            var operationArgs = this.CreateExecuteOperationArgs("Read", id, null, operationParams)
                .AddParam("IsEdited", false);
            var res = this.ExecuteOperationAndApplyData(operationArgs);
            return this.GetFullDataResult(res);
        }

        /// <summary>
        /// When validate is false, the operation is "UpdateWithoutValidation". If no Id can be read
        /// as an int at XPath/Id, id is null, so no Id parameter is sent unless the caller passes
        /// one.
        /// </summary>
        public virtual OperationResult Update(Dictionary<string, object> operationParams = null, bool validate = true)
        {
            var operationName = validate ? "Update" : "UpdateWithoutValidation";
            var id = DataToValuesService.GetValueByXPath(this.XmlData, new object[] { this.XPath, "Id" }.JoinWithRoot(), typeof(int)) as int?;
            var operationArgs = this.CreateExecuteOperationArgs(operationName, id, this.MetadataService.GetXmlData(), operationParams).AddParam("IsEdited", true);
            var res = this.ExecuteOperationAndApplyData(operationArgs);
            return this.GetFullDataResult(res);
        }

        /// <summary>
        /// Same arguments as Update, under the "Validation" operation name. The result is not
        /// flagged for a full field update.
        /// </summary>
        public virtual OperationResult DoValidate(Dictionary<string, object> operationParams = null)
        {
            var id = DataToValuesService.GetValueByXPath(this.XmlData, new object[] { this.XPath, "Id" }.JoinWithRoot(), typeof(int)) as int?;
            var operationArgs = this.CreateExecuteOperationArgs("Validation", id, this.MetadataService.GetXmlData(), operationParams).AddParam("IsEdited", true);
            return this.ExecuteOperationAndApplyData(operationArgs);
        }

        /// <summary>
        /// Returns null when the wrapper is not valid, when the operation returns null, or when
        /// ResultData is not a bool.
        /// </summary>
        public bool? Lock()
        {
            if (this.IsValid())
            {
                var id = DataToValuesService.GetValueByXPath(this.XmlData, new object[] { this.XPath, "Id" }.JoinWithRoot(), typeof(int)) as int?;
                var operationArgs = this.CreateExecuteOperationArgs("Lock", id, null, null);
                var res = this.ExecuteOperationAndApplyData(operationArgs);
                // A null result from ExecuteOperation yields null.
                var result = res?.ResultData;
                if (result is bool b)
                {
                    return b;
                }
            }
            return null;
        }

        public void UnLock()
        {
            if (this.IsValid())
            {
                var id = DataToValuesService.GetValueByXPath(this.XmlData, new object[] { this.XPath, "Id" }.JoinWithRoot(), typeof(int)) as int?;
                var operationArgs = this.CreateExecuteOperationArgs("Unlock", id, null, null);
                this.ExecuteOperationAndApplyData(operationArgs);
            }
        }

        #endregion CRUD

        #region Field calculation

        /// <summary>
        /// The root and its Id are read dynamically, so a missing Id member fails at run time. An
        /// Index is sent only when the target field sits inside a collection item.
        /// </summary>
        public T CalculateExpression<T>(ISimpleTypeWrapper<T> targetField, object[] referencedValues)
        {
            dynamic root = this.Root;
            dynamic id = root.Id.Value;
            int? index = null;

            if (targetField.Parent?.Parent is ICollectionTypeWrapper collection)
            {
                index = targetField.XPath.GetElementIndex(targetField.Parent.ElementName);
                // Converts the one-based element index of the parent to zero-based: an index of 3
                // becomes 2. A negative index becomes 0.
                index = index < 0 ? 0 : index - 1;
            }

            var calculationParams = new CalculationOperationParams()
            {
                Name = targetField.ElementName,
                XPath = targetField.XPath,
                Index = index,
                ReferencedValues = referencedValues
            };

            // The parameter name "CalculatationParams" is the key this operation's arguments
            // carry.
            dynamic arg = this.CreateExecuteOperationArgs("CalculateExpression", id, this.MetadataService.GetXmlData(), new Dictionary<string, object> { { "CalculatationParams", calculationParams } });

            dynamic res = this.ExecuteOperation("CalculateExpression", arg);

            if (res == null)
            {
                return default(T);
            }

            // The value is looked up by the target's XPath in ResultValues and cast to T. Nothing
            // is written back to the data, and a null result gives default(T).
            return (T)res.ResultValues[calculationParams.XPath];
        }

        #endregion Field calculation

        #region IEquatable

        public override bool AreEqual(IMetadataDTOWrapper other, string[] fieldNames = null)
        {
            // A null fieldNames compares every wrapper-typed property. The same fieldNames are
            // passed down to each child comparison.
            var properties = this.GetProperties().Where(p => fieldNames == null || fieldNames.Contains(p.Name));
            return AreEqualProperties(properties, other, "AreEqual", fieldNames);
        }

        public override bool AreEqualWithoutFields(IMetadataDTOWrapper other, string[] fieldNames)
        {
            var properties = this.GetProperties().Where(p => fieldNames == null || !fieldNames.Contains(p.Name));
            return AreEqualProperties(properties, other, "AreEqualWithoutFields", fieldNames);
        }

        private IEnumerable<PropertyInfo> GetProperties()
        {
            // Uses the parameterless GetProperties, so only public properties whose type is an
            // IMetadataDTOWrapper are compared.
            return this.GetType().GetProperties().Where(p => typeof(IMetadataDTOWrapper).IsAssignableFrom(p.PropertyType));
        }

        /// <summary>
        /// The other value is read with this type's PropertyInfo objects, so other should have this
        /// runtime type or derive from it. An empty property set compares as equal. The loop stops
        /// at the first child that differs.
        /// </summary>
        private bool AreEqualProperties(IEnumerable<PropertyInfo> properties, IMetadataDTOWrapper other, string methodName, string[] fieldNames)
        {
            if (!(other is IComplexTypeWrapper otherComplex))
            {
                return false;
            }

            var areEqual = true;

            foreach (var p in properties)
            {
                var current = p.GetValue(this) as IMetadataDTOWrapper;
                var otherValue = p.GetValue(otherComplex) as IMetadataDTOWrapper;

                switch (methodName)
                {
                    case "AreEqual":
                        areEqual = current.AreEqual(otherValue, fieldNames);
                        break;
                    case "AreEqualWithoutFields":
                        areEqual = current.AreEqualWithoutFields(otherValue, fieldNames);
                        break;
                }
                
                if (!areEqual)
                {
                    break;
                }
            }

            return areEqual;
        }

        #endregion IEquatable
    }
}
