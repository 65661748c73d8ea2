using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using PrilaDex.Common.Platform.Scripting.Base.Interfaces.Script;

namespace PrilaDex.Common.Platform.Scripting.CodeIntellisense
{
    /// <summary>
    /// The source of the code completion of a script editor: the script's layout, the assemblies whose types
    /// the completion offers and the folder of their documentation files. CustomizeIntellisenseService builds
    /// these sources, the customization editor (a CodeTextEditor) takes them and asks GetCompletions for the names
    /// to offer at the caret, which are read by reflection from the types of the references.
    /// </summary>
    public class CSharpCompletion
    {
        public CSharpCompletion(ICSharpScriptBuilder script, List<Assembly> references)
            : this(script, references, null)
        {
        }

        public CSharpCompletion(ICSharpScriptBuilder script, List<Assembly> references, string documentationPath)
        {
            Script = script;
            References = references ?? new List<Assembly>();
            DocumentationPath = documentationPath;
        }

        public ICSharpScriptBuilder Script { get; }

        public List<Assembly> References { get; }

        public string DocumentationPath { get; }

        private static readonly Dictionary<string, Type> Aliases = new Dictionary<string, Type>
        {
            { "string", typeof(string) }, { "object", typeof(object) }, { "bool", typeof(bool) }, { "int", typeof(int) },
            { "long", typeof(long) }, { "short", typeof(short) }, { "byte", typeof(byte) }, { "char", typeof(char) },
            { "decimal", typeof(decimal) }, { "double", typeof(double) }, { "float", typeof(float) }
        };

        /// <summary>
        /// "Type name" declarations (parameters, locals, fields) and "var name = new Type(" / "var name = a.b;".
        /// </summary>
        private static readonly Regex Declaration = new Regex(@"(?<type>[A-Za-z_][\w\.]*(?:<[\w\s\.,<>]*>)?(?:\[\])?)\s+(?<name>[A-Za-z_]\w*)\s*(?=[=;,\)]|\bin\b)");

        private static readonly Regex VarDeclaration = new Regex(@"\bvar\s+(?<name>[A-Za-z_]\w*)\s*=\s*(?:new\s+(?<type>[A-Za-z_][\w\.]*)|(?<expr>[A-Za-z_][\w\.]*)\s*;)");

        /// <summary>
        /// The names to offer at the caret, sorted. After "expression." they are the public members of the type of
        /// the expression (a type name gives its static members); elsewhere the members of the script class, the
        /// variables declared before the caret (in the read-only part and in the text) and the types of the usings.
        /// Only the start of the name typed after the dot (or the word being typed) is kept out of the search: the
        /// editor filters with it.
        /// </summary>
        /// <param name="textBeforeCaret">The editable text from its start to the caret.</param>
        public IList<string> GetCompletions(string textBeforeCaret)
        {
            textBeforeCaret = textBeforeCaret ?? string.Empty;
            var end = textBeforeCaret.Length;
            while (end > 0 && IsIdentifierChar(textBeforeCaret[end - 1]))
                end--;

            var context = (Script?.GetReadonlyBody() ?? string.Empty) + Environment.NewLine + textBeforeCaret.Substring(0, end);
            var scriptClass = FindType(Script == null ? null : JoinName(Script.GetNamespace(), Script.GetClassName()));

            IEnumerable<string> names;
            if (end > 0 && textBeforeCaret[end - 1] == '.')
            {
                var segments = SplitExpression(textBeforeCaret.Substring(0, end - 1));
                var isStatic = false;
                var type = segments.Count == 0 ? null : ResolveChain(segments, context, scriptClass, out isStatic);
                names = type == null ? Enumerable.Empty<string>() : GetMemberNames(type, isStatic);
            }
            else
            {
                var scopeNames = scriptClass == null ? Enumerable.Empty<string>() : GetMemberNames(scriptClass, false).Concat(GetMemberNames(scriptClass, true));
                var variables = Declaration.Matches(context).Cast<Match>().Select(m => m.Groups["name"].Value)
                    .Concat(VarDeclaration.Matches(context).Cast<Match>().Select(m => m.Groups["name"].Value));
                var usings = GetUsings();
                var types = GetReferencedTypes().Where(t => usings.Contains(t.Namespace ?? string.Empty)).Select(t => TypeName(t));
                names = scopeNames.Concat(variables).Concat(types);
            }

            return names.Where(n => !string.IsNullOrEmpty(n)).Distinct().OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
        }

