using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Lista przechowująca dane wymaganych em za przekazywanie. Należy używać tego parametru, bo to umożliwa przekazywania danych i zmianach w pracownikach.
    /// </summary>
    [Serializable]
    public class DALPluginParameterHolderList : List<DALPluginParameterHolder>
    {
        private string m_pluginClassName;

        /// <summary>
        /// The whitelists of names that the typed getters accept; any other name makes them throw
        /// ArgumentException even when the parameter exists in the list.
        /// </summary>
        private static readonly Dictionary<Type, IEnumerable<string>> attributeNamesByType;


        static DALPluginParameterHolderList()
        {
            attributeNamesByType = new Dictionary<Type, IEnumerable<string>>();

            // Password and user fields appear here as strings even when they are held as
            // SecureBox, since GetHoldedStringValue goes through ToString.
            attributeNamesByType.Add(typeof(string), new[]
                            {
                                "Database",
                                "SAUser",
                                "SAPwd",
                                "SQLServer",
                                "UserName",
                                "Password"
                            });

            attributeNamesByType.Add(typeof(bool), new[]
                            {
                                "CreateMisingDB",
                                "SAIntegrated",
                                "Integrated"
                            });

        }


        /// <summary>
        /// Tworzy nową instancję klasy <see cref="DALPluginParameterHolder"/>.
        /// </summary>
        public DALPluginParameterHolderList() { }

        /// <summary>
        /// Łańcuch znaków reprezentujący bieżący obiekt <see cref="DALPluginParameterHolderList"/>
        /// </summary>
        /// <returns><see cref="System.String"/> reprezentujący bieżący obiekt <see cref="DALPluginParameterHolderList"/>
        /// </returns>
        public override string ToString()
        {
            return EVRIVIKUtility.FormatString("Plugin = {0}, Parameters Count = {1}",
                m_pluginClassName, Count);
        }

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="DALPluginParameterHolder"/>.
        /// </summary>
        /// <param name="pluginParamsList">Lista z atrybutami parametrów</param>
        /// <param name="pluginClassName">Nazwa klasy pluginu.</param>
        public DALPluginParameterHolderList(List<DALPluginParameterAttribute> pluginParamsList, string pluginClassName)
        {
            // Parameters are added in the order of the attribute list, not sorted by Order.
            foreach (DALPluginParameterAttribute paramAttrib in pluginParamsList)
            {
                Add(createDALPluginParameterHolder(paramAttrib, pluginClassName));
            }

            // Set after the items are filled; each holder gets the class name from the constructor
            // argument, not from this property.
            PluginClassName = pluginClassName;
        }

        private DALPluginParameterHolder createDALPluginParameterHolder(DALPluginParameterAttribute attribute, string pluginClassName)
        {
            string name = attribute.Name;

            // Only these four names, and only when declared as SecureBox, get the masking holder;
            // any other name or type gets a plain holder.
            if (name == "Password" ||
                name == "SAPwd" ||
                name == "SAUser" ||
                name == "UserName")
            {
                if (attribute.PropertyType == typeof (SecureBox))
                {
                    return new DALPluginParameterSecTextHolder(attribute, pluginClassName);
                }
            }

            return new DALPluginParameterHolder(attribute, pluginClassName);
            
        }

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="DALPluginParameterHolder"/>.
        /// </summary>
        /// <param name="pluginParams">Obiekty z właściwościami parametrów.</param>
        public DALPluginParameterHolderList(IEnumerable<DALPluginParameterHolder> pluginParams)
        {
            foreach (DALPluginParameterHolder ph in pluginParams)
            {
                // The holder type is chosen again from the attribute, so a source of one holder
                // type can be rebuilt as the other.
                DALPluginParameterHolder phNew = createDALPluginParameterHolder(ph.ParameterAttribute, ph.PluginClassName);
                // CopyFrom goes through the virtual override, so a secure holder drops the raw
                // flag and wraps the value again.
                phNew.CopyFrom(ph);

                // Clone adds one more copy, so the list never shares holder instances with the
                // source, though attributes and non-string values are still shared.
                Add(phNew.Clone());
            }
        }

        /// <summary>
        /// Klonuje obiekt <see cref="DALPluginParameterHolderList"/> 
        /// </summary>
        /// <returns>Klon obiektu <see cref="DALPluginParameterHolderList"/> </returns>
        public DALPluginParameterHolderList Clone()
        {
            return new DALPluginParameterHolderList(this);
        }

        /// <summary>
        /// Operator przekształcający <see cref="DALPluginParameterHolder"/> w <see cref="CBaseRegInfo"/>
        /// </summary>
        /// <param name="hl"><see cref="DALPluginParameterHolder"/>, którą chcemy przekształcić do <see cref="CBaseRegInfo"/>.</param>
        /// <returns>Zwraca obiekt <see cref="CBaseRegInfo"/></returns>
        public static explicit operator CBaseRegInfo(DALPluginParameterHolderList hl)
        {
            CBaseRegInfo info = new CBaseRegInfo();
            // Each getter throws DALPluginParameterIncorrectException if the parameter is missing
            // from the list.
            info.Server = hl.GetHoldedStringValue("SQLServer");
            info.Base = hl.GetHoldedStringValue("Database");
            // A missing or null bool value throws on the cast in GetHoldedBoolValue, so the
            // Integrated and SAIntegrated flags must be set before conversion.
            info.DBUserIntegrated = hl.GetHoldedBoolValue("Integrated");
            info.DBUserLogin = hl.GetHoldedStringValue("UserName");
            // A SecureBox password is turned into a string through its ToString.
            info.DBUserPwd = hl.GetHoldedStringValue("Password");
            info.DBAdminLogin = hl.GetHoldedStringValue("SAUser");
            info.DBAdminPwd = hl.GetHoldedStringValue("SAPwd");
            info.DBAdminIntegrated = hl.GetHoldedBoolValue("SAIntegrated");
            return info;
        }


        /// <summary>
        /// nazwa klasy pluginu opisanego tym parametrem
        /// </summary>
        public string PluginClassName
        {
            get { return m_pluginClassName; }
            set { m_pluginClassName = value; }
        }

        /// <summary>
        /// Zwraca listę parametrów jako obiekty typu <see cref="DALPluginParameterAttribute"/>
        /// </summary>
        /// <returns>lista parametrów, jako obiekty typu <see cref="DALPluginParameterAttribute"/>.</returns>
        public List<DALPluginParameterAttribute> ToDALPluginParameterAttributeList()
        {
            List<DALPluginParameterAttribute> result = new List<DALPluginParameterAttribute>();

            foreach (DALPluginParameterHolder p in this)
            {
                result.Add(p.ParameterAttribute);
            }

            return result;
        }

        /// <summary>
        /// zwraca holdler po nazwie technicznej
        /// </summary>
        /// <param name="attributeName">nazwa właściwośći</param>
        /// <returns>Parametry wybrane po atrybucie</returns>
        public DALPluginParameterHolder GetHolder(string attributeName)
        {
            // Only names listed for string are allowed, even though this returns the holder
            // whatever its type.
            if (attributeNamesByType[typeof(string)].Contains(attributeName))
            {
                return Find(attributeName);
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// czy właściowość zawiera Null
        /// </summary>
        /// <param name="attributeName">Nazwa właściwości</param>
        /// <returns>jest null?</returns>
        public bool HasNullValue(string attributeName)
        {
            var ph = Find(attributeName);
            // Throws when the name is missing instead of returning true.
            return ph.Value == null;
        }

        /// <summary>
        /// Pobierz zawartość właściwości jako tekst
        /// </summary>
        /// <param name="attributeName">Nazwa właściwości.</param>
        /// <returns>Zawartość właściwości</returns>
        public string GetHoldedStringValue(string attributeName)
        {
            if (attributeNamesByType[typeof(string)].Contains(attributeName))
            {
                var value = Find(attributeName).Value;
                // A null value gives an empty string, so the caller cannot tell a null from an
                // empty value.
                return value?.ToString() ?? string.Empty;
            }
            throw new ArgumentException();

        }
        /// <summary>
        /// Pobierz zawartość właściwości jako wartość logiczna
        /// </summary>
        /// <param name="attributeName">Nazwa właściwości.</param>
        /// <returns>Zawartość właściwości typu bool</returns>
        public bool GetHoldedBoolValue(string attributeName)
        {
            if (attributeNamesByType[typeof(bool)].Contains(attributeName))
            {
                // Unboxes directly, so a null or non-bool value throws.
                return (bool)Find(attributeName).Value;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Przypisz do właściwości dane jako tekst. Właściwość musi być zwykły tekst.
        /// </summary>
        /// <param name="attributeName">Nazwa właściwości.</param>
        /// <param name="strValue">Wartość.</param>
        public void HoldOnStringValue(string attributeName, string strValue)
        {
            // No whitelist check here, unlike the getters; on a secure holder the string is
            // wrapped by its Value setter.
            Find(attributeName).Value = strValue;
        }

        /// <summary>
        /// Przypisz do właściwości dane jako wartość logiczna.
        /// </summary>
        /// <param name="attributeName">Nazwa właściwości.</param>
        /// <param name="boolValue">Wartość.</param>
        public void HoldOnBoolValue(string attributeName, bool boolValue)
        {
            Find(attributeName).Value = boolValue;
        }

        /// <summary>
        /// The first occurrence of a name wins; primary goes before secondary. For example, primary
        /// {A,B} and secondary {B,C} with allowDuplicates false give {A,B,C}, where B comes from
        /// primary.
        /// </summary>
        private static List<DALPluginParameterAttribute> MergeParameters(
            List<DALPluginParameterAttribute> primary,
            List<DALPluginParameterAttribute> secondary,
            bool allowDuplicates)
        {
            List<DALPluginParameterAttribute> lresult = new List<DALPluginParameterAttribute>();

            // Only the presence of a name matters; the counter goes up but is never read.
            SortedDictionary<string, int> names = new SortedDictionary<string, int>();

            if (primary != null)
            {
                foreach (DALPluginParameterAttribute atr in primary)
                {
                    bool duplicated = false;

                    if (names.ContainsKey(atr.Name))
                    {
                        names[atr.Name]++;
                        duplicated = true;
                    }
                    else
                    {
                        names.Add(atr.Name, 0);
                    }

                    // Same as allowDuplicates || !duplicated.
                    if ((duplicated && allowDuplicates) || (!duplicated))
                    {
                        lresult.Add(atr);
                    }
                }
            }


            if (secondary != null)
            {
                foreach (DALPluginParameterAttribute atr in secondary)
                {
                    bool duplicated = false;

                    if (names.ContainsKey(atr.Name))
                    {
                        names[atr.Name]++;
                        duplicated = true;
                    }
                    else
                    {
                        names.Add(atr.Name, 0);
                    }

                    if ((duplicated && allowDuplicates) || (!duplicated))
                    {
                        lresult.Add(atr);
                    }
                }
            }

            return lresult;
        }

        private static DALPluginParameterHolderList MergeParameters(
            DALPluginParameterHolderList primary,
            DALPluginParameterHolderList secondary)
        {
            // The merged list is built with a null plugin class name, and all holder values are
            // lost because only the attributes are merged.
            return new DALPluginParameterHolderList(MergeParameters(primary.ToDALPluginParameterAttributeList(), secondary.ToDALPluginParameterAttributeList(),false),null);
        }


        /// <summary>
        /// Metoda wyszukująca indeks parametru po nazwie
        /// </summary>
        /// <param name="paramName">Nazwa parametru</param>
        /// <returns>-1 jeżeli nie znajdzie podanego parametru.</returns>
        public int FindIndex(string paramName)
        {
            for (int i = 0; i < Count; i++)
            {
                // jeżeli znajdzie parametr o podanej nazwie
                if (this[i].ParameterAttribute.Name == paramName)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Metoda comprawdzająca czy lista zawiera parametr o podanej nazwie
        /// </summary>
        /// <param name="paramName">Nazwa parametru</param>
        /// <returns>Zwraca false jeżeli nie znajdzie elementu o podanej nazwie</returns>
        public bool Contains(string paramName)
        {
            for (int i = 0; i < Count; i++)
            {
                // jeżeli znajdzie parametr o podanej nazwie
                if (this[i].ParameterAttribute.Name == paramName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Znajduje parametrze i na jego rzecz zapisuje informacje ze jest w stanie raw (wartość parametru mogła zostać zmieniona bez jego udziału).
        /// </summary>
        /// <param name="paramName">Nazwa parametru</param>
        /// <returns>Znaleziony parametr; jeżeli nie znajdzie elementu o podanej nazwie, wyrzuca wyjątek DALPluginParameterIncorrectException.</returns>
        [ObsoleteFrom("24.0.0.0")]
        public DALPluginParameterHolder this[string paramName]
        {
            get
            {
                var p = Find(paramName);
                if (p != null)
                {
                    p.Move2Raw();
                }
                return p;                
            }
        }


        /// <summary>
        /// Metoda zwracająca parametr o podanej nazwie
        /// </summary>
        /// <param name="paramName">Nazwa parametru</param>
        /// <returns>Zwraca DALPluginParameterHolder jeżeli znajdzie element o podanej nazwie, w przeciwnym wypadku wyrzuca wyjątek DALPluginParameterIncorrectException.</returns>
        private DALPluginParameterHolder Find(string paramName)
        {
            // Throws instead of returning null, so the null check in the string indexer never
            // takes effect.
            int i = FindIndex(paramName);

            if (i < 0)
            {
                throw new DALPluginParameterIncorrectException(paramName, DALResource.MissingParameter, paramName);
            }

            return this[i];
            
        }

        /// <summary>
        /// Metoda dołączająca podaną listę parametrów
        /// </summary>
        /// <param name="pluginParams">Dołączana lista</param>
        /// <returns>Wynik operacji.</returns>
        public IResult MergeParameters(DALPluginParameterHolderList pluginParams)
        {
            CResult lresult = CResult.New(DALResource.MergeParameters);

            try
            {
                if (Count == 0)
                {
                    // Clones are added when the list is empty, but matched items in the branch
                    // below are stored by reference, so they stay shared with pluginParams.
                    AddRange(pluginParams.Clone());
                }
                else
                {
                    foreach (DALPluginParameterHolder param in pluginParams)
                    {
                        int i = FindIndex(param.ParameterAttribute.Name);
                        if (i >= 0)
                        {
                            // Replaces the whole holder, attribute included, so the incoming
                            // parameter's description takes over.
                            this[i] = param;
                        }
                        else
                        {
                            Add(param.Clone());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                lresult.Add(e);
            }

            return lresult;
        }

        /// <summary>
        /// Metoda ustawiająca w holderze wartości parametrów ze wskazanej listy. Zwraca true jeżeli operacja przebiegła prawidłowo.
        /// </summary>
        /// <param name="pluginParams">Lista parametrów z której pobierane są wartości które mają zostać ustawone to holderze.</param>
        /// <returns>Wynik operacji.</returns>
        public IResult SetValues(DALPluginParameterHolderList pluginParams)
        {
            CResult lresult = CResult.New(DALResource.MergeParameters);

            try
            {
                foreach (DALPluginParameterHolder param in pluginParams)
                {
                    // Parameters not in this list are ignored; no new entries are added.
                    int i = FindIndex(param.ParameterAttribute.Name);
                    if (i >= 0)
                    {
                        // Only the value is copied; the Correct flags and attributes stay as they
                        // were.
                        this[i].Value = param.Value;
                    }
                }
            }
            catch (Exception e)
            {
                lresult.Add(e);
            }

            return lresult;
        }
        
        /// <summary>
        /// Metoda ustawiająca w holderze wartości parametrów ze wskazanej listy. Zwraca true jeżeli operacja przebiegła prawidłowo.
        /// </summary>
        /// <param name="setDefaults">Jeżeli ustawione na true wtedy dla wskazanych parametrów zostaną ustawione wartości domyślne tożsame z wartościami w atrybutach, a potem zostaną nadpisane wartościami z p</param>
        /// <param name="p">Lista parametrów z której pobierane są wartości które mają zostać ustawone to holderze.</param>
        /// <returns>Wynik operacji.</returns>
        public IResult SetValues(bool setDefaults, params KeyValuePair<string, object>[] p)
        {
            CResult lresult = CResult.New(DALResource.SetParametersValues);

            Action<DALPluginParameterHolder> setValAction;
            if (setDefaults)
            {
                setValAction = delegate(DALPluginParameterHolder par)
                                   {
                                       // The default is applied first so that a missing key leaves
                                       // the attribute default instead of the old value.
                                       par.Value = par.ParameterAttribute.PropertyDefaultValue;
                                       for (int i = 0; i < p.Length; i++)
                                       {
                                           // Matching is exact and case-sensitive; if a key
                                           // appears more than once, the last one wins.
                                           if (par.ParameterAttribute.Name.Equals(p[i].Key))
                                           {
                                               par.Value = p[i].Value;
                                           }
                                       }
                                   };
            }
            else
            {
                setValAction = delegate(DALPluginParameterHolder par)
                                   {
                                       for (int i = 0; i < p.Length; i++)
                                       {
                                           if (par.ParameterAttribute.Name.Equals(p[i].Key))
                                           {
                                               par.Value = p[i].Value;
                                           }
                                       }
                                   };
            }

            try
            {
                foreach (var param in this)
                {
                    setValAction(param);
                }
            }
            catch (Exception ex)
            {
                lresult.Add(ex);
            }

            return lresult;
        }
        /// <summary>
        /// Metoda wczytująca wartości domyślne dla parametrów pluginu DAL identyfikowanego wskazanym <paramref name="guid"/>
        /// </summary>
        /// <param name="guid">ID pluginu DAL.</param>
        /// <returns>Wynik operacji.</returns>
        public IResult SetDefaultValues(Guid guid)
        {
            CResult lresult = CResult.New(DALResource.SetDefaultValues);

            DALPluginParameterHolderList pluginParams;

            // Values are applied only when loading the defaults succeeded.
            lresult.Check(FDALPlugin.GetDefaultParameters(guid, out pluginParams));

            if (lresult)
            {
                lresult.Check(SetValues(pluginParams));
            }

            // Every parameter is marked correct even when loading or setting failed.
            SetAllCorrect(true);

            return lresult;
        }
        /// <summary>
        /// Ustawia wartości parametrów na wartości domyślne zdefiniowane w atrybutach.
        /// </summary>
        /// <returns>Wynik operacji.</returns>
        public IResult SetAttributeDefaultValues()
        {
            CResult lresult = CResult.New(DALResource.SetDefaultValues);

            try
            {
                foreach (DALPluginParameterHolder param in this)
                {
                    param.Value = param.ParameterAttribute.PropertyDefaultValue;
                }
            }
            catch (Exception e)
            {
                lresult.Add(e);
            }

            return lresult;
        }
        /// <summary>
        /// Ustawia wartość przypisaną do parametru jako pusta (null lub string.Empty w zależności od typu właściwości)
        /// </summary>
        /// <returns></returns>
        public IResult SetEmptyValues()
        {
            CResult lresult = CResult.New(DALResource.SetEmptyValues);

            try
            {
                foreach (DALPluginParameterHolder param in this)
                {
                    // Only parameters declared as string are cleared to empty; all others go back
                    // to their attribute default, which may be null.
                    if (param.ParameterAttribute.PropertyType == typeof(string))
                    {
                        param.Value = string.Empty;
                    }
                    else
                    {
                        param.Value = param.ParameterAttribute.PropertyDefaultValue;
                    }
                }
            }
            catch (Exception e)
            {
                lresult.Add(e);
            }


            return lresult;
        }

        /// <summary>
        /// Metoda ustawiająca wszystkich elementom w holderze prawidłowość na takim samym poziomie.
        /// </summary>
        /// <param name="correct">Wartość jaką mają mieć parametry.</param>
        public void SetAllCorrect(bool correct)
        {
            foreach (DALPluginParameterHolder param in this)
            {
                param.Correct = correct;
            }
        }

        /// <summary>
        /// Metoda sprawdzająca czy parametry były w prawidłowe.
        /// </summary>
        /// <param name="result">Wynik działania funkcji.</param>
        public void SetCorrect(IResult result)
        {
            try
            {
                // Everything is reset to correct first, then only the parameters named in the
                // errors are marked incorrect.
                SetAllCorrect(true);

                Exception[] exs = result.GetErrors(true, typeof (DALPluginParameterIncorrectException));

                // Errors that name a parameter not in the list are ignored.
                foreach (DALPluginParameterIncorrectException e in exs)
                {
                    int i = FindIndex(e.ParamName);
                    if(i >= 0)
                    {
                        this[i].Correct = false;
                    }
                }                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Metoda zwracająca listę niepoprawnych parametrów
        /// </summary>
        /// <param name="pluginParams">hodler z wynikami przekazywanymi do user controli</param>
        public void GetIncorrect(out DALPluginParameterHolderList pluginParams)
        {
            pluginParams = new DALPluginParameterHolderList();
            foreach (DALPluginParameterHolder param in this)
            {
                if (!param.Correct)
                {
                    // The same holder instances are added, so changes made through the result
                    // change this list.
                    pluginParams.Add(param);
                }
            }
        }

        /// <summary>
        /// Metoda określająca czy obiekt typu <see cref="DALPluginParameterHolderList"/> same parametry.
        /// </summary>
        /// <param name="obj">obiekt do sprawdzenia.</param>
        /// <returns>True jeżeli obiekt typu <see cref="DALPluginParameterHolderList"/> ma takie same parametry z właściwościami tak samo jak bieżący obiekt.</returns>
        public override bool Equals(object obj)
        {

            DALPluginParameterHolderList l = obj as DALPluginParameterHolderList;

            if (l != null)
            {
                // A different count gives false before any comparison of names or values.
                if (l.Count != Count)
                {
                    return false;
                }

                Dictionary<string , bool> dic = new Dictionary<string , bool>(Count);

                for (int i = 0; i < Count; i++)
                {
                    // Throws ArgumentException inside Equals when this list holds duplicate names.
                    dic.Add(this[i].ParameterAttribute.Name, false);
                }

                //sprawdzam czyni sie coś nie zgadza
                foreach (DALPluginParameterHolder p in l)
                {

                    if (dic.ContainsKey(p.ParameterAttribute.Name))
                    {
                        // Reference equality first, which also covers both values being null;
                        // value Equals is the fallback.
                        if (this.Find(p.ParameterAttribute.Name).Value == p.Value)
                        {
                            dic[p.ParameterAttribute.Name] = true;
                        }
                        else
                        {
                            if (this.Find(p.ParameterAttribute.Name).Value != null && this.Find(p.ParameterAttribute.Name).Value.Equals(p.Value))
                            {
                                dic[p.ParameterAttribute.Name] = true;
                            }
                        }
                    }
                   
                }
                foreach (bool b in dic.Values)
                {
                    if (b == false)
                        return false;
                }

                return true;
            }

            // For any other type, this falls back to reference equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// Względy aktualny obiekt <see cref="DALPluginParameterHolderList"/> .
        /// </summary>
        /// <returns><see cref="System.Int32"/> reprezentujący aktualny obiekt <see cref="DALPluginParameterHolderList"/></returns>
        public override int GetHashCode()
        {
            // Uses the reference hash although Equals compares contents, so equal lists can give
            // different hashes and do not work reliably as dictionary keys.
            return base.GetHashCode();
        }

        
    }
}
