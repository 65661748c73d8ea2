/*
 * Holds one DAL plugin parameter as strings and turns it into a DALPluginParameterHolder.
 * ToParameterHolder resolves typeName against the loaded assemblies and reads that type's
 * DALPluginParameterAttribute entries. It picks the entry whose Name equals name, then converts
 * the string value to that entry's PropertyType. Each failed step throws a LorvomexCOMException.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true)]
    [ProgId("LorvomexCOM.DALParam.20.0")]
    public class DALParam : IDALParam
    {
        /// <summary>
        /// Full type name that must be defined in an assembly already loaded into the current
        /// AppDomain.
        /// </summary>
        private string typeName;
        private string name;
        private string value;
        private bool obligatory;
        private string defaultValue;

        public DALParam()
        {
        }
        
        public DALParam(
            string typeName,
            string name,
            string value,
            bool obligatory,
            string defaultValue)
        {
            this.typeName = typeName;
            this.name = name;
            this.value = value;
            this.obligatory = obligatory;
            this.defaultValue = defaultValue;
        }

        internal DALPluginParameterHolder ToParameterHolder()
        {
            Type type = null;
            // With throwOnError set to true, GetType throws when an assembly lacks the type, and
            // the empty catch moves on. The first assembly that defines the name is therefore the
            // one used.
            foreach (Assembly assembly
                in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    type = assembly.GetType(typeName, true);
                    if (type != null)
                        break;
                }
                catch { }
            }
            // Reached when no loaded assembly defines typeName.
            if (type == null)
            {
                throw new LorvomexCOMException(
                    "Nie można odnaleźć wskazanego typu parametru plugina DAL");
            }
            // The inherit flag is true, so attributes declared on base types are searched as well.
            DALPluginParameterAttribute[] attrs =
                (DALPluginParameterAttribute[])
                type.GetCustomAttributes(
                typeof(DALPluginParameterAttribute), true);
            if (attrs == null || attrs.Length == 0)
            {
                throw new LorvomexCOMException(
                    "Nie można odnaleźć parametru we wtyczce DAL");
            }
            DALPluginParameterAttribute param = null;
            // Names are compared with ==, which is case-sensitive; when several entries share a
            // name, the first one wins.
            foreach (DALPluginParameterAttribute item in attrs)
            {
                if (item.Name == name)
                {
                    param = item;
                    break;
                }
            }
            if (param == null)
            {
                throw new LorvomexCOMException(
                    "Nie można odnaleźć parametru we wtyczce DAL");
            }
            // Convert.ChangeType parses with the current culture. For example, value "12" with an
            // Int32 PropertyType stores 12, while "abc" throws a FormatException out of this
            // method.
            return new DALPluginParameterHolder(param, typeName)
            {
                Value = Convert.ChangeType(value, param.PropertyType)
            };
        }
        #region IDALParam Members

        public string Name
        {
            get 
            {
                return name;
            }
            set { name = value; }
        }

        public bool Obligatory
        {
            get { return obligatory; }
            set { obligatory = value; }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        #endregion
    }
}
