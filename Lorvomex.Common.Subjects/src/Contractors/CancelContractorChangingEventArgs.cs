/*
 * Event arguments for a cancellable contractor change, holding an original contractor, a changed
 * contractor or only an identifier, depending on the constructor used. Missing values are filled
 * lazily on first read and then cached in the fields. A missing side is copied from the other one,
 * or fetched through FContractors.GetContractor when only a non-empty identifier is known.
 * ContractorId prefers the contractor objects over the stored identifier.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects.Contractors
{
  #region CancelContractorChangingEventArgs

  /// <remarks>
  /// Is permitted to create with null argument(s) when using a constructor with TestOnly.
  /// </remarks>
  public class CancelContractorChangingEventArgs: EVRIVIKCancelDataChangingEventArgs
  {
    private IContractor originalContractor;
    private IContractor   contractor;
    /// <summary>
    /// Keeps CIdentifier.Empty when a constructor that takes contractor objects is used, so
    /// ContractorId then depends on those objects.
    /// </summary>
    private IIdentifier   contractorId = CIdentifier.Empty;

    public CancelContractorChangingEventArgs(IIdentifier contractorId, DataChangeType changeType) 
      : base(changeType, true) // testOnly = true forced for consistency!
    {
      this.contractorId = contractorId;
    }
    
    /// <summary>
    /// Unlike the identifier-only overload above, this one lets the caller choose testOnly.
    /// </summary>
    public CancelContractorChangingEventArgs(IIdentifier contractorId, DataChangeType changeType, bool testOnly) 
      : base(changeType, testOnly)
    {
      this.contractorId           = contractorId;
    }

    public CancelContractorChangingEventArgs(IContractor originalContractor, IContractor contractor, DataChangeType dcht) 
      : base(dcht, true) // testOnly = true forced for consistency!
    {
      this.originalContractor = originalContractor;
      this.contractor           = contractor;
    }

    public CancelContractorChangingEventArgs(IContractor originalContractor, DataChangeType dcht) 
      : base(dcht, true) // testOnly = true forced for consistency!
    {
      this.originalContractor = originalContractor;
      // Left null so that the Contractor getter builds it later as a copy of the original.
      this.contractor   = null;
    }

    public CancelContractorChangingEventArgs(IContractor originalContractor, DataChangeType dcht, bool testOnly) 
      : base(dcht, testOnly)
    {
      this.originalContractor = originalContractor;
      this.contractor   = null;
    }

    /// <summary>
    /// Precedence is the original contractor, then the changed one, then the stored identifier, so
    /// a contractor object's Id always wins over contractorId.
    /// </summary>
    public IIdentifier ContractorId { 
      get 
      {
        if (originalContractor != null)        return originalContractor.Id;
        if (contractor         != null)        return contractor.Id;
        return contractorId;
      }
    }

    public IContractor OriginalContractor
    {
      get 
      {
        // The else belongs to the inner if, so a copy of contractor is used when it exists and the
        // lookup by identifier is used only when it does not; either result is cached.
        if (originalContractor == null)
        if (contractor != null)
          originalContractor = new CContractor(contractor);
        else if (!CIdentifier.IsNullOrEmpty(contractorId))
          EVRIVIKUtility.Verify(FContractors.GetContractor(contractorId, out originalContractor));

        return originalContractor;
      }
      internal set
      {
        // Replacing the original also changes what ContractorId returns, because that getter
        // checks this field first.
        this.originalContractor = value;
      }
    }
    public IContractor Contractor
    {
      get 
      {
        // Copies the raw original field, not the OriginalContractor property, so with only an
        // identifier this getter makes its own lookup and caches a separate instance.
        if (contractor == null)
          if (originalContractor != null)
            contractor = new CContractor(originalContractor);
          else if (!CIdentifier.IsNullOrEmpty(contractorId))
            EVRIVIKUtility.Verify(FContractors.GetContractor(contractorId, out contractor));
              
        return contractor;
      }
    }
  }
  #endregion // CancelContractorChangingEventArgs
}
