/*
 * Builds and searches a tree of user-settings categories. Initialise first runs the base step,
 * which parses the concrete class's own properties into settingsInfo. It then fills Subcategories,
 * Sections and the inherited settings list in that order, creating any property value that is
 * still null and recursing into each child's Initialise. GetSubcategory and GetSection then walk
 * the finished tree depth-first and return the first match by exact runtime type. These lists and
 * ParentCategory are left out of XML serialisation.
 */
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace PrilaDex.Common.Interfaces.UserSettings
{
    /// <summary>
    /// Represents category of user settings e.g. CardIndices
    /// </summary>
    public class Category : Settings
    {
        [XmlIgnore]
        public Category ParentCategory { get; set; }

        [XmlIgnore]
        public bool HasSubcategories => Subcategories.Any();

        /// <summary>
        /// base.Initialise must come first because it sets settingsInfo, which all three following
        /// steps read; without it they would dereference a null field.
        /// </summary>
        public override void Initialise(string name, string displayName)
        {
            base.Initialise(name, displayName);
            InitialiseSubcategories();
            InitialiseSections();
            InitialiseSettings();
        }

        /// <summary>
        /// A direct child of exactly the requested type wins, and a subclass of that type does not
        /// match. Otherwise the child's subtree is searched before the next sibling, and the method
        /// returns null if nothing matches. Example: for tree A{B{C}, D}, asking A for D's type
        /// checks B, then C under B, and only then D.
        /// </summary>
        public Category GetSubcategory(System.Type settingsSubCategoryType)
        {
            foreach (var subcategory in Subcategories)
            {
                if (subcategory.GetType() == settingsSubCategoryType)
                    return subcategory;

                if (subcategory.HasSubcategories)
                {
                    Category nestedSubcategory = subcategory.GetSubcategory(settingsSubCategoryType);

                    if (nestedSubcategory != null)
                        return nestedSubcategory;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null when no subcategory of exactly type T exists anywhere in the tree.
        /// </summary>
        public T GetSubcategory<T>() where T : Category => GetSubcategory(typeof(T)) as T;

        [XmlIgnore]
        public System.Collections.Generic.List<Category> Subcategories { get; set; } = new System.Collections.Generic.List<Category>();

        [XmlIgnore]
        public System.Collections.Generic.List<Section> Sections { get; set; } = new System.Collections.Generic.List<Section>();

        public Section GetSection(System.Type settingsSectionType)
        {
            // This category's own sections are checked before any subcategory, so a match at this
            // level wins over a deeper one.
            var section = Sections.FirstOrDefault(s => s.GetType() == settingsSectionType);
            if (section != null) return section;

            // A leaf category ends the search here, without recursing.
            if (!HasSubcategories) return null;
            foreach (var subcategory in Subcategories)
            {
                var nestedSection = subcategory.GetSection(settingsSectionType);
                if (nestedSection != null) return nestedSection;
            }

            return null;
        }

        public T GetSection<T>() where T : Section => GetSection(typeof(T)) as T;

        private void InitialiseSections()
        {
            foreach (PropertyInfo sectionInfo in settingsInfo.Sections)
            {
                string sectionDisplayName = GetDisplayNameFromAttribute(sectionInfo);

                // A value already assigned by a property initialiser is kept. Only a null property
                // gets a fresh instance from the parameterless constructor, and that instance is
                // written back so the property and Sections hold the same object.
                Section section = sectionInfo.GetValue(this) as Section;
                if (section == null)
                {
                    section = System.Activator.CreateInstance(sectionInfo.PropertyType) as Section;
                    sectionInfo.SetValue(this, section);
                }
                // The section is named after the property and its display-name attribute; its
                // Initialise also builds that section's own settings.
                section?.Initialise(sectionInfo.Name, sectionDisplayName);

                Sections.Add(section);
            }
        }

        private void InitialiseSubcategories()
        {
            foreach (PropertyInfo subcategoryInfo in settingsInfo.Subcategories)
            {
                string subcategoryDisplayName = GetDisplayNameFromAttribute(subcategoryInfo);

                // Same keep-or-create rule as for sections, applied to subcategory properties.
                Category subcategory = subcategoryInfo.GetValue(this) as Category;
                if (subcategory == null)
                {
                    subcategory = System.Activator.CreateInstance(subcategoryInfo.PropertyType) as Category;
                    subcategoryInfo.SetValue(this, subcategory);
                }
                // Initialising the child recurses through its own subcategories, so the whole
                // subtree is built before the next sibling property is handled.
                subcategory?.Initialise(subcategoryInfo.Name, subcategoryDisplayName);

                Subcategories.Add(subcategory);
            }
        }
    }
}