        private static bool IsIdentifierChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        private static string JoinName(string ns, string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            return string.IsNullOrEmpty(ns) ? name : ns + "." + name;
        }

        /// <summary>
        /// The member access expression that ends the text, in its parts: "a.b(x, y).c[0]" gives "a", "b()", "c[]".
        /// </summary>
        private static List<string> SplitExpression(string text)
        {
            var segments = new List<string>();
            var i = text.Length;
            while (i > 0)
            {
                var suffix = string.Empty;
                while (i > 0 && (text[i - 1] == ')' || text[i - 1] == ']'))
                {
                    var close = text[i - 1];
                    var open = close == ')' ? '(' : '[';
                    var depth = 0;
                    do
                    {
                        i--;
                        if (text[i] == close)
                            depth++;
                        else if (text[i] == open)
                            depth--;
                    }
                    while (i > 0 && depth > 0);

                    if (depth > 0)
                        return new List<string>();
                    suffix = (close == ')' ? "()" : "[]") + suffix;
                }

                var start = i;
                while (start > 0 && IsIdentifierChar(text[start - 1]))
                    start--;
                if (start == i)
                    break;

                segments.Insert(0, text.Substring(start, i - start) + suffix);
                i = start;
                if (i > 0 && text[i - 1] == '.')
                    i--;
                else
                    break;
            }

            return segments;
        }

        private Type ResolveChain(List<string> segments, string context, Type scriptClass, out bool isStatic)
        {
            isStatic = false;
            var first = segments[0];
            var name = first.TrimEnd('(', ')', '[', ']');
            Type type = null;

            if (name == "this" || name == "base")
            {
                type = ApplySuffix(name == "base" ? scriptClass?.BaseType : scriptClass, first);
            }
            else
            {
                var variable = ResolveVariable(name, context, scriptClass);
                type = variable != null ? ApplySuffix(variable, first) : scriptClass == null ? null : GetMemberType(scriptClass, first);
            }

            var index = 1;
            if (type == null)
            {
                // A type name, perhaps with its namespace: the longest run of parts that names a type.
                for (var count = segments.Count; count > 0 && type == null; count--)
                {
                    var typeName = string.Join(".", segments.Take(count));
                    type = ResolveTypeName(typeName);
                    if (type != null)
                    {
                        index = count;
                        isStatic = true;
                    }
                }
            }

            for (; type != null && index < segments.Count; index++)
            {
                type = GetMemberType(type, segments[index], isStatic);
                isStatic = false;
            }

            return type;
        }

        private Type ResolveVariable(string name, string context, Type scriptClass)
        {
            // The last declaration before the caret wins.
            var declared = Declaration.Matches(context).Cast<Match>().LastOrDefault(m => m.Groups["name"].Value == name);
            var declaredVar = VarDeclaration.Matches(context).Cast<Match>().LastOrDefault(m => m.Groups["name"].Value == name);
            if (declaredVar != null && (declared == null || declaredVar.Index >= declared.Index))
            {
                if (declaredVar.Groups["type"].Success)
                    return ResolveTypeName(declaredVar.Groups["type"].Value);

                var segments = SplitExpression(declaredVar.Groups["expr"].Value);
                bool isStatic;
                return segments.Count == 0 || segments[0] == name ? null : ResolveChain(segments, context.Substring(0, declaredVar.Index), scriptClass, out isStatic);
            }

            if (declared != null && declared.Groups["type"].Value != "var" && declared.Groups["type"].Value != "return")
                return ResolveTypeName(declared.Groups["type"].Value);

            return null;
        }

        /// <summary>
        /// The type a member gives: a property's or field's, a method's return type (with "()"), and after "[]" the
        /// element (an array's, or the indexer's).
        /// </summary>
        private static Type GetMemberType(Type type, string segment, bool isStatic = false)
        {
            var bracket = segment.IndexOfAny(new[] { '(', '[' });
            var name = bracket < 0 ? segment : segment.Substring(0, bracket);
            var flags = BindingFlags.Public | BindingFlags.FlattenHierarchy | (isStatic ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);
            var isCall = segment.Substring(name.Length).StartsWith("()");

            Type result = null;
            if (isCall)
            {
                result = GetAllMembers(type, flags).OfType<MethodInfo>().FirstOrDefault(m => m.Name == name)?.ReturnType;
            }
            else
            {
                var member = GetAllMembers(type, flags).FirstOrDefault(m => m.Name == name && (m is PropertyInfo || m is FieldInfo || m is EventInfo));
                result = (member as PropertyInfo)?.PropertyType ?? (member as FieldInfo)?.FieldType ?? (member as EventInfo)?.EventHandlerType;
            }

            return result == null ? null : ApplySuffix(result, segment.Substring(name.Length));
        }

