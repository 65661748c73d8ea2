using PrilaDex.Common.Interfaces.UserSettings;
using System;
using System.Runtime.CompilerServices;

namespace PrilaDex.Common.Interfaces.Attributes.UserSettings
{
	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public class SettingAttribute : Attribute, IGuaranteeOrder, IProvideDisplayName
	{
		public string DisplayName { get; }
		public int DeclarationOrder { get; }

		/// <summary>
		/// The order is taken from the source line number; leave DO_NOT_SET unassigned.
		/// </summary>
		public SettingAttribute(string displayName, [CallerLineNumber] int DO_NOT_SET = 0)
		{
			DisplayName = displayName;
			DeclarationOrder = DO_NOT_SET;
		}
	}
}
