using PrilaDex.Common.Interfaces.UserSettings;
using System;
using System.Runtime.CompilerServices;

namespace PrilaDex.Common.Interfaces.Attributes.UserSettings
{
	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
	public class CategoryAttribute : Attribute, IGuaranteeOrder, IProvideDisplayName
	{
		public string DisplayName { get; }
		public int DeclarationOrder { get; }

		/// <summary>
		/// DeclarationOrder comes from the caller's source line, so attributes order by where they
		/// are written; callers must not pass this argument.
		/// </summary>
		public CategoryAttribute(string displayName, [CallerLineNumber] int DO_NOT_SET = 0)
		{
			DisplayName = displayName;
			DeclarationOrder = DO_NOT_SET;
		}
	}
}
