// Resource class of FunctionalityResources.resx (the designer file is lost): the entries FFunctionality and the
// functionality exceptions read.
namespace PrilaDex.Functionality {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class FunctionalityResources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal FunctionalityResources() {
		}
		
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrilaDex.Functionality.FunctionalityResources", typeof(FunctionalityResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Funkcjonalność '{0}' została zdefiniowana więcej niż raz..
		/// </summary>
		internal static string FunctionalityDefinedMoreThanOnce {
			get {
				return ResourceManager.GetString("FunctionalityDefinedMoreThanOnce", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to the XML map of functionalities to licences.
		/// </summary>
		internal static string FunctionalityDefinition {
			get {
				return ResourceManager.GetString("FunctionalityDefinition", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Funkcjonalność '{0}' nie jest dostępna..
		/// </summary>
		internal static string FunctionalityIsNotAvailable {
			get {
				return ResourceManager.GetString("FunctionalityIsNotAvailable", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Użytkownik nie ma uprawnień do wykonania operacji '{0}'..
		/// </summary>
		internal static string UserHasNoPermissionToOperation {
			get {
				return ResourceManager.GetString("UserHasNoPermissionToOperation", resourceCulture);
			}
		}
	}
}
