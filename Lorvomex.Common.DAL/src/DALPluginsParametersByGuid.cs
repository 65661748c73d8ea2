using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.DAL
{

    #region Dictionary classes

    /// <summary>
    /// Datová třída definující seřazenou kolekci parametrů pluginu s ID jako klíčem do řazené kolekce.
    /// </summary>
    /// <remarks> 
    /// Klíčem je identifikační GUID pluginu a hodnotou je přímo kolekce <see cref="DALPluginParameterHolderList"/> parametrů daného pluginu.
    /// </remarks>
    [Serializable]
    public class DALPluginsParametersByGuid : SortedDictionary<Guid, DALPluginParameterHolderList>
    {
        #region Constructors
        /// <summary>
        /// Vytvoří instanci seřazené kolekce parametrů pluginu s ID jako klíčem do řazené kolekce.
        /// </summary>
        public DALPluginsParametersByGuid()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Nastaví/načte parametry pluginů
        /// </summary> 
        /// <param name="setDefaults">Určuje zda se mají metadata a parametry pluginu nastavit na výchozí hodnoty.</param>
        /// <param name="p">Vektor datových třídy <see cref="KeyValuePair"/>[String, Object]</param>
        /// <remarks> Pro dané parametry daného pluginu (klíč jeho jména) nastaví hodnotu. 
        /// Případně nastaví metadata a parametry pluginu na výchozí hodnoty.</remarks>
        /// <returns>Typ <see cref="IResult"/>.</returns>
        public IResult SetValues(bool setDefaults, params KeyValuePair<string, object>[] p)
        {
            // One result collects the outcome of every plugin, so a failure in one plugin does not
            // stop the others from being set.
            CResult lResult = CResult.New(DALResource.SetParametersValues);
            //Projdi jednotlive pluginy
            foreach (DALPluginParameterHolderList hPluginParams in this.Values)
            {
                //Nastav parametry dalsim pluginum
                lResult.Check(hPluginParams.SetValues(setDefaults, p));
            }
            // Returned even when some plugins failed; callers must inspect the result rather than
            // rely on an exception. An empty collection yields a result with nothing checked.
            return lResult;
        }
        #endregion
    }


    /// <summary>
    /// Datová třída definující seřazenou kolekci parametrů pluginu, s jeho jménem jako klíčem do řazené kolekce.
    /// </summary>
    /// <remarks> 
    /// Klíčem je jméno pluginu a hodnotou je přímo kolekce <see cref="DALPluginParameterHolderList"/> parametrů daného pluginu.
    /// </remarks>
    [Serializable]
    public class DALPluginsParametersByName : SortedDictionary<string, DALPluginParameterHolderList>
    {
        /// <summary>
        /// Same shape as the GUID-keyed collection, but keyed by plugin name in ordinal sort order
        /// of the default string comparer.
        /// </summary>
        public DALPluginsParametersByName() { }
    }


    #endregion
}
