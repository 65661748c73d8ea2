using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Collektia kontekstów.
	/// </summary>
	/// <remarks>
	/// Kontekst jest zbiorem elementów dostępnych wewnątrz klientów,
	/// skojarzonych z procedurami.
	/// </remarks>
	internal class Contexts : SortedDictionary<string, IContext>, IDisposable
	{
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="defaultContexts">Domyslne konteksty</param>
		public Contexts( params string[] defaultContexts )
		{
			// Each default name gets its own ContextEx with a dispatch pool factor of 2. A
			// repeated name makes Add throw ArgumentException, and the contexts created before it
			// are not disposed.
			lock( this )
			{
				for( int i = 0; i < defaultContexts.Length; i++ )
				{
					Add( defaultContexts[i], new ContextEx( defaultContexts[i], 2 ) );
				}
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			lock( this )
			{
				// Disposes every context, but the dictionary keeps its entries afterwards, so any
				// later lookup returns a disposed context that throws ObjectDisposedException.
				foreach( var val in Values )
				{
					val.Dispose();
				}
			}
		}

		#endregion
	}
}
