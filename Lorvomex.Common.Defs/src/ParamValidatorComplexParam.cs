/*
 * Wraps a parameter value whose validity needs more than an equality check, used by
 * CParamValidator through its vcp field. CEnumerableParam first requires a condition the caller
 * computes, then rejects the collection if any element equals a forbidden value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
  public abstract class CValidatorComplexParam : IValidatorComplexParam
  {
    private object param;
    protected CValidatorComplexParam(object param)
    {
      this.param = param;
    }
    #region IValidatorComplexParam Members
    public object PassedValue
    {
      get { return this.param; }
    }

    public abstract bool Valid();
    #endregion
  }

  public sealed class CEnumerableParam : CValidatorComplexParam
  {
    private List<object> forbiddenCollectionValues;
    private bool paramValidityCondition;

    public CEnumerableParam(IEnumerable param, bool paramValidityCondition, params object[] forbiddenCollectionValues)
      : base(param)
    {
      this.paramValidityCondition = paramValidityCondition;
      this.forbiddenCollectionValues = new List<object>();
      // A literal null for the params array gives the list {null}, so any null element makes the
      // collection invalid.
      if (forbiddenCollectionValues != null)
        this.forbiddenCollectionValues.AddRange(forbiddenCollectionValues);
      else
        this.forbiddenCollectionValues.Add(null);
    }

    #region IValidatorComplexParam Members
    public override bool Valid()
    {
      // A false condition, such as props != null for a null props, rejects without enumerating.
      if (paramValidityCondition)
      {
        IEnumerable param = base.PassedValue as IEnumerable;
        // If the condition holds but the value is null, the foreach throws, and because
        // CParamValidator calls Valid() in its constructor, that exception reaches the code
        // building the validator. An explicitly empty forbidden array skips the scan and accepts.
        if (forbiddenCollectionValues.Count > 0)
          foreach (object obj in param)
            if (forbiddenCollectionValues.Contains(obj))
              return false;
        return true;
      }
      else
        return false;
    }

    public new IEnumerable PassedValue
    {
      get { return base.PassedValue as IEnumerable; }
    }
    #endregion
  }
}
