// Stand-in for DevExpress: DevExpress.Utils.Localization.XtraLocalizer<T>, the base of the localizers that give
// the controls' texts by string id. Setting Active replaces the texts of that id kind application-wide.
using System;
using System.Collections.Generic;

namespace DevExpress.Utils.Localization
{
	public abstract class XtraLocalizer<T> where T : struct
	{
		private static XtraLocalizer<T> active;
		private Dictionary<T, string> strings;

		public static event EventHandler ActiveChanged;

		public static XtraLocalizer<T> Active
		{
			get { return active; }
			set
			{
				active = value;
				ActiveChanged?.Invoke(null, EventArgs.Empty);
			}
		}

		public virtual string Language { get { return "English"; } }

		/// <summary>The text for an id: the one added by PopulateStringTable, else the id's name.</summary>
		public virtual string GetLocalizedString(T id)
		{
			if (strings == null)
			{
				strings = new Dictionary<T, string>();
				PopulateStringTable();
			}
			string s;
			return strings.TryGetValue(id, out s) ? s : id.ToString();
		}

		protected virtual void PopulateStringTable() { }

		protected void AddString(T id, string str)
		{
			if (strings == null)
				strings = new Dictionary<T, string>();
			strings[id] = str;
		}
	}
}
