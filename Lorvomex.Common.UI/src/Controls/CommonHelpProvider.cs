using System;
using System.Windows.Forms;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Delivers help hints for controls.
	/// </summary>
	public class DaltedorHelpProvider : HelpProvider
	{
		private string helpNamespaceOrg = null;
		
		/// <summary>
		/// Gets the modified help keyword.
		/// </summary>
		public override string GetHelpKeyword(Control ctl)
		{
			// Change help namespace for each help request 
			// because the help namespace for online help needs to be changed and 
			// there is (unfortunately) only one help provider for a Form with several child forms.
			string retVal = base.GetHelpKeyword(ctl);
			// Stays null until HelpNamespace is set, and then the keyword is returned without
			// touching the namespace.
			if (helpNamespaceOrg != null)
			{
				base.HelpNamespace = DaltedorHelpSettingsAttribute.OnlineHelp ?
					string.Join("/", new string[] {this.helpNamespaceOrg, this.ModuleCode, this.ProductLine, this.ModuleVersion, retVal}) :
					helpNamespaceOrg;
			}
			return retVal;
		}

		/// <summary>
		/// Module code for online help.
		/// </summary>
		public string ModuleCode { get; set; }

		/// <summary>
		/// Help file version number for online help.
		/// </summary>
		public string ModuleVersion { get; set; }

		/// <summary>
		/// Returns the current product line code.
		/// </summary>
		public string ProductLine
		{
			get
			{
				// LorvomexERP2014 and LorvomexERP share one help line. Any other value gives an empty string,
				// which leaves an empty segment in the online path.
				switch (FResources.ProductLine)
				{
					case SageProductLine.LorvomexStart:
						return "Start";
					case SageProductLine.Lorvomex:
						return "Lorvomex";
					case SageProductLine.LorvomexERP2014:
					case SageProductLine.LorvomexERP:
						return "ERP";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Gets the modified help string.
		/// </summary>
		public override string GetHelpString(Control ctl)
		{
			return base.GetHelpString(ctl);
		}

		/// <summary>
		/// Returns the requested service.
		/// </summary>
		protected override object GetService(Type service)
		{
			return base.GetService(service);
		}

		/// <summary>
		/// Returns something like 'Lorvomex.Common.UI.Controls.DaltedorHelpProvider'
		/// </summary>
		public override string ToString()
		{
			return base.ToString();
		}

		/// <summary>
		/// URL to the online help or Path to static help file
		/// </summary>
		public override string HelpNamespace
		{
			get
			{
				return base.HelpNamespace;
			}
			set
			{
				// In online mode the value passed in is replaced by the HelpURL app setting, or by
				// the built-in address if there is none. A null value is kept as it is and the
				// online settings are not applied.
				if (value != null && DaltedorHelpSettingsAttribute.OnlineHelp)
				{
					string url = ConfigurationManager.AppSettings.Get("HelpURL");
					if (url != null)
					{
						helpNamespaceOrg = url;
					}
					else
					{
						helpNamespaceOrg = @"https://help.example/Help";
					}
				}
				else
				{
					helpNamespaceOrg = value;
				}

				// Writes to the base directly, so the value of the next GetHelpKeyword call
				// depends on helpNamespaceOrg as set here.
				base.HelpNamespace = helpNamespaceOrg;
			}
		}
	}

	/// <summary>
	/// Help related methods for the Lorvomex application
	/// </summary>
	public static class HelpHelper
	{
		/// <summary>
		/// Applies metdata to a forms help provider.
		/// </summary>
		public static IResult ApplyHelpSettings(IDaltedorHelpTarget ht)
		{
			// validate parameters
			CResult result = EVRIVIKParamsValidator.Validate(ControlsResources.ApplingHelpSettings,
				new CParamValidator("target control", ht, ht != null),
				new CParamValidator("target control", ht, ht is Control));

			if (!result)
			{
				return result;
			}

			Control applyTo = (Control)ht;
			try
			{
				// search for the help settings attributes.
				DaltedorHelpSettingsAttribute[] hss = (DaltedorHelpSettingsAttribute[])ht.GetType().GetCustomAttributes(typeof(DaltedorHelpSettingsAttribute), true);
				// Only falls back to the dynamic settings when the type has no attribute. A
				// provider that returns null here would make the next Length check throw, and that
				// exception is caught below.
				if (hss.Length == 0)
				{
					IDynamicHelpProvider dhp = ht as IDynamicHelpProvider;
					if (dhp != null)
					{
						hss = dhp.DynamicHelpSettings;
					}
				}
				// Without help settings the help is switched off.
				if (hss.Length == 0)
				{
					// With no settings anywhere, help is switched off and the result still counts
					// as success.
					ht.HelpProvider.SetShowHelp(applyTo, false);
					return result;
				}
				// Get the first hpss attribute.
				DaltedorHelpSettingsAttribute hs = hss[0];
				// Apply the settings ...
				ht.HelpProvider.SetHelpKeyword(applyTo, hs.HelpKeyWord);
				// Namespace is set after the other settings, and its setter may swap in the online
				// URL.
				ht.HelpProvider.SetHelpString(applyTo, hs.HelpString);
				ht.HelpProvider.SetHelpNavigator(applyTo, hs.Navigator);
				ht.HelpProvider.SetShowHelp(applyTo, hs.ShowHelp);
				// ... and the namespace.
				ht.HelpProvider.HelpNamespace = hs.Namespace;

				var daltedorProvider = ht.HelpProvider as DaltedorHelpProvider;
				if (daltedorProvider != null)
				{
					daltedorProvider.ModuleCode = hs.ModuleCode;
					daltedorProvider.ModuleVersion = hs.ModuleVersion;
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}


		/// <summary>
		/// Configures the SAGE Generic Style Library help provider for this form based on the type specific attribute.
		/// </summary>
		public static void ConfigureWpfHelpProvider(DaltedorForm form)
		{
			// Configure PRILADEX.Common.Styles.Generic.dll help provider using data from DaltedorHelpSettingsAttribute
			DaltedorHelpProvider DaltedorProv = (DaltedorHelpProvider)form.HelpProvider;

			// First throws if the form type has no DaltedorHelpSettingsAttribute, and no static
			// help settings have been changed by then.
			DaltedorHelpSettingsAttribute shsAdapter = form.GetType().GetCustomAttributes(typeof(DaltedorHelpSettingsAttribute), true)
					.OfType<DaltedorHelpSettingsAttribute>().First();
			
			// Tell app about online or static ...
			// As the URL may have changed during "HelpProvider.HelpNamespace = ..." we need to save it.
			// It may not be null here or online help would not be used.
			PrilaDex.Common.Styles.Generic.Behaviors.HelpProvider.OnlineHelp = DaltedorHelpSettingsAttribute.OnlineHelp;
			if (DaltedorHelpSettingsAttribute.OnlineHelp)
				PrilaDex.Common.Styles.Generic.Behaviors.HelpProvider.HelpUrl = DaltedorProv.HelpNamespace;
			else
				PrilaDex.Common.Styles.Generic.Behaviors.HelpProvider.Helpfile = DaltedorProv.HelpNamespace;
			// ... and the new module and product line
			PrilaDex.Common.Styles.Generic.Behaviors.HelpProvider.ModuleCode = DaltedorProv.ModuleCode;
			PrilaDex.Common.Styles.Generic.Behaviors.HelpProvider.ModuleVersion = DaltedorProv.ModuleVersion;
			// These are static settings, so the form configured last decides them for the whole
			// application.
			PrilaDex.Common.Styles.Generic.Behaviors.HelpProvider.ProductLine = DaltedorProv.ProductLine;

			// This check runs after the static settings have been written, so they stay changed
			// even when it throws.
			if (shsAdapter.Navigator != HelpNavigator.TopicId)
			{
				throw new InvalidOperationException("daltedorHelpSettingsAttribute.Navigator != HelpNavigator.TopicId");
			}
		}
	}


	#region HelpSettings Attributes
	/// <summary>
	/// HelpSettings used for ADM
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class DaltedorADMHelpAttribute : DaltedorHelpSettingsAttribute
	{
		/// <summary>
		/// Reads the module version from the Assembly
		/// </summary>
		public override string ModuleVersion
		{
			// Dots become underscores, for example "2.3.1" becomes "2_3_1". If there is no
			// informational version, the result is an empty string.
			get { return (System.Reflection.Assembly.GetExecutingAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Replace('.', '_')) ?? "";}
		}

		/// <summary>
		/// Hardcoded ADM
		/// </summary>
		public override string ModuleCode { get { return "adm"; } }

		/// <summary>
		/// Hardcoded ADM chm
		/// </summary>
		public override string Namespace { get { return "Administracja.chm"; } set => base.Namespace = value; }
	}
	#endregion
}
