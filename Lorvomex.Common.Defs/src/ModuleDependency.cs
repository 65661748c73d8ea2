using System;
namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Określa zależność od jakiegoś modułu.
	/// </summary>
	public sealed class ModuleDependency
	{
		/// <summary>
		/// Set only through the constructors; all setters are private, so a dependency never
		/// changes after it is created.
		/// </summary>
		private IModule moduleDefined;
		/// <summary>
		/// The string constructors parse this with new Guid(string), which throws FormatException
		/// for malformed text and ArgumentNullException for null.
		/// </summary>
		private Guid moduleDependent;
		private ModuleDependencyOrder order;
		private ModuleDependencyPresence presence = ModuleDependencyPresence.Required;

		/// <summary>
		/// Tworzy nowy obiekt definiujący zależność.
		/// </summary>
		/// <param name="currentModule">Moduł definiujący daną zależność.</param>
		/// <param name="moduleDependent">Moduł, o którego istnienie zależy bierzący moduł.</param>
		/// <param name="order">Kolejność inicjalizacji modułów</param>
		/// <param name="presence">Informuje, czy moduł musi być obecny.</param>
		public ModuleDependency(IModule currentModule, Guid moduleDependent, ModuleDependencyOrder order, ModuleDependencyPresence presence)
		{
			// Every overload ends here. Constructors without an order default to Before, and those
			// without a presence default to Required.
			ModuleDefined = currentModule;
			ModuleDependent = moduleDependent;
			Order = order;
			Presence = presence;
		}

		/// <summary>
		/// Tworzy nowy obiekt definiujący zależność.
		/// </summary>
		/// <param name="currentModule">Moduł definiujący daną zależność.</param>
		/// <param name="moduleDependent">Moduł, o którego istnienie zależy bierzący moduł.</param>
		/// <param name="order">Kolejność inicjalizacji modułów</param>
		/// <param name="presence">Informuje, czy moduł musi być obecny.</param>
		public ModuleDependency(IModule currentModule, String moduleDependent, ModuleDependencyOrder order, ModuleDependencyPresence presence)
			: this(currentModule, new Guid(moduleDependent), order, presence)
		{
		}

		/// <summary>
		/// Tworzy nowy obiekt definiujący zależność.
		/// </summary>
		/// <param name="currentModule">Moduł definiujący daną zależność.</param>
		/// <param name="moduleDependent">Moduł, o którego istnienie zależy bierzący moduł.</param>
		public ModuleDependency(IModule currentModule, Guid moduleDependent)
			: this(currentModule, moduleDependent, ModuleDependencyOrder.Before, ModuleDependencyPresence.Required)
		{
		}

		/// <summary>
		/// Tworzy nowy obiekt definiujący zależność.
		/// </summary>
		/// <param name="currentModule">Moduł definiujący daną zależność.</param>
		/// <param name="moduleDependent">Moduł, o którego istnienie zależy bierzący moduł.</param>
		public ModuleDependency(IModule currentModule, String moduleDependent)
			: this(currentModule, moduleDependent, ModuleDependencyPresence.Required)
		{
		}

		/// <summary>
		/// Tworzy nowy obiekt definiujący zależność.
		/// </summary>
		/// <param name="currentModule">Moduł definiujący daną zależność.</param>
		/// <param name="moduleDependent">Moduł, o którego istnienie zależy bierzący moduł.</param>
		/// <param name="presence">Informuje, czy moduł musi być obecny.</param>
		public ModuleDependency(IModule currentModule, String moduleDependent, ModuleDependencyPresence presence)
			: this(currentModule, new Guid(moduleDependent), ModuleDependencyOrder.Before, presence)
		{
		}

		/// <summary>
		/// Tworzy nowy obiekt definiujący zależność.
		/// </summary>
		/// <param name="currentModule">Moduł definiujący daną zależność.</param>
		/// <param name="moduleDependent">Moduł, o którego istnienie zależy bierzący moduł.</param>
		/// <param name="presence">Informuje, czy moduł musi być obecny.</param>
		public ModuleDependency(IModule currentModule, Guid moduleDependent, ModuleDependencyPresence presence)
			: this(currentModule, moduleDependent, ModuleDependencyOrder.Before, presence)
		{
		}

		/// <summary>
		/// Pobiera moduł definiujący tę zależność.
		/// </summary>
		public IModule ModuleDefined
		{
			get { return this.moduleDefined; }
			private set { this.moduleDefined = value; }
		}

		/// <summary>
		/// Pobiera moduł, o którego istnienie ten moduł zależy.
		/// </summary>
		public Guid ModuleDependent
		{
			get { return this.moduleDependent; }
			private set { this.moduleDependent = value; }
		}

		/// <summary>
		/// Pobiera lub ustawa, czy ten moduł wymagany dla bierzącego modułu, czy też nie.
		/// </summary>
		public ModuleDependencyPresence Presence
		{
			get { return presence; }
			private set { this.presence = value; }
		}

		/// <summary>
		/// Pobiera lub ustawia kolejność inicjalizacji modułów.
		/// </summary>
		public ModuleDependencyOrder Order
		{
			get { return this.order; }
			private set { this.order = value; }
		}

		/// <summary>
		/// Zwraca kod mieszania dla tego obiektu.
		/// </summary>
		/// <returns>Kod mieszania danego obiektu.</returns>
		public override int GetHashCode()
		{
			// Only the dependent Guid and the presence feed the hash, so dependencies that differ
			// only in Order or ModuleDefined hash alike.
			return this.moduleDependent.GetHashCode() ^ this.presence.GetHashCode();
		}

		/// <summary>
		/// Zwraca reprezentację w postaci napisu dla danego obiektu.
		/// </summary>
		/// <returns>Napis reprezentujący dany obiekt.</returns>
		public override String ToString()
		{
			// ModuleDefined is left out, so the text shows only the target Guid, the order and the
			// presence.
			return String.Format("Zależność od modułu o Guid '{0}' o kolejności '{1}' i wymagalności '{2}'", ModuleDependent, Order, Presence);
		}
	}
}
