/*
 * Event arguments for a dictionary change that carry the changed IDict with the id and change type
 * passed to the base class.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	[Serializable]
	public class DictionaryEventArgs : DataChangedEventArgs
	{
		/// <summary>
		/// d must be non-null, because its Id is read for the base class.
		/// </summary>
		internal DictionaryEventArgs(IDict d, DataChangeType ct)
			: base(d.Id, ct)
		{
			m_d = d;
		}

		public IDict Dictionary
		{
			get { return m_d; }
		}

		private IDict m_d;



		public DictionaryEventArgs(DictionaryEventArgs dataChangedEventArgs)
			: base(dataChangedEventArgs)
		{
			m_d = dataChangedEventArgs.Dictionary;
		}
	}
}
