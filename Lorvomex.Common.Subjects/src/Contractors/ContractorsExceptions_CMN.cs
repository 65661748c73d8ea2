/*
 * Contractor-specific exceptions and warnings that record the contractor or user involved and
 * carry it across serialization. Each class writes its extra fields in GetObjectData under fixed
 * keys, after calling the base version, and reads them back by the same keys in its protected
 * serialization constructor. The key strings must match exactly on both sides, or deserialization
 * fails. Messages come from FContractorsResource entries, formatted by the base classes with the
 * identifier or name passed in.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Contractors
{
  [Serializable]
  public class ContractorNotRemovedBecauseOfRefsException : NotRemovedBecauseOfRefsException
  {
    private IIdentifier contractorId;

    /// <summary>
    /// Private, so outside code cannot create the exception without a contractor identifier.
    /// </summary>
    private ContractorNotRemovedBecauseOfRefsException() { }

    /// <summary>
    /// The contractor name and the referencing applications go to the base message; only the
    /// identifier is kept here.
    /// </summary>
    public ContractorNotRemovedBecauseOfRefsException(IIdentifier contractorId, string name, params string[] apps)
      : base(FContractorsResource.ContractorNotRemovedBecauseOfRefs, name, apps)
    {
      this.contractorId = contractorId;
    }
    
    protected ContractorNotRemovedBecauseOfRefsException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // Reads the value stored under "ContractorId" by GetObjectData below; the two key strings
      // must stay identical.
      contractorId = (IIdentifier)info.GetValue("ContractorId", typeof(IIdentifier));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);

      info.AddValue("ContractorId", ContractorId);
    }
    public IIdentifier ContractorId
    {
      get { return contractorId; }
    }
  }

  [Serializable]
  public class ContractorNotFoundException : ObjectNotFoundException
  {
    private IIdentifier contractorId;

    private ContractorNotFoundException() { }

    /// <summary>
    /// The identifier is passed both to the base, for the message, and to this class's own field.
    /// </summary>
    internal ContractorNotFoundException(IIdentifier contractorId)
      : base(FContractorsResource.EX_CONTRACTOR_NOT_FOUND, contractorId)
    {
      this.contractorId = contractorId;
    }

    protected ContractorNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      contractorId = (IIdentifier)info.GetValue("ContractorId", typeof(IIdentifier));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);

      info.AddValue("ContractorId", ContractorId);
    }
    public IIdentifier ContractorId
    {
      get { return contractorId; }
    }
  }

  #region Warnings

  [Serializable]
  public class ContractorNotFoundWarning : ObjectNotFoundWarning
  {
    private IIdentifier contractorId;

    private ContractorNotFoundWarning() { }

    /// <summary>
    /// Uses the same resource message as ContractorNotFoundException but derives from a warning
    /// base.
    /// </summary>
    internal ContractorNotFoundWarning(IIdentifier contractorId)
      : base(FContractorsResource.EX_CONTRACTOR_NOT_FOUND, contractorId)
    {
      this.contractorId = contractorId;
    }

    protected ContractorNotFoundWarning(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      contractorId = (IIdentifier)info.GetValue("ContractorId", typeof(IIdentifier));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);

      info.AddValue("ContractorId", ContractorId);
    }

    public IIdentifier ContractorId
    {
      get { return contractorId; }
    }
  }

  [Serializable]
  public class RemovingContractorNotFoundWarning : RemovingObjectNotFoundWarning
  {
    private IIdentifier contractorId;

    private RemovingContractorNotFoundWarning() { }

    /// <summary>
    /// Same message as the other not-found types; only the base type marks it as occurring during
    /// removal.
    /// </summary>
    internal RemovingContractorNotFoundWarning(IIdentifier contractorId)
      : base(FContractorsResource.EX_CONTRACTOR_NOT_FOUND, contractorId)
    {
      this.contractorId = contractorId;
    }

    protected RemovingContractorNotFoundWarning(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      contractorId = (IIdentifier)info.GetValue("ContractorId", typeof(IIdentifier));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);

      info.AddValue("ContractorId", ContractorId);
    }

    public IIdentifier ContractorId
    {
      get { return contractorId; }
    }
  }

  #endregion // Warnings

  /// <summary>
  /// Abstract base for failed contractor operations, recording which user ran the operation and its
  /// shortcut and name.
  /// </summary>
  [Serializable]
  public abstract class ContractorsOperationException : ContractorsException
  {
    #region Own members

    private IIdentifier userId;

    public IIdentifier UserId
    {
      get { return userId; }
      // The setters allow these values to be filled in after construction, for example when the
      // user is known only later.
      set { userId = value; }
    }

    private string operationShortcut;

    public string OperationShortcut
    {
      get { return operationShortcut; }
      set { operationShortcut = value; }
    }

    private string operationName;

    public string OperationName
    {
      get { return operationName; }
      set { operationName = value; }
    }

    #endregion

    #region Constructors

    protected ContractorsOperationException()
    {
    }

    protected ContractorsOperationException(IIdentifier userId,
      string operationShortcut, string operationName, string message, params object[] p)
      : base(message, p)
    {
      this.userId            = userId;
      this.operationShortcut = operationShortcut;
      this.operationName     = operationName;
    }

    /// <summary>
    /// Delegates with CIdentifier.Empty as the user.
    /// </summary>
    protected ContractorsOperationException(string operationShortcut,
      string operationName, string message, params object[] p)
      : this(CIdentifier.Empty, operationShortcut, operationName, message, p)
    {
    }

    /// <summary>
    /// Chains through the overload above, so new X("Delete", msg) ends with userId
    /// CIdentifier.Empty, shortcut "" and operation name "Delete".
    /// </summary>
    protected ContractorsOperationException(string operationName, string message, params object[] p)
      : this("", operationName, message, p)
    {
    }

    #endregion

    #region Boring stuff

    /// <summary>
    /// Restores the three fields written by GetObjectData; a subclass with fields of its own must
    /// chain to this constructor and to GetObjectData in the same way.
    /// </summary>
    protected ContractorsOperationException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      userId            = (IIdentifier)info.GetValue("UserId", typeof(IIdentifier));
      operationShortcut = (string)info.GetValue("OperationShortcut", typeof(string));
      operationName     = (string)info.GetValue("OperationName", typeof(string));
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);

      info.AddValue("UserId", UserId);
      info.AddValue("OperationShortcut", OperationShortcut);
      info.AddValue("OperationName", OperationName);
    }

    #endregion
  }
}
