/*
 * Stores chosen property values of objects under string keys and writes them back later.
 * CollectObject checks its arguments, reads each named property through EVRIVIKPropertyBinder and
 * merges the values into the item kept for the key. UnCollectObject looks that item up and sets
 * each stored property back on an object. Either direction can be switched off per property by a
 * readable bool property on the object named "ShouldStore" or "ShouldLoad" plus the property name.
 * Both methods share the values dictionary, report through an IResult, stop at the first failing
 * step, and write back nothing for a key that was never collected.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs.Tracing;
using System.Reflection;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Serializable, so the values dictionary and every DaltedorObjectParametersItem in it must also be
    /// serializable for the collector to round-trip.
    /// </summary>
    [Serializable]
    internal class DaltedorParametersCollector
    {
        public const string PARAMS_COLLECTOR_CONFIG_KEY =
            "DaltedorParametersCollector_{17442A99-A095-4fcf-8CAC-461CBBDD269E}";

        /// <summary>
        /// Maps each object key to its collected item; collecting under the same key again updates
        /// that same item rather than starting a fresh one.
        /// </summary>
        Dictionary<string, DaltedorObjectParametersItem> values;

        internal DaltedorParametersCollector()
        {
            values = new Dictionary<string, DaltedorObjectParametersItem>();
        }

        /// <summary>
        /// Returns null for an unknown key instead of letting the dictionary throw
        /// KeyNotFoundException.
        /// </summary>
        public DaltedorObjectParametersItem this[string key]
        {
            get
            {
                if (!values.ContainsKey(key))
                    return null;

                return values[key];
            }
        }

        public bool ObjectIsCollected(string key)
        {
            return values.ContainsKey(key);
        }

        internal IResult CollectObject(string objectKey, object obj, string[] propsToCollect)
        {
            // The object and the property-name array are validated first; a failing result returns
            // before any reflection runs.
            CResult result = EVRIVIKParamsValidator.Validate(
                "CollectingObject",
                new CParamValidator(
                    "obj",
                    obj,
                    null
                    ),
                new CParamValidator(
                    "props",
                    new CEnumerableParam(
                        propsToCollect,
                        propsToCollect != null,
                        null
                        )
                    )
                );

            if (!result.Success)
                return result;
            try
            {
                // Reusing the existing item keeps properties collected earlier under this key, and
                // values for names collected again overwrite the old ones. A null objectKey makes
                // the dictionary lookup throw ArgumentNullException, which the catch below turns
                // into a failed result.
                DaltedorObjectParametersItem item = ObjectIsCollected(objectKey) ? this[objectKey] : new DaltedorObjectParametersItem();

                foreach (var propName in propsToCollect)
                {
                    //check whether it should be collected
                    bool doCollect = true;
                    // For propName "Width" this looks for "ShouldStoreWidth", public or not,
                    // static or instance.
                    PropertyInfo shouldCollectProp = obj.GetType().GetProperty("ShouldStore" + propName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    if (shouldCollectProp != null && shouldCollectProp.CanRead)
                    {
                        try
                        {
                            // If the getter throws, or the value is not a bool and the cast fails,
                            // the catch leaves doCollect true, so the property is still collected.
                            doCollect = (bool)shouldCollectProp.GetValue(obj, null);
                        }
                        catch
                        {
                            //let's try our luck
                        }
                    }

                    if (doCollect)
                    {
                        object value;
                        // Results add up in one CResult. On the first failure the method returns
                        // at once. An item that was already stored keeps the values written so
                        // far, while a new item is never added to the dictionary.
                        result.Add(EVRIVIKPropertyBinder.TryGetValue(obj, propName, out value));
                        if (!result.Success)
                            return result;

                        item[propName] = value;
                    }
                }

                // When the item was reused, this replaces the entry with the same instance.
                if (!values.ContainsKey(objectKey))
                    values.Add(objectKey, item);
                else
                    values[objectKey] = item;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        internal IResult UnCollectObject(string objectKey, object obj, string[] propsToUnCollect)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "UnCollectingObject",
                new CParamValidator(
                    "obj",
                    obj,
                    null
                ),
                new CParamValidator(
                    "props",
                    new CEnumerableParam(
                        propsToUnCollect,
                        propsToUnCollect != null,
                        null
                        )
                    )
                );

            if (!result.Success)
                return result;
            try
            {
                // With no item for the key the loop is skipped and the validated result comes back
                // unchanged.
                DaltedorObjectParametersItem item = ObjectIsCollected(objectKey) ? this[objectKey] : null;

                if (item != null)
                {
                    foreach (var propName in propsToUnCollect)
                    {
                        // Names that were never collected are skipped, so their properties on the
                        // object are left alone.
                        if (item.PropertyIsCollected(propName))
                        {
                            //check whether it should be loaded
                            bool doCollect = true;
                            // Same gating as when collecting, but through "ShouldLoad" plus the
                            // name; a failing getter or a non-bool value leaves loading on.
                            PropertyInfo shouldCollectProp = obj.GetType().GetProperty("ShouldLoad" + propName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                            if (shouldCollectProp != null && shouldCollectProp.CanRead)
                            {
                                try
                                {
                                    doCollect = (bool)shouldCollectProp.GetValue(obj, null);
                                }
                                catch
                                {
                                    //let's try our luck
                                }
                            }

                            if (doCollect)
                            {
                                result.Add(EVRIVIKPropertyBinder.TrySetValue(obj, propName, item[propName]));
                            }
                        }

                        // Checked after every name, skipped ones included, so the first failed set
                        // stops the rest.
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
    }
}
