/*
 * Event data for a cancelable dictionary change that carries the dictionary before and after the
 * change, and hands the change type and test-only flag to the base class.
 */
using System;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.StructTree.Struct
	{
	public class CancelDictionaryChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
		{
		private IDict oldDict;
		private IDict newDict;
		
		/// <summary>
		/// Chains to the four-argument constructor with testOnly set to true.
		/// </summary>
		public CancelDictionaryChangingEventArgs
			(IDict oldDict,
			IDict newDict,
			DataChangeType changeType)
			: this(oldDict, newDict, changeType, true)
			{
			}
		
		public CancelDictionaryChangingEventArgs
			(IDict oldDict,
			IDict newDict,
			DataChangeType changeType,
			Boolean testOnly) : base(changeType, testOnly)
			{
			this.newDict = newDict;
			this.oldDict = oldDict;
			}

		public IDict OldDict
			{
			get { return oldDict; }
			}

		public IDict NewDict
			{
			get { return newDict; }
			}
		}
	}
