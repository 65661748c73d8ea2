/*
 * Holds one named argument with its value and decides whether it is valid, in one of three ways:
 * the value must not be in a list of forbidden values, an IValidatorComplexParam's Valid()
 * decides, or the caller passes the verdict as a bool. CheckValid works the verdict out once and
 * stores it in valid, and Valid() only returns it. EVRIVIKParamsValidator.Validate then reads
 * Valid() together with ParamName and UserInfo.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
  [Serializable]
  public class CParamValidator : IParamValidator, ICopyFrom
  {
    private string paramName;
    private object passedValue;
    private string userInfo;
    /// <summary>
    /// Null when validity comes from a bool or from vcp. CheckValid tests this list first, so a
    /// non-null list takes precedence over vcp.
    /// </summary>
    private List<object> forbiddenValues;
    private IValidatorComplexParam vcp;
    private bool valid;

    public CParamValidator(IParamValidator srcValidator)
    {
      CopyFrom(srcValidator);
    }

    public CParamValidator(string paramName, object passedValue, params object[] forbiddenValues)
    {
      this.paramName = paramName;
      this.passedValue = passedValue;
      this.forbiddenValues = new List<object>();
      // A literal null for the params array, as in new CParamValidator("obj", obj, null), binds to
      // the array itself. The list then becomes {null}, so the only rejected value is null.
      if (forbiddenValues != null)
        this.forbiddenValues.AddRange(forbiddenValues);
      else
        this.forbiddenValues.Add(null);
      vcp = null;
      CheckValid();
    }

    public CParamValidator(string paramName, object passedValue, bool validityCondition)
    {
      this.paramName = paramName;
      this.passedValue = passedValue;
      this.forbiddenValues = null;
      // The bool verdict is stored as given and CheckValid is not called, because with no list and
      // no vcp it would reset valid to true.
      valid = validityCondition;
    }

    public CParamValidator(string paramName, string userInfo, object passedValue, bool validityCondition)
    {
      this.paramName = paramName;
      this.passedValue = passedValue;
      this.forbiddenValues = null;
      this.userInfo = userInfo;
      valid = validityCondition;
    }

    public CParamValidator(string paramName, IValidatorComplexParam validatorParam)
    {
      if (validatorParam == null)
        throw new ArgumentException("Nieprawidłowy parametr 'validatorParam'");
      this.paramName = paramName;
      vcp = validatorParam;
      // The complex param owns the value, and CheckValid below calls vcp.Valid() right away, so
      // any exception from that check comes out of this constructor.
      this.passedValue = vcp.PassedValue;
      this.forbiddenValues = null;
      CheckValid();
    }

    protected void CheckValid()
    {
      if (this.forbiddenValues != null)
        valid = (!forbiddenValues.Contains(passedValue));
      else
        if (this.vcp != null)
          this.valid = this.vcp.Valid();
        else
          this.valid = true;
    }

    #region IParamValidator Members

    public string ParamName
    {
      get { return paramName; }
      private set { paramName = value; }
    }

    public object PassedValue
    {
      get { return passedValue; }
      private set
      {
        passedValue = value;
        CheckValid();
      }
    }

    public string UserInfo 
    { 
      get { return userInfo; }
    }

    public object[] ForbiddenValues
    {
      get { return forbiddenValues == null ? null : forbiddenValues.ToArray(); }
      private set
      {
        if (value != null)
        {
          if (forbiddenValues == null)
            forbiddenValues = new List<object>();
          forbiddenValues.Clear();
          forbiddenValues.AddRange(value);
          CheckValid();
        }
      }
    }

    public IValidatorComplexParam ComplexParamValidator
    {
      get { return vcp; }
    }

    public bool Valid()
    {
      return valid;
    }

    #endregion

    #region ICopyFrom Members

    public void CopyFrom(object source)
    {
      IParamValidator pv = source as IParamValidator;
      if (pv == null)
        throw new Exception("Oj czas na łzy...");
      // Order matters: the PassedValue setter runs CheckValid while forbiddenValues may still be
      // null, giving a provisional true. The ForbiddenValues setter then runs CheckValid again,
      // but only when the source list is non-null.
      this.ParamName = pv.ParamName;
      this.PassedValue = pv.PassedValue;
      this.ForbiddenValues = pv.ForbiddenValues;
    }

    #endregion
  }
}
