/*
 * Turns a tree of field selections into GraphQL operation text. Each builder keeps an ordered list
 * of FieldCriteria keyed by response key, and an object field holds a nested builder, so Build
 * recurses through AppendSelectionSet and FieldCriteria.Append down the tree. Argument, default
 * and directive values all pass through AppendValue, which picks a GraphQL literal by runtime type
 * and falls back to the value's Json.NET form through AppendToken. Declared variables and added
 * files are kept beside the selection and are handed to the transport by GetVariables and Uploads.
 * IncludeAllFields fills a whole tree from the AllFields metadata, creating child builders by
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Base of the generated query builders. Keeps the selected fields (in the order they were
    /// added), the declared operation variables and the files to upload, and writes them out as
    /// GraphQL text, e.g. <c>query Name($p: Type!) { field(arg: $p) { a b } }</c>.
    /// A builder made without an operation type is a nested selection and builds to <c>{ a b }</c>.
    /// </summary>
    public abstract class GraphQlQueryBuilder : IGraphQlQueryBuilder
    {
        /// <summary>
        /// Only a non-null value makes Build write the header with the operation name and the
        /// variable declarations.
        /// </summary>
        private readonly string _operationType;
        private readonly string _operationName;
        /// <summary>
        /// Output order is the order of addition; a field selected again keeps its earlier slot
        /// (see AddFieldCriteria).
        /// </summary>
        private readonly List<FieldCriteria> _fieldCriteria = new List<FieldCriteria>();
        /// <summary>
        /// Written in this order inside the header's parentheses; AddParameter skips a parameter
        /// that is already declared.
        /// </summary>
        private readonly List<ParameterDeclaration> _queryParameters = new List<ParameterDeclaration>();
        /// <summary>
        /// Build does not write these; the transport reads them through Uploads.
        /// </summary>
        private readonly List<GraphQlFileUpload> _uploads = new List<GraphQlFileUpload>();

        protected GraphQlQueryBuilder(string operationType, string operationName)
        {
            _operationType = operationType;
            _operationName = operationName;
        }

        protected abstract string TypeName { get; }

        /// <summary>
        /// Drives IncludeFields: a field's RequiresParameters and QueryBuilderType decide whether
        /// it is skipped, selected as a scalar, or given a nested builder.
        /// </summary>
        public abstract IReadOnlyList<GraphQlFieldMetadata> AllFields { get; }

        /// <summary>
        /// Files added with <see cref="AddUpload"/>, for the transport to send with the request.
        /// </summary>
        public IReadOnlyList<GraphQlFileUpload> Uploads => _uploads;

        /// <summary>
        /// Removes every selected field.
        /// </summary>
        public void Clear()
        {
            // Only the selection is cleared; declared variables and uploads stay.
            _fieldCriteria.Clear();
        }

        /// <summary>
        /// Selects every field that needs no arguments; object fields get a nested builder with all
        /// of their own fields. A type already on the path is not entered again (no endless
        /// recursion), and an object field left with nothing to select is left out.
        /// </summary>
        public void IncludeAllFields()
        {
            // The path starts empty; IncludeFields pushes each builder type on entry and pops it
            // on exit, so the list holds exactly the chain of types being entered.
            IncludeFields(new List<Type>());
        }

        /// <summary>
        /// The values of the declared operation variables, by name, for the transport to send as
        /// the request's "variables" object.
        /// </summary>
        public IDictionary<string, object> GetVariables()
        {
            // A new dictionary on each call, so a caller can add entries to it without touching
            // the builder.
            var variables = new Dictionary<string, object>();
            // Two declarations with the same name do not throw; the later one's value wins through
            // the indexer.
            foreach (var declaration in _queryParameters)
                variables[declaration.Parameter.Name] = declaration.Parameter.ObjectValue;
            return variables;
        }

        public void AddUpload(Stream stream, string fieldName, string fileName)
        {
            // No check for a repeated field name; several files under one name share one request
            // part name.
            _uploads.Add(new GraphQlFileUpload(stream, fieldName, fileName));
        }

        /// <summary>
        /// Example with operation "query", name "Q", no variables and fields a and b: "query" + "
        /// Q" + " " + "{ a b }" gives "query Q { a b }".
        /// </summary>
        public string Build(Formatting formatting = Formatting.None, byte indentationSize = 2)
        {
            var builder = new StringBuilder();
            if (_operationType != null)
            {
                builder.Append(_operationType);
                // A null or empty name leaves the operation anonymous, e.g. "query { a }".
                if (!string.IsNullOrEmpty(_operationName))
                {
                    builder.Append(' ');
                    builder.Append(_operationName);
                }

                // The parentheses are written only when at least one variable is declared, since
                // GraphQL has no empty "()" there.
                if (_queryParameters.Count > 0)
                {
                    builder.Append('(');
                    for (var i = 0; i < _queryParameters.Count; i++)
                    {
                        if (i > 0)
                            builder.Append(", ");
                        AppendParameterDeclaration(builder, _queryParameters[i], formatting, indentationSize);
                    }

                    builder.Append(')');
                }

                // Separates the header from the opening brace of the selection set.
                builder.Append(' ');
            }

            // The root selection starts at level 0; its fields are written one level deeper.
            AppendSelectionSet(builder, formatting, 0, indentationSize);
            return builder.ToString();
        }

        public override string ToString()
        {
            // Uses the defaults: a single line with no line breaks.
            return Build();
        }

        protected void IncludeScalarField(string fieldName, string alias, IList<QueryBuilderArgumentInfo> args, GraphQlDirective[] directives)
        {
            // A scalar field has no nested builder, so its IsEmpty is false and it is always
            // written.
            AddFieldCriteria(new FieldCriteria(fieldName, alias, args, directives, null));
        }

        protected void IncludeObjectField(string fieldName, string alias, GraphQlQueryBuilder queryBuilder, IList<QueryBuilderArgumentInfo> args, GraphQlDirective[] directives)
        {
            AddFieldCriteria(new FieldCriteria(fieldName, alias, args, directives, queryBuilder));
        }

        protected void ExcludeField(string fieldName)
        {
            // Matches by field name, not response key, so every aliased selection of that field is
            // removed as well.
            _fieldCriteria.RemoveAll(c => c.FieldName == fieldName);
        }

        protected void AddParameter<T>(GraphQlQueryParameter<T> parameter)
        {
            // A parameter already in the list (compared with ==) is not declared twice, so using
            // one variable in several arguments writes it once.
            if (!_queryParameters.Any(p => p.Parameter == parameter))
                _queryParameters.Add(new ParameterDeclaration(parameter, parameter.GraphQlTypeName, parameter.HasDefaultValue));
        }

        private void AddFieldCriteria(FieldCriteria criteria)
        {
            // A field is known by its response key (alias or name): selecting it again replaces the
            // earlier selection in its place.
            var index = _fieldCriteria.FindIndex(c => c.ResponseKey == criteria.ResponseKey);
            // Example: selecting Id, then Id with alias "x", gives two entries ("Id", "x");
            // selecting Id twice leaves one, in its first position.
            if (index >= 0)
                _fieldCriteria[index] = criteria;
            else
                _fieldCriteria.Add(criteria);
        }

        private void IncludeFields(List<Type> path)
        {
            // Marks this builder type as entered, for the recursion check below.
            path.Add(GetType());
            foreach (var field in AllFields)
            {
                // A field that needs arguments cannot be selected without values, so it is not
                // selected here.
                if (field.RequiresParameters)
                    continue;

                // No builder type means a scalar field, selected by name.
                if (field.QueryBuilderType == null)
                {
                    IncludeScalarField(field.Name, null, null, null);
                    continue;
                }

                // Example: a type with a field of its own type stops at that field, and A to B to
                // A stops at the second A; the same type in sibling branches is still entered,
                // because each branch pops itself.
                if (path.Contains(field.QueryBuilderType))
                    continue;

                // The builder type needs a public parameterless constructor, and the cast needs it
                // to derive from GraphQlQueryBuilder; otherwise this throws.
                var childBuilder = (GraphQlQueryBuilder)Activator.CreateInstance(field.QueryBuilderType);
                childBuilder.IncludeFields(path);
                // A child whose fields were all skipped has no criteria and would build to "{ }",
                // so the field is dropped.
                if (childBuilder._fieldCriteria.Count > 0)
                    IncludeObjectField(field.Name, null, childBuilder, null, null);
            }

            // Pops this type so that sibling fields of the caller may enter it again.
            path.RemoveAt(path.Count - 1);
        }

        private static void AppendParameterDeclaration(StringBuilder builder, ParameterDeclaration declaration, Formatting formatting, byte indentationSize)
        {
            // Writes "$name: Type", e.g. "$id: ID!" for a parameter named id declared with type
            // name ID!.
            builder.Append('$');
            builder.Append(declaration.Parameter.Name);
            builder.Append(": ");
            builder.Append(declaration.GraphQlTypeName);
            if (declaration.HasDefaultValue)
            {
                builder.Append(" = ");
                // The default is written as a literal from the parameter's current value, at level
                // 0.
                AppendValue(builder, declaration.Parameter.ObjectValue, null, formatting, 0, indentationSize);
            }
        }

        /// <summary>
        /// An object field whose builder selects nothing is left out (GraphQL has no empty <c>{ }</c>).
        /// </summary>
        private bool HasSelection => _fieldCriteria.Any(c => !c.IsEmpty);

        /// <summary>
        /// Children are written at level+1 and the closing brace at level; Indented at level 0 with
        /// size 2 gives "{\n  a\n  b\n}".
        /// </summary>
        private void AppendSelectionSet(StringBuilder builder, Formatting formatting, int level, byte indentationSize)
        {
            builder.Append('{');
            // Object fields with nothing selected are filtered out here rather than written as
            // empty braces.
            foreach (var criteria in _fieldCriteria.Where(c => !c.IsEmpty))
            {
                AppendSeparator(builder, formatting, level + 1, indentationSize);
                criteria.Append(builder, formatting, level + 1, indentationSize);
            }

            AppendSeparator(builder, formatting, level, indentationSize);
            builder.Append('}');
        }

        /// <summary>
        /// Between two items: a space, or with Indented a new line indented to the level.
        /// </summary>
        private static void AppendSeparator(StringBuilder builder, Formatting formatting, int level, byte indentationSize)
        {
            // Any value other than Indented writes a single space.
            if (formatting == Formatting.Indented)
            {
                builder.Append('\n');
                // Level 2 with indentation size 2 gives 4 spaces.
                builder.Append(' ', level * indentationSize);
            }
            else
            {
                builder.Append(' ');
            }
        }

        /// <summary>
        /// Writes an argument value: a variable as <c>$name</c>, otherwise a GraphQL literal. Strings,
        /// dates and ids are quoted, enum members are written bare by name, input objects as
        /// <c>{Name: value, ...}</c> with the properties that were assigned, lists as <c>[a, b]</c>.
        /// </summary>
        private static void AppendValue(StringBuilder builder, object value, string formatMask, Formatting formatting, int level, byte indentationSize)
        {
            // Checked before the switch: a parameter wraps its value and is written either as a
            // variable reference or as that value.
            var parameter = value as QueryBuilderParameter;
            if (parameter != null)
            {
                // A named parameter is a variable and is written as $name; an unnamed one is
                // inlined by recursing on its value.
                if (parameter.Name != null)
                {
                    builder.Append('$');
                    builder.Append(parameter.Name);
                }
                else
                {
                    AppendValue(builder, parameter.ObjectValue, formatMask, formatting, level, indentationSize);
                }

                return;
            }

            switch (value)
            {
                case null:
                    builder.Append("null");
                    return;
                case string text:
                    // Quoted and escaped in JSON form, e.g. a"b becomes "a\"b". This case must
                    // stay before IEnumerable, because a string is also a sequence of chars.
                    builder.Append(JsonConvert.ToString(text));
                    return;
                case char character:
                    builder.Append(JsonConvert.ToString(character.ToString()));
                    return;
                case bool flag:
                    builder.Append(flag ? "true" : "false");
                    return;
                // Enum, Guid, DateTime, DateTimeOffset, TimeSpan, double and float implement
                // IFormattable, so their cases must stay above the IFormattable case or they would
                // be written unquoted or in another form; an enum is written bare by member name.
                case Enum enumValue:
                    builder.Append(enumValue.ToString());
                    return;
                case Guid guid:
                    // Default Guid form: 32 hex digits with hyphens, in quotes.
                    builder.Append('"').Append(guid.ToString()).Append('"');
                    return;
                case DateTime dateTime:
                    // Without a mask, "O" gives the round-trip ISO 8601 form; InvariantCulture
                    // keeps the output the same under any thread culture.
                    builder.Append('"').Append(dateTime.ToString(formatMask ?? "O", CultureInfo.InvariantCulture)).Append('"');
                    return;
                case DateTimeOffset dateTimeOffset:
                    builder.Append('"').Append(dateTimeOffset.ToString(formatMask ?? "O", CultureInfo.InvariantCulture)).Append('"');
                    return;
                case TimeSpan timeSpan:
                    // Without a mask, "c" gives the constant form, e.g. 1 day 2 h 3 min 4 s
                    // becomes "1.02:03:04".
                    builder.Append('"').Append(timeSpan.ToString(formatMask ?? "c", CultureInfo.InvariantCulture)).Append('"');
                    return;
                case double number:
                    // "R" gives a text that parses back to the same value, and InvariantCulture
                    // keeps "." as the decimal point.
                    builder.Append(number.ToString(formatMask ?? "R", CultureInfo.InvariantCulture));
                    return;
                case float number:
                    builder.Append(number.ToString(formatMask ?? "R", CultureInfo.InvariantCulture));
                    return;
                // Input objects and JSON tokens must be matched before IEnumerable; a JToken is
                // itself enumerable.
                case IGraphQlInputObject inputObject:
                    AppendInputObject(builder, inputObject, formatting, level, indentationSize);
                    return;
                case JToken token:
                    AppendToken(builder, token, formatting, level, indentationSize);
                    return;
                case IFormattable formattable:
                    // Integers, decimals and other formattable values are written unquoted; a null
                    // mask gives their general format, e.g. decimal 1.5 becomes 1.5.
                    builder.Append(formattable.ToString(formatMask, CultureInfo.InvariantCulture));
                    return;
                // Each item goes through AppendValue again with the same mask, so a list of enums
                // is written as [A, B].
                case IEnumerable items:
                    builder.Append('[');
                    var first = true;
                    foreach (var item in items)
                    {
                        if (!first)
                            builder.Append(", ");
                        first = false;
                        AppendValue(builder, item, formatMask, formatting, level, indentationSize);
                    }

                    builder.Append(']');
                    return;
                default:
                    // Anything else is turned into a JToken by Json.NET and written with unquoted
                    // object keys.
                    AppendToken(builder, JToken.FromObject(value), formatting, level, indentationSize);
                    return;
            }
        }

        private static void AppendInputObject(StringBuilder builder, IGraphQlInputObject inputObject, Formatting formatting, int level, byte indentationSize)
        {
            // Copied to a list so the count is known up front and the callback can index into it.
            var properties = inputObject.GetPropertyValues().ToList();
            // The callback gets the property index and a level one deeper, so nested objects
            // indent further.
            AppendObject(builder, properties.Count, formatting, level, indentationSize, (index, innerLevel) =>
            {
                builder.Append(properties[index].Name);
                builder.Append(": ");
                AppendValue(builder, properties[index].Value, properties[index].FormatMask, formatting, innerLevel, indentationSize);
            });
        }

        /// <summary>
        /// Values of no GraphQL kind of their own (e.g. an object given for an Any scalar) are
        /// written from their JSON form, with object keys unquoted as GraphQL wants them.
        /// </summary>
        private static void AppendToken(StringBuilder builder, JToken token, Formatting formatting, int level, byte indentationSize)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    // Property names are written bare, e.g. {"a":1} becomes {a: 1}.
                    var properties = ((JObject)token).Properties().ToList();
                    AppendObject(builder, properties.Count, formatting, level, indentationSize, (index, innerLevel) =>
                    {
                        builder.Append(properties[index].Name);
                        builder.Append(": ");
                        AppendToken(builder, properties[index].Value, formatting, innerLevel, indentationSize);
                    });
                    return;
                case JTokenType.Array:
                    builder.Append('[');
                    var first = true;
                    foreach (var item in token)
                    {
                        if (!first)
                            builder.Append(", ");
                        first = false;
                        // Array items stay at the array's level; only object properties indent one
                        // more.
                        AppendToken(builder, item, formatting, level, indentationSize);
                    }

                    builder.Append(']');
                    return;
                default:
                    // Strings, numbers, true, false and null are written in compact JSON, which
                    // reads the same as the GraphQL literal.
                    builder.Append(token.ToString(Newtonsoft.Json.Formatting.None));
                    return;
            }
        }

        /// <summary>
        /// <c>{a: 1, b: 2}</c>, or with Indented one property a line, indented one level deeper.
        /// </summary>
        private static void AppendObject(StringBuilder builder, int count, Formatting formatting, int level, byte indentationSize, Action<int, int> appendProperty)
        {
            // Formatting None gives "{a: 1, b: 2}"; Indented at level 0 with size 2 gives "{\n  a:
            // 1\n  b: 2\n}", with no commas, which GraphQL does not need.
            builder.Append('{');
            for (var i = 0; i < count; i++)
            {
                if (formatting == Formatting.Indented)
                    AppendSeparator(builder, formatting, level + 1, indentationSize);
                else if (i > 0)
                    builder.Append(", ");
                appendProperty(i, level + 1);
            }

            // An object without properties stays "{}" in both modes.
            if (formatting == Formatting.Indented && count > 0)
                AppendSeparator(builder, formatting, level, indentationSize);
            builder.Append('}');
        }

        /// <summary>
        /// Pairs a declared parameter with the type name and default flag read when it was added.
        /// </summary>
        private sealed class ParameterDeclaration
        {
            public ParameterDeclaration(QueryBuilderParameter parameter, string graphQlTypeName, bool hasDefaultValue)
            {
                Parameter = parameter;
                GraphQlTypeName = graphQlTypeName;
                HasDefaultValue = hasDefaultValue;
            }

            public QueryBuilderParameter Parameter { get; }

            public string GraphQlTypeName { get; }

            public bool HasDefaultValue { get; }
        }

        /// <summary>
        /// One selected field: name, optional alias, arguments, directives and, for an object
        /// field, the nested builder that writes its selection set.
        /// </summary>
        private sealed class FieldCriteria
        {
            private readonly string _alias;
            private readonly IList<QueryBuilderArgumentInfo> _args;
            private readonly GraphQlDirective[] _directives;
            private readonly GraphQlQueryBuilder _queryBuilder;

            public FieldCriteria(string fieldName, string alias, IList<QueryBuilderArgumentInfo> args, GraphQlDirective[] directives, GraphQlQueryBuilder queryBuilder)
            {
                FieldName = fieldName;
                // An empty alias or one equal to the field name is dropped, so "Id: Id" is never
                // written and the response key is just "Id".
                _alias = string.IsNullOrEmpty(alias) || alias == fieldName ? null : alias;
                _args = args;
                _directives = directives;
                _queryBuilder = queryBuilder;
            }

            public string FieldName { get; }

            /// <summary>
            /// The key AddFieldCriteria uses to decide whether a selection replaces an earlier one.
            /// </summary>
            public string ResponseKey => _alias ?? FieldName;

            /// <summary>
            /// Only an object field whose builder selects nothing is empty; a scalar field never
            /// is.
            /// </summary>
            public bool IsEmpty => _queryBuilder != null && !_queryBuilder.HasSelection;

            public void Append(StringBuilder builder, Formatting formatting, int level, byte indentationSize)
            {
                // An alias is written first, as "alias: field".
                if (_alias != null)
                {
                    builder.Append(_alias);
                    builder.Append(": ");
                }

                builder.Append(FieldName);

                // An empty list counts as no arguments, so no "()" is written.
                if (_args != null && _args.Count > 0)
                {
                    builder.Append('(');
                    for (var i = 0; i < _args.Count; i++)
                    {
                        if (i > 0)
                            builder.Append(", ");
                        builder.Append(_args[i].ArgumentName);
                        builder.Append(": ");
                        // Argument values are written at the field's level, so an input object
                        // given inline indents from there.
                        AppendValue(builder, _args[i].ArgumentValue, _args[i].FormatMask, formatting, level, indentationSize);
                    }

                    builder.Append(')');
                }

                if (_directives != null)
                {
                    // Null entries are skipped; the generated With methods always pass { skip,
                    // include }, and either may be null.
                    foreach (var directive in _directives.Where(d => d != null))
                    {
                        builder.Append(" @");
                        builder.Append(directive.Name);
                        var arguments = directive.Arguments.ToList();
                        if (arguments.Count > 0)
                        {
                            builder.Append('(');
                            builder.Append(string.Join(", ", arguments.Select(a =>
                            {
                                var text = new StringBuilder();
                                // Each argument value is written into its own builder so the
                                // values can be joined with ", ".
                                AppendValue(text, a.Value, null, formatting, level, indentationSize);
                                return a.Key + ": " + text;
                            })));
                            builder.Append(')');
                        }
                    }
                }

                // The nested set is written at the field's own level, so its closing brace lines
                // up with the field name.
                if (_queryBuilder != null)
                {
                    builder.Append(' ');
                    _queryBuilder.AppendSelectionSet(builder, formatting, level, indentationSize);
                }
            }
        }
    }

    /// <summary>
    /// The generic base of every generated builder: the With/Except helpers return the builder
    /// itself so calls can be chained.
    /// </summary>
    public abstract class GraphQlQueryBuilder<TQueryBuilder> : GraphQlQueryBuilder where TQueryBuilder : GraphQlQueryBuilder<TQueryBuilder>
    {
        /// <summary>
        /// No operation type: a nested selection that builds to braces only.
        /// </summary>
        protected GraphQlQueryBuilder()
            : base(null, null)
        {
        }

        /// <summary>
        /// operationType "query", "mutation" or "subscription" for a root builder; null for a
        /// nested selection. A null operationName leaves the operation anonymous.
        /// </summary>
        protected GraphQlQueryBuilder(string operationType, string operationName)
            : base(operationType, operationName)
        {
        }

        /// <summary>
        /// Adds to the current selection; unaliased entries of the same name are replaced in place,
        /// aliased ones stay.
        /// </summary>
        public TQueryBuilder WithAllFields()
        {
            IncludeAllFields();
            // The cast holds because each generated builder passes its own type as TQueryBuilder.
            return (TQueryBuilder)this;
        }

        /// <summary>
        /// Note the order: directives come before arguments here, the other way round from
        /// IncludeScalarField.
        /// </summary>
        protected TQueryBuilder WithScalarField(string fieldName, string alias, GraphQlDirective[] directives, IList<QueryBuilderArgumentInfo> argumentTypes = null)
        {
            IncludeScalarField(fieldName, alias, argumentTypes, directives);
            return (TQueryBuilder)this;
        }

        protected TQueryBuilder WithObjectField(string fieldName, string alias, GraphQlQueryBuilder queryBuilder, GraphQlDirective[] directives, IList<QueryBuilderArgumentInfo> argumentTypes = null)
        {
            IncludeObjectField(fieldName, alias, queryBuilder, argumentTypes, directives);
            return (TQueryBuilder)this;
        }

        protected TQueryBuilder ExceptField(string fieldName)
        {
            ExcludeField(fieldName);
            return (TQueryBuilder)this;
        }

        protected TQueryBuilder WithParameterInternal<T>(GraphQlQueryParameter<T> parameter)
        {
            // Declares the variable in the operation header; the field argument that uses it is
            // added separately.
            AddParameter(parameter);
            return (TQueryBuilder)this;
        }
    }

    /// <summary>
    /// A file added to a query with <see cref="GraphQlQueryBuilder.AddUpload"/>: its content, the
    /// name of the request part it goes in and the file name.
    /// </summary>
    public class GraphQlFileUpload
    {
        /// <summary>
        /// The stream is only held here; PostMultipartAsync reads it when the request is sent.
        /// </summary>
        public GraphQlFileUpload(Stream content, string fieldName, string fileName)
        {
            Content = content;
            FieldName = fieldName;
            FileName = fileName;
        }

        public Stream Content { get; }

        public string FieldName { get; }

        public string FileName { get; }
    }
}
