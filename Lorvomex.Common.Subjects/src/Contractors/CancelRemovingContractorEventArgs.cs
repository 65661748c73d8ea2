/*
 * Obsolete contractor event arguments, each carrying one value given to an internal constructor
 * and exposed read-only. The cancellable "before" variants derive from EVRIVIKCancelEventArgs, and
 * the after-the-fact notifications derive from plain EventArgs. Only the adding-cancellation
 * variant carries a whole contractor; every other variant carries just its identifier.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Contractors
{
	#region Warnings

	[ObsoleteFrom("13.0.15.0")]
  public class CancelRemovingContractorEventArgs: EVRIVIKCancelEventArgs
	{
		#region Own members

		private IIdentifier contractorId;

		internal CancelRemovingContractorEventArgs(IIdentifier contractorId)
		{
			this.contractorId = contractorId;
		}

		public IIdentifier ContractorId
		{
			get
			{
				return contractorId;
			}
		}
		#endregion
	}

  [ObsoleteFrom("13.0.15.0")]
	public class CancelAddingContractorEventArgs: EVRIVIKCancelEventArgs
	{
		#region Own members

		/// <summary>
		/// Holds the whole contractor because it has not been added yet, while
		/// AddedContractorEventArgs carries only an identifier.
		/// </summary>
		private IContractor contractor;

		internal CancelAddingContractorEventArgs(IContractor contractor)
		{
			this.contractor = contractor;
		}

		public IContractor Contractor
		{
			get
			{
				return contractor;
			}
		}
		#endregion
	}

	#endregion // Warnings

	#region Notifications

  [ObsoleteFrom("13.0.15.0")]
	public class RemovedContractorEventArgs: EventArgs
	{
		#region Own members

		private IIdentifier contractorId;

		internal RemovedContractorEventArgs(IIdentifier contractorId)
		{
			this.contractorId = contractorId;
		}

		public IIdentifier ContractorId
		{
			get
			{
				return contractorId;
			}
		}
		#endregion
	}

  [ObsoleteFrom("13.0.15.0")]
	public class AddedContractorEventArgs: EventArgs
	{
		#region Own members

		private IIdentifier contractorId;

		internal AddedContractorEventArgs(IIdentifier contractorId)
		{
			this.contractorId = contractorId;
		}

		public IIdentifier ContractorId
		{
			get
			{
				return contractorId;
			}
		}
		#endregion
	}

  [ObsoleteFrom("13.0.15.0")]
	public class ModifiedContractorEventArgs: EventArgs
	{
		#region Own members

		private IIdentifier contractorId;

		internal ModifiedContractorEventArgs(IIdentifier contractorId)
		{
			this.contractorId = contractorId;
		}

		public IIdentifier ContractorId
		{
			get
			{
				return contractorId;
			}
		}
		#endregion
	}
  
  #endregion // Notifications

 
}
