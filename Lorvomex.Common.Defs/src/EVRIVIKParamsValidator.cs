/*
 * Runs a list of parameter validators and gathers every failure into one CResult named by the
 * action, which callers then check through Success. Each name is reported at most once: after a
 * failure it is added to paramsOK, and later validators with the same name are skipped. An
 * exception while checking one validator is recorded as a rules-check failure and the loop goes
 * on. A null validators array fails at Length and lands in the outer catch as a critical error.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs
{
  public static class EVRIVIKParamsValidator
  {
    public static CResult Validate(string actionName, params IParamValidator[] validators)
    {
      CResult result = new CResult(actionName);
      try
      {
        List<string> paramsOK = new List<string>();
        if (validators.Length > 0)
        {
          foreach (IParamValidator pv in validators)
          {
            try
            {
              if ((!paramsOK.Contains(pv.ParamName)) && (!pv.Valid()))
              {
                result.Add(new EVRIVIKParametersValidationFailedException(pv, new CallerInfo(1)));
                if (!string.IsNullOrEmpty(pv.UserInfo))
                  result.AddInfo(pv.UserInfo);
                paramsOK.Add(pv.ParamName);
              }
            }
            catch (Exception ex)
            {
              result.Add(new EVRIVIKValidationRulesCheckFailedException(pv.ParamName, ex));
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(new EVRIVIKParamsValidatorCriticalException(ex));
      }
      return result;
    }
  }
}
