// Stand-in for DevExpress: DevExpress.LookAndFeel.UserLookAndFeel, the skin/style setting of a control or of
// the whole application (UserLookAndFeel.Default). It holds the chosen names and raises StyleChanged; the
// Windows Forms controls underneath keep their own look.
using System;

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

	public class UserLookAndFeel
	{
		private string skinName = "DevExpress Style";
		private LookAndFeelStyle style = LookAndFeelStyle.Skin;
		private bool useDefaultLookAndFeel = true;
		private bool useWindowsXPTheme;
		private readonly object owner;

		public UserLookAndFeel(object owner)
		{
			this.owner = owner;
		}

		public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null);

		public event EventHandler StyleChanged;

		public object OwnerControl { get { return owner; } }

		public string SkinName
		{
			get { return useDefaultLookAndFeel && this != Default ? Default.SkinName : skinName; }
			set
			{
				if (skinName == value && (this == Default || !useDefaultLookAndFeel))
					return;
				skinName = value;
				if (this != Default)
					useDefaultLookAndFeel = false;
				OnStyleChanged();
			}
		}

		public LookAndFeelStyle Style
		{
			get { return style; }
			set { style = value; OnStyleChanged(); }
		}

		public bool UseDefaultLookAndFeel
		{
			get { return useDefaultLookAndFeel; }
			set { useDefaultLookAndFeel = value; OnStyleChanged(); }
		}

		public bool UseWindowsXPTheme
		{
			get { return useWindowsXPTheme; }
			set { useWindowsXPTheme = value; OnStyleChanged(); }
		}

		public void SetSkinStyle(string name)
		{
			style = LookAndFeelStyle.Skin;
			SkinName = name;
		}

		protected virtual void OnStyleChanged()
		{
			StyleChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
