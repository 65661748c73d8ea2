/*
 * Shared base for setting containers. Initialise records the names and has
 * SettingsClassDefinitionParser sort the concrete type's own public properties into subcategories,
 * sections and Setting<T> properties. Each list is ordered by the declaration order taken from an
 * IGuaranteeOrder attribute. InitialiseSettings then walks the Setting<T> list, creates any
 * setting that is still null, names it from its property and display-name attribute, and collects
 * it in All. Category and Section call these steps from their Initialise overrides, and
 * settingsInfo stays null until GetSettingsInfo runs.
 */
using PrilaDex.Common.Interfaces.Attributes.UserSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace PrilaDex.Common.Interfaces.UserSettings
{
    /// <summary>
    /// Represents collection of user settings e.g. <see cref="SettingsForCardIndices"/>
    /// </summary>
    public abstract class Settings
    {
        /// <summary>
        /// Collection of all setting in this structure
        /// </summary>
        [XmlIgnore]
        public List<Setting> All { get; } = new List<Setting>();

        /// <summary>
        /// Name displayed in UI (form buttons, settings trees etc.)
        /// </summary>
        [XmlIgnore]
        public string DisplayName { get; private set; }
        /// <summary>
        /// Holds the property name under which the parent container stores this one.
        /// </summary>
        internal string Name { get; set; }

        protected SettingsInfo settingsInfo;

        public virtual void Initialise(string name, string displayName)
        {
            DisplayName = displayName;
            Name = name;

            GetSettingsInfo();
        }

        protected void GetSettingsInfo()
        {
            SettingsClassDefinitionParser classDefinitionParser = new SettingsClassDefinitionParser();
            // A new parser runs on every Initialise call; no parse result is cached between
            // instances.
            settingsInfo = classDefinitionParser.Parse(this);
        }

        /// <summary>
        /// Helper for property initialisers in derived classes. Example: Default(false) produces a
        /// Setting&lt;bool&gt; whose Value reads false until something is assigned.
        /// </summary>
        protected static Setting<T> Default<T>(T value) => new Setting<T>(value);

        protected void InitialiseSettings()
        {
            var settingOpenGenericType = typeof(Setting<>);

            foreach (PropertyInfo settingInfo in settingsInfo.Settings)
            {
                // A value set by a property initialiser such as Default(...) is kept, so its
                // default survives; only null properties are replaced.
                Setting setting = settingInfo.GetValue(this) as Setting;
                if (setting == null)
                {
                    // The parser admits only Setting<T> properties, so the first generic argument
                    // is T. Example: Setting<int> yields int and a new Setting<int> whose default
                    // is 0.
                    System.Type itemType = settingInfo.PropertyType.GenericTypeArguments.First();

                    setting = System.Activator.CreateInstance(settingOpenGenericType.MakeGenericType(itemType)) as Setting;
                    if (setting == null)
                        throw new Exception("Creation of " + settingInfo.Name + " setting failed");
                    settingInfo.SetValue(this, setting);
                }

                string settingDisplayName = GetDisplayNameFromAttribute(settingInfo);
                // Runs on kept and newly created settings alike, so every entry in All has a name
                // and a display name.
                setting.Initialise(settingInfo.Name, settingDisplayName);

                // All is only appended to here, never cleared.
                All.Add(setting);
            }
        }

        protected string GetDisplayNameFromAttribute(PropertyInfo propInfo)
        {
            // Every attribute on the property must implement IProvideDisplayName, because Cast
            // throws InvalidCastException on any that does not. Single then throws when there are
            // none or more than one.
            return propInfo.GetCustomAttributes()
                .Cast<Attribute>()
                .Cast<IProvideDisplayName>()
                .Single()
                .DisplayName;
        }
    }

    /// <summary>
    /// Turns a container's type into the three ordered property lists that drive initialisation.
    /// </summary>
    internal class SettingsClassDefinitionParser
    {
        internal SettingsInfo Parse(Settings settingsToParse)
        {
            SettingsInfo info = new SettingsInfo();

            // nie wiedziec czemu ale GetProperties zwraca wszystkie propertiesInfo, nie tylko te zdefiniowane w sprawdzanej klasie
            // dlatego dodałem filtr aby pomijał te w których wskazana jest klasa bazowa
            PropertyInfo[] properties = settingsToParse.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            List<PropertyInfo> subcategories = new List<PropertyInfo>();
            List<PropertyInfo> settings = new List<PropertyInfo>();
            List<PropertyInfo> sections = new List<PropertyInfo>();

            // Because only properties declared on the concrete type are scanned, a container
            // deriving from another container does not pick up its parent's properties.
            foreach (PropertyInfo prop in properties)
            {
                // BaseType must equal Category or Section exactly, so only direct subclasses
                // count; a class derived from a Category subclass falls through. Properties of any
                // other type are skipped without error.
                if (prop.PropertyType.BaseType == typeof(Category))
                    subcategories.Add(prop);
                else if (prop.PropertyType.BaseType == typeof(Section))
                    sections.Add(prop);
                else if (prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Setting<>))
                    settings.Add(prop);
            }

            // Every kept property needs an attribute implementing IGuaranteeOrder, or First throws
            // InvalidOperationException. Example: in CardIndices, ShowFilterPerColumn (8) comes
            // before RememberWindowSize (11).
            info.Subcategories = subcategories.OrderBy(propInfo => propInfo.GetCustomAttributes(false).OfType<IGuaranteeOrder>().First().DeclarationOrder).ToList();
            info.Sections = sections.OrderBy(propInfo => propInfo.GetCustomAttributes(false).OfType<IGuaranteeOrder>().First().DeclarationOrder).ToList();
            info.Settings = settings.OrderBy(propInfo => propInfo.GetCustomAttributes(false).OfType<IGuaranteeOrder>().First().DeclarationOrder).ToList();

            return info;
        }
    }

    /// <summary>
    /// Carries the parser's three ordered property lists; the setters are internal, so only this
    /// assembly fills them.
    /// </summary>
    public class SettingsInfo
    {
        internal System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> Subcategories { get; set; }
        internal System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> Settings { get; set; }
        internal System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> Sections { get; set; }
    }
}
