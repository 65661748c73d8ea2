/*
 * Keeps an ordered list of CustomProperty items and presents them, through ICustomTypeDescriptor,
 * as if they were the object's own properties. GetProperties(Attribute[]) builds one
 * CustomPropertyDescriptor per stored item, in list order. The other descriptor members defer to
 * TypeDescriptor with noCustomTypeDesc set to true, so they reflect over this class directly
 * instead of calling back into this descriptor and recursing.
 */
using System;
using System.ComponentModel;

namespace Lorvomex.Common.Defs
{
    public class DynamicPropertyClass : System.Collections.CollectionBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// Names are not checked, so duplicates can be stored side by side.
        /// </summary>
        public void Add(CustomProperty Value)
        {
            List.Add(Value);
        }

        /// <summary>
        /// Removes only the first item whose name matches exactly, case included; if none matches,
        /// nothing changes. The break is required because editing the list mid-foreach makes the
        /// next MoveNext throw InvalidOperationException.
        /// </summary>
        public void Remove(string Name)
        {
            foreach (CustomProperty P in List)
            {
                if (P.Name == Name)
                {
                    List.Remove(P);
                    break;
                }
            }
        }

        /// <summary>
        /// The getter casts each entry back to CustomProperty, so entries are expected to be of
        /// that type.
        /// </summary>
        public CustomProperty this[int index]
        {
            get
            {
                return (CustomProperty)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        #region Metody ICustomTypeDescriptor

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// The attributes are handed to every descriptor rather than used to filter here. With
        /// three stored items the array has length 3, and slot i wraps item i. An empty collection
        /// yields an empty PropertyDescriptorCollection.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptor[] props = new PropertyDescriptor[this.Count];

            for (int i = 0; i < this.Count; i++)
            {
                CustomProperty prop = this[i];
                props[i] = new CustomPropertyDescriptor(ref prop, attributes);
            }

            return new PropertyDescriptorCollection(props);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// Every descriptor reports this collection as its owner, whatever pd is passed.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
        #endregion
    }
}
