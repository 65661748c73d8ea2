/*
 * Defines serializable exceptions for context errors: a context that may not be undefined, a
 * missing context, a missing entity identified by context and key, and an element with the wrong
 * owner. All but ContextEntityDoesNotExistException keep one extra value beyond their base. Each
 * such class writes that value in GetObjectData after the base data, and reads it back in its
 * protected deserialization constructor. The name it is stored under must match in both places.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs
{
	// http://msdn.microsoft.com/pl-pl/library/ms229064.aspx
  [Serializable]
  public class ContextUndefiningNotAllowedException : ContextException
  {
    /// <summary>
    /// Only kept here and exposed through ContextName; the base receives just the resource message,
    /// not the name.
    /// </summary>
    private string contextName;

    private ContextUndefiningNotAllowedException() : base() { }
    internal ContextUndefiningNotAllowedException(string contextName)
      : base(FContextResources.EX_CTX_UNDEFINING_NOT_ALLOWED)
    {
      this.contextName = contextName;
    }
    protected ContextUndefiningNotAllowedException(
        SerializationInfo info,
        StreamingContext context)
      : base(info, context) 
    {
      // Must use the same name, "contextName", that GetObjectData writes.
      contextName = info.GetString("contextName");
    }

    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      base.GetObjectData(information, context);
      information.AddValue("contextName", contextName);
    }

    #region Properties

    public string ContextName
    {
      get { return contextName; }
    }

    #endregion
  }

  [Serializable]
  public class ContextEntityException : ContextException
  {
    /// <summary>
    /// Built from the constructor's context and key, and exposed only as IContextKey.
    /// </summary>
    private CContextKey contextKey;
    protected ContextEntityException()
      : base()
    {
    }
    /// <summary>
    /// Takes key before context, but CContextKey is constructed with context first, so the order is
    /// swapped when passing them on.
    /// </summary>
    public ContextEntityException(string message, string key, string context)
      : base(message)
    {
      this.contextKey = new CContextKey(context, key);
    }

    protected ContextEntityException(
        SerializationInfo info,
        StreamingContext context)
      : base(info, context)
    {
      // The key is stored as an object, so the round trip depends on CContextKey itself being
      // serializable.
      contextKey = (CContextKey)info.GetValue("contextKey", typeof(CContextKey));
    }

    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      base.GetObjectData(information, context);
      information.AddValue("contextKey", contextKey);
    }

    #region Properties
    public IContextKey ContextKey
    {
      get { return contextKey; }
    }
    #endregion
  }

  [Serializable]
  public class ContextEntityDoesNotExistException : ContextEntityException
  {
    private ContextEntityDoesNotExistException()
      : base() 
    {
    }
    /// <summary>
    /// The formatted message embeds both key and context, and the same two values also become the
    /// stored ContextKey.
    /// </summary>
    public ContextEntityDoesNotExistException(string key, string context)
      : base(
        EVRIVIKUtility.FormatString(
          "Encja konfiguracji o nazwie klucza \"{0}\" w kontekście \"{1}\" nie istnieje",
          key,
          context
        ), key, context
      )
    {
    }

    /// <summary>
    /// With no context given, a fixed placeholder word is used as the context name in both the
    /// message and the stored key.
    /// </summary>
    public ContextEntityDoesNotExistException(string key)
      : this(key, "dowolny")
    {
    }

    /// <summary>
    /// A null ctxKey throws NullReferenceException while the arguments are read, before any base
    /// constructor runs.
    /// </summary>
    public ContextEntityDoesNotExistException(IContextKey ctxKey)
      : this(ctxKey.ContextKey, ctxKey.ContextName)
    {
    }

    protected ContextEntityDoesNotExistException(
        SerializationInfo info,
        StreamingContext context)
      : base(info, context) 
    {
    }

    /// <summary>
    /// Adds nothing of its own, because the key is already written by ContextEntityException.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);
    }
  }

  [Serializable]
  public class ContextNotFoundException : ContextException
  {
    private ContextNotFoundException()
      : base() { }
    /// <summary>
    /// The context name is not part of the message; it is kept only in ctxName.
    /// </summary>
    internal ContextNotFoundException(String contextName)
      : base(FContextResources.EX_CTX_ACCESSDENIED)
    {
      this.ctxName = contextName;
    }
    protected ContextNotFoundException(
        SerializationInfo info,
        StreamingContext context)
      : base(info, context) 
    { 
      // Reads "ContextName" with a capital C, which differs from the undefining exception's
      // "contextName"; each class must read the name it writes.
      ctxName = info.GetString("ContextName");
    }

    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      base.GetObjectData(information, context);
      information.AddValue("ContextName", ctxName);
    }

    #region Properties

    public String ContextName
    {
      get { return ctxName; }
    }

    #endregion

    #region Fields

    private string ctxName;

    #endregion
  }

  [Serializable]
  public class ContextElementWrongOwnerException : ContextException
  {
    private ContextElementWrongOwnerException()
      : base() { }
    /// <summary>
    /// Tolerates a null element or owner by passing the text "null" as message arguments, while
    /// elementKey itself stays a real null.
    /// </summary>
    internal ContextElementWrongOwnerException(IContextElement element)
      : base(FContextResources.EX_CTX_ELEMENT_WRONG_OWNER,
             element != null ? element.Key : "null",
             (element != null && element.Owner != null) ? element.Owner.Name : "null"
            )
    {
      this.elementKey = element != null ? element.Key : null;
    }
    protected ContextElementWrongOwnerException(
        SerializationInfo info,
        StreamingContext context)
      : base(info, context) 
    { 
      // Reads the key under the name "Element", matching GetObjectData.
      elementKey = info.GetString("Element");
    }

    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      base.GetObjectData(information, context);
      information.AddValue("Element", elementKey);
    }

    #region Properties

    /// <summary>
    /// Returns the element's key string, not the element.
    /// </summary>
    public String Element
    {
      get { return elementKey; }
    }
    #endregion

    #region Fields

    private string elementKey;
    #endregion
  }

}