        private static Type ApplySuffix(Type type, string segment)
        {
            var suffix = segment.Substring(segment.TrimEnd('(', ')', '[', ']').Length).Replace("()", string.Empty);
            foreach (var _ in suffix.Where(c => c == '['))
            {
                if (type == null)
                    break;
                type = type.IsArray ? type.GetElementType() : GetAllMembers(type, BindingFlags.Public | BindingFlags.Instance).OfType<PropertyInfo>().FirstOrDefault(p => p.GetIndexParameters().Length > 0)?.PropertyType;
            }

            return type;
        }

        /// <summary>
        /// The members of the type and of the types it derives from (an interface's own interfaces included).
        /// </summary>
        private static IEnumerable<MemberInfo> GetAllMembers(Type type, BindingFlags flags)
        {
            var members = type.GetMembers(flags).AsEnumerable();
            if (type.IsInterface)
                members = members.Concat(type.GetInterfaces().SelectMany(i => i.GetMembers(flags))).Concat(typeof(object).GetMembers(flags));
            return members;
        }

        private static IEnumerable<string> GetMemberNames(Type type, bool isStatic)
        {
            var flags = BindingFlags.Public | BindingFlags.FlattenHierarchy | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            return GetAllMembers(type, flags)
                .Where(m => !(m is ConstructorInfo) && !(m is MethodInfo method && method.IsSpecialName) && !(m is Type) && !(m is PropertyInfo property && property.GetIndexParameters().Length > 0))
                .Select(m => m.Name)
                .Concat(isStatic ? type.GetNestedTypes(BindingFlags.Public).Select(t => TypeName(t)) : Enumerable.Empty<string>());
        }

        private static string TypeName(Type type)
        {
            var tick = type.Name.IndexOf('`');
            return tick < 0 ? type.Name : type.Name.Substring(0, tick);
        }

        private HashSet<string> GetUsings()
        {
            var usings = new HashSet<string>();
            foreach (var text in new[] { Script?.Usings, Script?.GetDefaultUsings() })
            {
                if (string.IsNullOrEmpty(text))
                    continue;
                foreach (Match match in Regex.Matches(text, @"\busing\s+([\w\.]+)\s*;"))
                    usings.Add(match.Groups[1].Value);
            }

            var ns = Script?.GetNamespace();
            if (!string.IsNullOrEmpty(ns))
                usings.Add(ns);
            return usings;
        }

        private IEnumerable<Type> GetReferencedTypes()
        {
            foreach (var assembly in References.Where(a => a != null).Distinct())
            {
                Type[] types;
                try
                {
                    types = assembly.GetExportedTypes();
                }
                catch (Exception)
                {
                    // An assembly whose types cannot all be loaded offers none.
                    continue;
                }

                foreach (var type in types)
                    yield return type;
            }
        }

        private Type FindType(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
                return null;
            return GetReferencedTypes().FirstOrDefault(t => t.FullName == fullName);
        }

        /// <summary>
        /// A type by its name as code writes it: a keyword, a full name, or a name in the namespaces of the usings
        /// (generic arguments and array brackets are left out: the members are those of the type itself).
        /// </summary>
        private Type ResolveTypeName(string name)
        {
            var isArray = name.EndsWith("[]");
            if (isArray)
                name = name.Substring(0, name.Length - 2);

            var generic = name.IndexOf('<');
            var arity = 0;
            if (generic >= 0)
            {
                arity = name.Substring(generic).Count(c => c == ',') + 1;
                name = name.Substring(0, generic);
            }

            Type type;
            if (!Aliases.TryGetValue(name, out type))
            {
                var typeName = arity > 0 ? name + "`" + arity : name;
                var usings = GetUsings();
                type = GetReferencedTypes().FirstOrDefault(t => t.FullName == typeName)
                    ?? GetReferencedTypes().FirstOrDefault(t => t.Name == typeName && usings.Contains(t.Namespace ?? string.Empty));
            }

            return type != null && isArray ? type.MakeArrayType() : type;
        }
    }
}
