using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application {
	/// <summary>
	/// Argumenty zdazenia <see cref="FCommonServer.MessageEvent"/>
	/// </summary>
	public class MessageEventArgs : EventArgs {
		private string msg;

		/// <summary>
		/// The constructor is internal, so only this assembly can create these args.
		/// </summary>
		internal MessageEventArgs(string msg) {
			this.msg = msg;
		}

		/// <summary>
		/// Pobiera/ustawia treść wiadomości.
		/// </summary>
		public string Message {
			get { return msg; }
			set { msg = value; }
		}
	}
	/// <summary>
	/// Argumenty zdarzenia załadowania modułu <see cref="FCommonServer.LoadModule"/>
	/// </summary>
	public class CancelExternalModuleEventArgs : CancelEventArgs {
		private List<Pair<IModuleToLoad,bool>> modList;
		/// <summary>
		/// Lista modułów do załadowania. Element <see cref="Pair&lt;TFirst,TSecond&gt;"/> TFirst określa moduł a TSecond jego stan wyboru do załadowania.
		/// </summary>
		public List<Pair<IModuleToLoad, bool>> ModList
		{
			get { return modList; }
		}
		/// <summary>
		/// Funkcja wybiera moduł do dalszego załadowania.
		/// </summary>
		/// <param name="i">Index od 0 do liczby elementów <see cref="CancelExternalModuleEventArgs.ModList"/></param>
		/// <param name="b">Czy włączyć</param>
		/// <returns>FALSE gdy indeks jest poza zakresem.</returns>
		public bool SetCancelModule(int i, bool b) {
			// An index of Count or more returns false and changes nothing.
			if (i >= modList.Count)
				return false;
			modList[i].Second = b;
			return true;
		}

		/// <summary>
		/// Every module starts with Second = true (selected for loading). Handlers deselect entries
		/// by index.
		/// </summary>
		internal CancelExternalModuleEventArgs(List<IModuleToLoad> NotSignedModules) {
			modList = new List<Pair<IModuleToLoad, bool>>();
			foreach (IModuleToLoad m in NotSignedModules) {
				modList.Add(new Pair<IModuleToLoad,bool>(m,true));
			}
		}
	}
}
