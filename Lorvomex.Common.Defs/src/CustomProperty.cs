/*
 * Holds one named value plus its display metadata: read-only and visible flags, a category, a
 * description, a Guid and a boolean tag, for a property list to expose. The constructors chain.
 * Each longer overload calls the next shorter one and then sets one more field, so fields a caller
 * omits keep their initializer defaults: empty strings, Guid.Empty and a false tag. After
 * construction only Value, ReadOnly and Tag can change, while Name, Visible, Category, Description
 * and GuidId stay fixed.
 */
using System;
using System.ComponentModel;

namespace Lorvomex.Common.Defs
{
    public class CustomProperty
    {
        private string name = string.Empty;
        private bool readOnly = false;
        /// <summary>
        /// Untyped and may be null; nothing ties later assignments to the type of the first value.
        /// </summary>
        private object objValue;
        private bool visible = true;
        private string category = string.Empty;
        private string description = string.Empty;
        /// <summary>
        /// Stays Guid.Empty unless one of the two longest constructors is used.
        /// </summary>
        private Guid guidId = Guid.Empty;
        /// <summary>
        /// A plain flag with no meaning inside this class; it is only stored and returned.
        /// </summary>
        private bool objTag=false;

        public CustomProperty(string name, object value, bool readOnly, bool visible)
        {
            this.name = name;
            this.objValue = value;
            this.readOnly = readOnly;
            this.visible = visible;
        }

        public CustomProperty(string name, object value, bool readOnly, bool visible, string category): this(name,value,readOnly,visible)
        {
            this.category = category;
        }

        public CustomProperty(string name, object value, bool readOnly, bool visible, string category, string description ) : this(name, value, readOnly, visible, category )
        {
            this.description = description;
        }

        public CustomProperty(string name, object value, bool readOnly, bool visible, string category, string description,Guid requiredGuid) : this(name, value, readOnly, visible, category, description)
        {
            this.guidId = requiredGuid;
        }

        public CustomProperty(string name, object value, bool readOnly, bool visible, string category, string description, Guid requiredGuid,bool tag) : this(name, value, readOnly, visible, category, description,requiredGuid)
        {
            this.objTag = tag;
        }



        public bool Tag
        {
            set { this.objTag = value; }

            get { return this.objTag; }
        }

        /// <summary>
        /// Unlike Name or Visible, this flag can be flipped after construction.
        /// </summary>
        public bool ReadOnly
        {
            set { this.readOnly = value; }

            get { return this.readOnly; }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public bool Visible
        {
            get
            {
                return this.visible;
            }
        }

        /// <summary>
        /// The setter replaces the stored object as given, with no type or null check.
        /// </summary>
        public object Value
        {
            get
            {
                return this.objValue;
            }
            set
            {
                this.objValue = value;
            }
        }

        public string Category
        {
            get
            {
                return this.category;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public Guid GuidId
        {
            get
            {
                return this.guidId;
            }
        }
    }
}
