// Stand-in for Unity.Interception: Unity.Interception.PolicyInjection.MatchingRules (IMatchingRule,
// NamespaceMatchingRule, MatchingInfo), which decide the methods a policy applies to.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Unity.Interception.PolicyInjection.MatchingRules
{
	public interface IMatchingRule
	{
		bool Matches(MethodBase member);
	}

	/// <summary>
	/// A name to match and whether case counts.
	/// </summary>
	public class MatchingInfo
	{
		public MatchingInfo(string nameToMatch)
			: this(nameToMatch, false)
		{
		}

		public MatchingInfo(string nameToMatch, bool ignoreCase)
		{
			Match = nameToMatch;
			IgnoreCase = ignoreCase;
		}

		public string Match { get; set; }

		public bool IgnoreCase { get; set; }
	}

	/// <summary>
	/// Matches methods of types in the given namespaces. A name ending in ".*" takes that
	/// namespace and every namespace below it ("A.B.*" matches A.B and A.B.C, not A.BC).
	/// </summary>
	public class NamespaceMatchingRule : IMatchingRule
	{
		private readonly List<MatchingInfo> _matches;

		public NamespaceMatchingRule(string namespaceName)
			: this(namespaceName, false)
		{
		}

		public NamespaceMatchingRule(string namespaceName, bool ignoreCase)
			: this(new[] { new MatchingInfo(namespaceName, ignoreCase) })
		{
		}

		public NamespaceMatchingRule(IEnumerable<MatchingInfo> matches)
		{
			_matches = matches.ToList();
		}

		public bool Matches(MethodBase member)
		{
			string ns = member.DeclaringType?.Namespace;
			if (ns == null)
				return false;

			return _matches.Any(m => Matches(m, ns));
		}

		private static bool Matches(MatchingInfo match, string ns)
		{
			var comparison = match.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			if (match.Match.EndsWith(".*", StringComparison.Ordinal))
			{
				string root = match.Match.Substring(0, match.Match.Length - 2);
				return string.Equals(ns, root, comparison) || ns.StartsWith(root + ".", comparison);
			}

			return string.Equals(ns, match.Match, comparison);
		}
	}
}
