/*
 * Saves and restores chosen properties of an object through FConfig. The object's type is searched
 * for DaltedorParametrizedAttribute, inherited ones included. For each attribute, the single
 * DaltedorParametersCollector kept under C_PARAMS_COLLECTOR_CFG_KEY in that attribute's StoreScope
 * is fetched or created. StoreObject or LoadObject then picks a key from the parametrization level
 * and has the collector collect or restore the listed properties. Every step adds to one result
 * and returns at the first failure, and when FConfig is not initialized only a warning comes back.
 */
using System;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs
{
  public static class FParametersHelper
  {
    [ObsoleteFrom("15.0.508.0")]
    [Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
    private const string TRACE_ID = "FParametersHelper";
    /// <summary>
    /// Fixed config entity name used by both store and load, so within a given scope they reach the
    /// same collector.
    /// </summary>
    private const string C_PARAMS_COLLECTOR_CFG_KEY = "DaltedorParametersCollector_{17442A99-A095-4fcf-8CAC-461CBBDD269E}";
    public static IResult StoreObjectParameters(object obj)
    {
      // The forbidden list here is {null}, so this only rejects a null obj.
      var result = EVRIVIKParamsValidator.Validate(ParametrizationResources.StoreObjectParameters, new CParamValidator("obj", obj, null));
      if (!result.Success)
        return result;
      try
      {
        // An uninitialized config is not treated as an error: the result gets a warning and
        // nothing is stored.
        if (!FConfig.Initialized)
        {
          string info = FConfigResources.WN_PARAMETERS_NOT_STORED__CONFIG_NOT_INITED;
          FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "ObjectParametrization.StoreParameters", info);
          result.Add(new EVRIVIKWarning(info));
          return result;
        }
        // An object declaring Suppress for itself skips every attribute. StoreObject also returns
        // early for Suppress, which covers the case where only the attribute says so.
        if ((obj is IDaltedorParametrizedObject) && ((obj as IDaltedorParametrizedObject).ParametrizationLevel == ParametrizationLevel.Suppress))
          return result;
        var t = obj.GetType();
        var attrs = (DaltedorParametrizedAttribute[])t.GetCustomAttributes(typeof(DaltedorParametrizedAttribute), true);
        if ((attrs != null) && (attrs.Length != 0))
        {
          foreach (var attr in attrs)
          {
            bool exists;
            result.Add(FConfig.EntityExists(C_PARAMS_COLLECTOR_CFG_KEY, attr.StoreScope, out exists));
            if (!result.Success)
              return result;
            DaltedorParametersCollector collector;
            // A scope with no collector yet gets a new empty one defined in config.
            if (!exists)
            {
              collector = new DaltedorParametersCollector();
              result.Add(FConfig.DefineEntity(C_PARAMS_COLLECTOR_CFG_KEY, collector, attr.StoreScope));
              if (!result.Success)
                return result;
            }
            else
            {
              result.Add(FConfig.GetEntityValue<DaltedorParametersCollector>(C_PARAMS_COLLECTOR_CFG_KEY, attr.StoreScope, out collector));
              if (!result.Success)
                return result;
              // An entity that exists but holds null is replaced by an empty collector, which
              // SetEntityValue below then saves.
              if (collector == null)
                collector = new DaltedorParametersCollector();
            }

            // IDaltedorParametrizedObject supplies its own class and instance ids, while any other
            // object is keyed by type full name and hash code.
            if (obj is IDaltedorParametrizedObject)
              result.Add(StoreObject<IDaltedorParametrizedObject>(collector, attr.Level, (IDaltedorParametrizedObject)obj, attr.PropertyNames, ExtractKeyFromIParametrizedObject));
            else
              result.Add(StoreObject<object>(collector, attr.Level, obj, attr.PropertyNames, ExtractKeyFromObject));
            // The collector is written back under the same scope after each attribute, before the
            // next attribute is handled.
            result.Add(FConfig.SetEntityValue(C_PARAMS_COLLECTOR_CFG_KEY, collector, attr.StoreScope));
            if (!result.Success)
              return result;
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
    
    /// <summary>
    /// Lets StoreObject and LoadObject get both candidate keys without knowing what kind of object
    /// they hold.
    /// </summary>
    private delegate void KeyExtractionMethod<ObjectType>(ObjectType obj, out string objectClassIdKey, out string objectInstanceIdKey);

    private static void ExtractKeyFromObject(object obj, out string objectClassIdKey, out string objectInstanceIdKey)
    {
      objectClassIdKey = obj.GetType().FullName;
      // The instance key is the hash code as text, so two objects whose GetHashCode returns the
      // same number share one per-instance entry.
      objectInstanceIdKey = obj.GetHashCode().ToString();
    }

    private static void ExtractKeyFromIParametrizedObject(IDaltedorParametrizedObject obj, out string objectClassIdKey, out string objectInstanceIdKey)
    {
      objectClassIdKey = obj.ObjectClassId;
      objectInstanceIdKey = obj.ObjectInstanceId;
    }

    private static IResult StoreObject<ObjectType>(DaltedorParametersCollector collector, ParametrizationLevel paramLevel, ObjectType obj, string[] props, KeyExtractionMethod<ObjectType> keyExtractionMethod)
    {
      // props passes only if it is non-null and holds no null names: the condition is props !=
      // null, and CEnumerableParam's forbidden list is {null}.
      var result = EVRIVIKParamsValidator.Validate("StoreParametrizedObject", new CParamValidator("collector", collector, null), new CParamValidator("obj", obj, null), new CParamValidator("props", new CEnumerableParam(props, (props != null), null)));
      if (!result.Success)
        return result;
      try
      {
        string objectClassIdKey, objectInstanceIdKey;
        // Both keys are computed up front, and the level below decides which one is used.
        keyExtractionMethod(obj, out objectClassIdKey, out objectInstanceIdKey);

        // ObjectInheritLevel override's AttributeLevel
        if (obj is IDaltedorParametrizedObject)
        {
          // Example: attribute level PerClass with object level PerInstance gives paramKey =
          // ObjectInstanceId. If the object says DoesntMatter, the attribute's PerClass stays and
          // ObjectClassId is used.
          var specificLevel = (obj as IDaltedorParametrizedObject).ParametrizationLevel;
          if (specificLevel != ParametrizationLevel.DoesntMatter)
            paramLevel = specificLevel;
        }
        string paramKey = string.Empty;
        switch (paramLevel)
        {
          case ParametrizationLevel.PerClass:
            paramKey = objectClassIdKey;
            break;
          case ParametrizationLevel.PerInstance:
            paramKey = objectInstanceIdKey;
            break;
          // Returns the validated result without touching the collector.
          case ParametrizationLevel.Suppress:
            return result;
          // Any other level, including DoesntMatter left over from the attribute, throws. The
          // catch below adds the exception to the result instead of letting it escape.
          default: throw new Exception("Fatal. Unsupported parametrizationSensivity mode");
        }

        result.Add(collector.CollectObject(paramKey, obj, props));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Mirrors StoreObjectParameters but restores values, and never calls SetEntityValue. A missing
    /// collector is still defined in config, empty.
    /// </summary>
    public static IResult LoadObjectParameters(object obj)
    {
      var result = EVRIVIKParamsValidator.Validate(ParametrizationResources.LoadObjectParameters, new CParamValidator("obj", obj, null));
      if (!result.Success)
        return result;
      try
      {
        if (!FConfig.Initialized)
        {
          string info = FConfigResources.WN_PARAMETERS_NOT_STORED__CONFIG_NOT_INITED;
          FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "ObjectParametrization.LoadParameters", info);
          result.Add(new EVRIVIKWarning(info));
          return result;
        }
        if ((obj is IDaltedorParametrizedObject) && ((obj as IDaltedorParametrizedObject).ParametrizationLevel == ParametrizationLevel.Suppress))
          return result;

        var t = obj.GetType();
        var attrs = (DaltedorParametrizedAttribute[])t.GetCustomAttributes(typeof(DaltedorParametrizedAttribute), true);
        if ((attrs != null) && (attrs.Length != 0))
        {
          foreach (var attr in attrs)
          {
            bool exists;
            result.Add(FConfig.EntityExists(C_PARAMS_COLLECTOR_CFG_KEY, attr.StoreScope, out exists));
            if (!result.Success)
              return result;
            DaltedorParametersCollector collector;
            if (!exists)
            {
              collector = new DaltedorParametersCollector();
              result.Add(FConfig.DefineEntity(C_PARAMS_COLLECTOR_CFG_KEY, collector, attr.StoreScope));
              if (!result.Success)
                return result;
            }
            else
            {
              result.Add(FConfig.GetEntityValue<DaltedorParametersCollector>(C_PARAMS_COLLECTOR_CFG_KEY, attr.StoreScope, out collector));
              if (!result.Success)
                return result;
              if (collector == null)
                collector = new DaltedorParametersCollector();
            }
            if (obj is IDaltedorParametrizedObject)
              result.Add(LoadObject<IDaltedorParametrizedObject>(collector, attr.Level, (IDaltedorParametrizedObject)obj, attr.PropertyNames, ExtractKeyFromIParametrizedObject));
            else
              result.Add(LoadObject<object>(collector, attr.Level, obj, attr.PropertyNames, ExtractKeyFromObject));
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    private static IResult LoadObject<ObjectType>(DaltedorParametersCollector collector, ParametrizationLevel paramLevel, ObjectType obj, string[] props, KeyExtractionMethod<ObjectType> keyExtractionMethod)
    {
      // Same argument rules as StoreObject: non-null collector and obj, and a non-null props with
      // no null names.
      var result = EVRIVIKParamsValidator.Validate("LoadParametrizedObject", new CParamValidator("collector", collector, null), new CParamValidator("obj", obj, null), new CParamValidator("props", new CEnumerableParam(props, (props != null), null)));
      if (!result.Success)
        return result;
      try
      {
        string objectClassIdKey, objectInstanceIdKey;
        keyExtractionMethod(obj, out objectClassIdKey, out objectInstanceIdKey);

        // ObjectInheritLevel override's AttributeLevel
        if (obj is IDaltedorParametrizedObject)
        {
          // The same override as in StoreObject, so a load computes the key that a store of this
          // object at this level would have used.
          var specificLevel = (obj as IDaltedorParametrizedObject).ParametrizationLevel;
          if (specificLevel != ParametrizationLevel.DoesntMatter)
            paramLevel = specificLevel;
        }

        string paramKey = string.Empty;
        switch (paramLevel)
        {
          case ParametrizationLevel.PerClass:
            paramKey = objectClassIdKey;
            break;
          case ParametrizationLevel.PerInstance:
            paramKey = objectInstanceIdKey;
            break;
          case ParametrizationLevel.Suppress:
            return result;
          // An unsupported level is caught below and reported through the result.
          default: throw new Exception("Fatal. Unsupported parametrizationSensivity mode");
        }

        // The collector is passed the same key, object and property list that StoreObject gives
        // CollectObject.
        result.Add(collector.UnCollectObject(paramKey, obj, props));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
  }
}
