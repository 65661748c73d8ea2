using Lorvomex.Common.Defs;
using System;
using System.Reflection;
using System.Collections.Generic;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.DAL
{
    #region DAL Plugin Utilities

    /// <summary>
    /// Statická datová utilitní class provádějící akce s pluginy.
    /// </summary>
    public static class DALPluginUtilities
    {
        #region Methods

        /// <summary>
        /// Vrátí defaultní parametry a parametry získané z atributů zadaného pluginu.
        /// </summary>
        /// <param name="plugin">Plugin, pro který se vypisují parametry.</param>
        /// <remarks>V případě chyby vrátí null.</remarks>
        /// <returns>Datová třída <see cref="DALPluginParameterHolderList"/>.</returns>
        public static DALPluginParameterHolderList GetAttributeParameters(Type plugin)
        {
            // Matching is by interface simple name only, so any interface named like IDALPlugin in
            // another namespace also passes.
            if (null == plugin.GetInterface(typeof(IDALPlugin).Name))
                return null;

            // Attributes are taken with inheritance, so parameters declared on base plugin classes
            // are included; the list is labelled with the type's short name.
            return new DALPluginParameterHolderList(new List<DALPluginParameterAttribute>(
                (DALPluginParameterAttribute[])plugin.GetCustomAttributes(typeof(DALPluginParameterAttribute), true)),
                plugin.Name);
        }

        /// <summary>
        /// Vrátí aktuální parametry zadaného pluginu.
        /// </summary>
        /// <param name="plugin">Plugin, pro který se vypisují parametry.</param>
        /// <remarks>V případě chyby vrátí null.</remarks>
        /// <returns>Datová třída <see cref="DALPluginParameterHolderList"/>.</returns>
        public static DALPluginParameterHolderList GetCurrentParameters(IDALPlugin plugin)
        {
            // Null here (type not a plugin) makes the loop below throw, so callers must pass a
            // real plugin type.
            DALPluginParameterHolderList lstParams = GetAttributeParameters(plugin.GetType());
            foreach (DALPluginParameterHolder hParam in lstParams)
            {
                PropertyInfo propInfo = plugin.GetType().GetProperty(hParam.ParameterAttribute.Name);
                if (null != propInfo && propInfo.CanRead)
                {
                    // A parameter with no readable property of the same name gets an empty string
                    // instead of null, so every holder ends up with a value.
                    hParam.Value = propInfo.GetGetMethod().Invoke(plugin, null);
                }
                else
                {
                    hParam.Value = string.Empty;
                }
            }
            // Readiness is judged by the plugin itself after values are read, and stored on the
            // list as its correctness state.
            IResult lResult = plugin.IsInitialized();
            lstParams.SetCorrect(lResult);
            return lstParams;
        }

        /// <summary>
        /// Nastaví parametry plugin.
        /// </summary>
        /// <param name="plugin">Plugin pro nastavení parametrů.</param>
        /// <param name="pluginParams">Předpis parametrů pro nastavení.</param>
        /// <remarks>Pokud někde nastane chyba, vrací se obsahující více chyb. </remarks>
        /// <returns>Typ <see cref="IResult"/>.</returns>
        public static IResult ApplyParametersOnProperties(IDALPlugin plugin, DALPluginParameterHolderList pluginParams)
        {
            CResult lResult = CResult.New(DALResource.ApplyParametersOnProperties);
            try
            {
                // Throws on two holders with the same parameter name; the catch below turns that
                // into an error in the result.
                SortedDictionary<string, DALPluginParameterHolder> dictHolders =
                    new SortedDictionary<string, DALPluginParameterHolder>();
                foreach (DALPluginParameterHolder hPluginParameterHolder in pluginParams)
                {
                    dictHolders.Add(hPluginParameterHolder.ParameterAttribute.Name, hPluginParameterHolder);
                }
                DALPluginParameterAttribute[] paramAttributes = (DALPluginParameterAttribute[])plugin.GetType().GetCustomAttributes(
                    typeof(DALPluginParameterAttribute), true);
                for (int i = 0; i < paramAttributes.Length; i++)
                {
                    // A missing optional parameter is skipped and the remaining attributes are
                    // still processed.
                    if (paramAttributes[i].Obligatory && !dictHolders.ContainsKey(paramAttributes[i].Name))
                        lResult.Add(new DALPluginParameterIncorrectException(paramAttributes[i].Name, DALResource.MissingParameter, paramAttributes[i].Name));
                    else if (dictHolders.ContainsKey(paramAttributes[i].Name))
                    {
                        object valueToSet = dictHolders[paramAttributes[i].Name].Value;
                        if (valueToSet == null)
                        {
                            // A null value falls back to the attribute's default, so an unset
                            // holder still writes something to the property.
                            valueToSet = dictHolders[paramAttributes[i].Name].ParameterAttribute.PropertyDefaultValue;
                        }
                        lResult.Check(EVRIVIKPropertyBinder.TrySetValue(plugin, paramAttributes[i].Name, valueToSet));
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure ends the loop early; errors added before it stay in the result.
                lResult.Add(e);
            }
            return lResult;
        }
        #endregion
    }

    #endregion
}
