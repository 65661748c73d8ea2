namespace Lorvomex.Common.Application {
	/// <summary>
	/// Klasa generyczna przechowująca parę wartości.
	/// </summary>
	/// <typeparam name="TFirst">Pierwszy typ.</typeparam>
	/// <typeparam name="TSecond">Drugi typ.</typeparam>
	public class Pair<TFirst,TSecond> {
		private TFirst	m_first;
		private TSecond m_second;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="first">Pierwsza wartość (moduł).</param>
		/// <param name="second">Druga wartość (true jeżeli należy załadować moduł).</param>
		public Pair( TFirst first, TSecond second) {
			this.m_first = first;
			this.m_second = second;
		}

		/// <summary>
		/// Pobiera/ustawia wartość pierwszą.
		/// </summary>
		public TFirst First {
			get { return(m_first); }
			set { m_first = value; }
		}

		/// <summary>
		/// Pobiera/ustawia wartość drugą.
		/// </summary>
		public TSecond Second {
			get { return(m_second); }
			set { m_second = value; }
		}
	}
}
