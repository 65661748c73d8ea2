// Stand-in for DevExpress: DevExpress.Skins (SkinManager, CommonSkins) and DevExpress.UserSkins (BonusSkins, the
// product's own PrilaDex skin). Skins are registered by name only; a skin translates a system colour to
// itself, as the Windows Forms controls are drawn in system colours.
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
	public class Skin
	{
		public Skin(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public Color TranslateColor(Color color)
		{
			return color;
		}
	}

	public class SkinManager
	{
		private readonly List<Assembly> assemblies = new List<Assembly>();

		public static SkinManager Default { get; } = new SkinManager();

		public IList<Assembly> RegisteredAssemblies { get { return assemblies.AsReadOnly(); } }

		public void RegisterAssembly(Assembly assembly)
		{
			if (assembly != null && !assemblies.Contains(assembly))
				assemblies.Add(assembly);
		}
	}

	public static class CommonSkins
	{
		public static Skin GetSkin(UserLookAndFeel lookAndFeel)
		{
			return new Skin((lookAndFeel ?? UserLookAndFeel.Default).SkinName);
		}
	}
}

namespace DevExpress.UserSkins
{
	public static class BonusSkins
	{
		public static bool Registered { get; private set; }

		public static void Register()
		{
			Registered = true;
		}
	}
}

namespace DevExpress.UserSkins.PrilaDex
{
	/// <summary>The product's own skin ("Start" and the product-line skins); here it only marks the assembly that holds it.</summary>
	public class PrilaDexSkin
	{
	}
}
