/*
 * Holds a role filter as optional fields that are passed on as a GraphQL input object. Each
 * property setter stores its value in a private InputPropertyInfo together with the field name to
 * emit, and the getter casts that value back. GetPropertyValues later yields just the fields that
 * were assigned, in declaration order. And and Or take collections of RoleFilterInput, so role
 * filters can be nested.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The class-level Description annotates the type only. The field names that are sent come
    /// solely from the strings written in the setters.
    /// </summary>
    [Description("Rola")]
    public class RoleFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// One field per property. Only the matching setter writes each one, so a non-null Name
        /// means "assigned", and Value always has the type its getter casts to.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _name;
        private InputPropertyInfo _systemType;
        private InputPropertyInfo _businessName;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// Nested role filters of the same type. The JsonConverter attribute routes Newtonsoft.Json
        /// serialization of this property through QueryBuilderParameterConverter for the collection
        /// type.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<RoleFilterInput>>))]
        public QueryBuilderParameter<ICollection<RoleFilterInput>> And
        {
            get
            {
                return (QueryBuilderParameter<ICollection<RoleFilterInput>>)_and.Value;
            }
            set
            {
                // The setter builds a new InputPropertyInfo on each assignment, so the name "and"
                // is present even when value is null. For example, And = null is yielded as
                // ("and", null), while a filter whose And was never assigned yields no "and"
                // entry.
                _and = new InputPropertyInfo
                    {
                        Name = "and",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Mirrors And, stored in _or under the name "or".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<RoleFilterInput>>))]
        public QueryBuilderParameter<ICollection<RoleFilterInput>> Or
        {
            get
            {
                return (QueryBuilderParameter<ICollection<RoleFilterInput>>)_or.Value;
            }
            set
            {
                _or = new InputPropertyInfo
                    {
                        Name = "or",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// The property called Name and the Name member of its InputPropertyInfo are unrelated. The
        /// first is this filter property; the second is the wire name "Name" stored by the setter
        /// below.
        /// </summary>
        [Description("Nazwa roli")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value;
            }
            set
            {
                _name = new InputPropertyInfo
                    {
                        Name = "Name",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// SystemType, BusinessName and Name all use StringOperationFilterInput. Each is stored
        /// under a wire name that matches its property name.
        /// </summary>
        [Description("Nazwa systemu, którego dotyczy rola")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> SystemType
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_systemType.Value;
            }
            set
            {
                _systemType = new InputPropertyInfo
                    {
                        Name = "SystemType",
                        Value = value
                    };
            }
        }

        [Description("Nazwa roli przezentowana w aplikacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> BusinessName
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_businessName.Value;
            }
            set
            {
                _businessName = new InputPropertyInfo
                    {
                        Name = "BusinessName",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Id and the four audit properties follow the same pattern. Their Description attributes
        /// affect neither the wire name nor the yielded value.
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get
            {
                return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
            }
            set
            {
                _id = new InputPropertyInfo
                    {
                        Name = "Id",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// The date comparison is carried inside DateTimeOperationFilterInput. This class just
        /// stores it under "CreatedAt", and ModifiedAt likewise under "ModifiedAt".
        /// </summary>
        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get
            {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
            }
            set
            {
                _createdAt = new InputPropertyInfo
                    {
                        Name = "CreatedAt",
                        Value = value
                    };
            }
        }

        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
            }
            set
            {
                _createdBy = new InputPropertyInfo
                    {
                        Name = "CreatedBy",
                        Value = value
                    };
            }
        }

        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get
            {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
            }
            set
            {
                _modifiedAt = new InputPropertyInfo
                    {
                        Name = "ModifiedAt",
                        Value = value
                    };
            }
        }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
            }
            set
            {
                _modifiedBy = new InputPropertyInfo
                    {
                        Name = "ModifiedBy",
                        Value = value
                    };
            }
        }

    
        /// <summary>
        /// This is an explicit interface implementation, so callers reach it through
        /// IGraphQlInputObject. As an iterator, it reads the fields only when enumerated, so each
        /// enumeration reflects the setters called before it. Output order follows the checks
        /// below, not the order in which the setters ran.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if(_and.Name != null)
            {
                yield return _and;
            }
            if(_or.Name != null)
            {
                yield return _or;
            }
            // _name.Name is the wire name stored for the Name property, not a role name. It is
            // non-null only after Name has been assigned.
            if(_name.Name != null)
            {
                yield return _name;
            }
            if(_systemType.Name != null)
            {
                yield return _systemType;
            }
            if(_businessName.Name != null)
            {
                yield return _businessName;
            }
            if(_id.Name != null)
            {
                yield return _id;
            }
            if(_createdAt.Name != null)
            {
                yield return _createdAt;
            }
            if(_createdBy.Name != null)
            {
                yield return _createdBy;
            }
            if(_modifiedAt.Name != null)
            {
                yield return _modifiedAt;
            }
            // This is the last of ten checks. Any new property needs its own check here, or its
            // value would be stored but never yielded.
            if(_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }
        }
    }
}
