using System;
using System.Windows.Forms.Design;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.UI.Controls
{
    #region Interfejsy

    /// <summary>
    /// Lista Widocznych cech
    /// </summary>
    public interface IDaltedorCustomPropertyCollection : IDaltedorTemplatePropertyCollection<DaltedorCustomPropertyDescriptor>
    {
    }

    /// <summary>
    /// Zbiór cech widocznych w PropertyGrid z wprowadzonymi operacjami dodawania
    /// cech widocznych na podstawie obiektów klasy, lub zmienionych opisów
    /// elementów.
    /// </summary>
    /// <typeparam name="T">Klasa reprezentująca cechę widoczną w PropertyGrid</typeparam>
    public interface IDaltedorTemplatePropertyCollection<T> : IList<T>, ICustomTypeDescriptor
    {
        /// <summary>
        /// Removes the first entry whose descriptor name matches; no match leaves the list
        /// unchanged.
        /// </summary>
        void Remove(String name);
    }
    #endregion Interfejsy

    /// <summary>
    /// Converter that renders the collection as an expandable node with empty text in the grid.
    /// </summary>
    public class DaltedorExpandableObjectConverter : System.ComponentModel.ExpandableObjectConverter 
    {
        public Boolean IsReadOnly = true;

        public DaltedorExpandableObjectConverter()
        {
        }
        
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // Empty text is shown for any destination type, so the grid row carries no summary.
            return "";
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // The read-only flag only governs CanConvertFrom; ConvertFrom always returns an empty
            // string.
            return IsReadOnly;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return "";
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }
    }

    /// <summary>
    /// Zbiór cech widocznych w PropertyGrid z wprowadzonymi operacjami dodawania
    /// cech widocznych na podstawie obiektów klasy, lub zmienionych opisów
    /// elementów.
    /// </summary>
    /// <typeparam name="T">Klasa reprezentująca cechę widoczną w PropertyGrid</typeparam>
    [Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof (DaltedorExpandableObjectConverter))]
    public abstract class DaltedorTemplatePropertyCollection<T> : List<T>, IDaltedorTemplatePropertyCollection<T>
    {
        public DaltedorTemplatePropertyCollection()
            : base()
        {
        }

        public DaltedorTemplatePropertyCollection(int capacity) : base(capacity) { }

        public DaltedorTemplatePropertyCollection(
            IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Konstruktor tworzący zbiór na podstawie tablicy
        /// </summary>
        /// <param name="array"></param>
        public DaltedorTemplatePropertyCollection(T[] array)
        {
            // This constructor does not chain to a List capacity constructor, so the list grows as
            // items are added; a null array throws.
            foreach (T t in array)
                this.Add(t);
        }

        #region IDaltedorTemplatePropertyCollection<T> Members

        public void Remove(string name)
        {
            // Entries that are not PropertyDescriptor are skipped; after the first match the loop
            // returns, so duplicates after it stay.
            for (int i = 0; i < this.Count; i++)
            {
                PropertyDescriptor propertyDescriptor = this[i] as PropertyDescriptor;
                if (propertyDescriptor != null && propertyDescriptor.Name == name)
                {
                    this.RemoveAt(i);
                    return;
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the class name of this instance of <code>ICustomTypeDescriptor</code>.
        /// </summary>
        /// <returns>The class name of the object, or null to use the default</returns>
        public virtual string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        /// <summary>
        /// Returns a collection of custom attributes for this instance of a component.
        /// </summary>
        /// <returns>A collection containing the attributes for this object</returns>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// Returns the name for this instance of a component.
        /// </summary>
        /// <returns>The name of the object</returns>
        public virtual string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// Returns a type converter for this instance of a component.
        /// </summary>
        /// <returns>A type converter to use for this 
        /// object of null to use the default</returns>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>
        /// Returns the default event for this instance of a component.
        /// </summary>
        /// <returns>An EventDescriptor that represents the default 
        /// event for this object, or 
        /// a null reference (Nothing in Visual Basic) 
        /// if this object does not have events</returns>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// Returns the default property for this instance of a component.
        /// </summary>
        /// <returns>A PropertyDescriptor that represents the 
        /// default property for 
        /// this object, or a null reference (Nothing in Visual Basic) 
        /// if this object does not have properties</returns>
        public virtual PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// Returns an editor of the specified type for this instance of a component.
        /// </summary>
        /// <param name="editorBaseType">A Type that represents the editor for this 
        /// object.</param>
        /// <returns>An editor of the specified type, 
        /// or a null reference (Nothing in Visual Basic) 
        /// if the editor cannot be found</returns>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// Returns the events for this instance of a component using the specified attribute array as a filter.
        /// </summary>
        /// <param name="attributes">An array of type Attribute that is used as a filter</param>
        /// <returns>An EventDescriptorCollection that represents 
        /// the filtered events for this component instance</returns>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// Returns the events for this instance of a component.
        /// </summary>
        /// <returns>An EventDescriptorCollection that represents 
        /// the events for this component instance</returns>
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Returns the properties for this instance of a component using the 
        /// attribute array as a filter.
        /// </summary>
        /// <param name="attributes">An array of type Attribute that is 
        /// used as a filter</param>
        /// <returns>A PropertyDescriptorCollection that represents the 
        /// filtered properties for this component instance</returns>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The grid sees the list items themselves as properties, in list order, and the filter
            // attributes are ignored. Items that are not descriptors become null entries.
            PropertyDescriptor[] p = new PropertyDescriptor[this.Count];
            for (int i = 0; i < this.Count; i++)
                p[i] = this[i] as PropertyDescriptor;
            return new PropertyDescriptorCollection(p);
        }

        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        /// <returns>A PropertyDescriptorCollection that represents the 
        /// properties
        /// for this component instance</returns>
        public PropertyDescriptorCollection GetProperties()
        {
            // The overload without attributes goes through TypeDescriptor instead of the list, so
            // it reports the type's own properties.
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// Returns an object that contains the property described by the 
        /// specified property descriptor.
        /// </summary>
        /// <param name="pd">A PropertyDescriptor that represents the property 
        /// whose owner is to be found</param>
        /// <returns>An Object that represents the owner of the specified 
        /// property.</returns>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor is owned by the collection for grid purposes; each custom
            // descriptor still reads and writes its own stored instance.
            return this;
        }

    }

    /// <summary>
    /// Reprezentacja widocznej w PropertyGrid cechy korzystającej na bezpośrednio 
    /// reprezentowanego obiektu
    /// </summary>
    public class DaltedorCustomPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Values are always read and written on this stored instance; the component argument
        /// passed by the grid is ignored.
        /// </summary>
        readonly Object m_instance;
        readonly PropertyDescriptor descriptor;

        readonly ReadOnlyAttribute readOnly;
        readonly DefaultValueAttribute defValue;

        #region Szata

        /// <summary>
        /// Wydarzenie zachodzące po ustawieniu wartości
        /// </summary>
        public event EventHandler AfterSetValue;

        /// <summary>
        /// Wydarzenie zachodzące przed ustawieniem wartości
        /// </summary>
        public event EventHandler BeforeSetValue;

        /// <summary>
        /// Publiczny konstruktor tworzący obiekt polegający na instancji obiektu 
        /// którego dotyczy oraz wpisy obrazowante w PropertyGrid
        /// </summary>
        /// <param name="instance">Instance<code>Object</code> wyświetlanego obiektu</param>
        /// <param name="name">Name String naglówka dla komórki</param>
        /// <param name="attrs">Attrs Attributes[]  określające zachowanie komórki</param>
        public DaltedorCustomPropertyDescriptor(object instance, string name, Attribute[] attrs)
            : this(instance, name, attrs, false)
        { }

        /// <summary>
        /// Konstruktor chroniony wykorzystujący podstawowe informacje o określonej cesze
        /// </summary>
        /// <param name="instance">Obiekt posiadający określoną właściwość</param>
        /// <param name="name">Nazwa właściowości</param>
        /// <param name="attrs">Dodatkowe informacje o właściwości</param>
        /// <param name="emptyDescriptor">Czy konstruktor ma utworzyć pusty opis właściowości</param>
        protected DaltedorCustomPropertyDescriptor(object instance, string name, Attribute[] attrs, bool emptyDescriptor)
            : base(name, attrs)
        {
            // Null is rejected before any attribute or reflection work, so every later member can
            // use the instance.
            m_instance = instance;
            if (instance == null)
                throw new Exception("Wskazana Instancja Klasy nie może być Nullem.");

            if (attrs != null)
                foreach (Attribute attr in attrs)
                {
                    // When several attributes of the same kind are supplied, the last one wins.
                    if (attr is ReadOnlyAttribute)
                        readOnly = (ReadOnlyAttribute)attr;

                    if (attr is DefaultValueAttribute)
                        defValue = (DefaultValueAttribute)attr;
                }

            // Empty descriptors stop here, leaving descriptor null; subclasses must override every
            // member that reads it.
            if (emptyDescriptor)
                return;

            PropertyDescriptorCollection props =
            TypeDescriptor.GetProperties(instance);
            // Lookup is case-sensitive; an unknown name throws immediately instead of failing
            // later in GetValue or SetValue.
            descriptor = props.Find(name, false);
            if (descriptor == null)
                throw new Exception("Klasa typu " + instance.ToString() + " nie posiada " +
                    "publicznej cechy '" + name + "'");

        }

        /// <summary>
        /// Instancja obiektu na którym ta właściwość funkcjonuje.
        /// </summary>
        public virtual object Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Czy wartość właściowości może być zresetowana
        /// </summary>
        /// <param name="component">Obiekt dla którego jest ustawione to pole</param>
        /// <returns></returns>
        public override Boolean CanResetValue(object component)
        {
            return defValue != null;
        }
        public override Type ComponentType
        {
            get { return m_instance.GetType(); }
        }
        public override object GetValue(object component)
        {
            return descriptor.GetValue(m_instance);
        }
        public override bool IsReadOnly
        {
            get
            {
                // An explicit ReadOnly attribute overrides the underlying property's own read-only
                // state.
                if (readOnly == null)
                {
                    if (descriptor == null)
                        return false;
                    else
                        return descriptor.IsReadOnly;
                }
                else
                    return readOnly.IsReadOnly;
            }
        }

        public override void ResetValue(object component)
        {
            // Goes through SetValue, so a reset also raises BeforeSetValue and AfterSetValue.
            if (defValue != null)
                SetValue(m_instance, defValue.Value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Always false, so the grid never shows values in bold as changed from default.
            return false;
        }
        /// <summary>
        /// Ustaw wartość cechy
        /// </summary>
        /// <param name="component">Obiekt zawierający cechę</param>
        /// <param name="value">Wartość jaką należy ustawić</param>
        public override void SetValue(object component, object value)
        {
            // Both events fire around the write; if the write throws, AfterSetValue is not raised.
            if (BeforeSetValue != null)
                BeforeSetValue(this, EventArgs.Empty);

            descriptor.SetValue(m_instance, value);

            if (AfterSetValue != null)
                AfterSetValue(this, EventArgs.Empty);
        }
        public override Type PropertyType
        {
            get { return descriptor.PropertyType; }
        }
        #endregion Szata
    }
    /// <summary>
    /// Zbiór widocznych w PropertyGrid cech korzystających na bezpośrednio 
    /// reprezentowanego obiektu
    /// </summary>
    public class DaltedorCustomPropertyCollection : DaltedorTemplatePropertyCollection<DaltedorCustomPropertyDescriptor>, IDaltedorCustomPropertyCollection
    {
        #region Konstruktory i Szata
        public DaltedorCustomPropertyCollection()
            : base() { }

        public DaltedorCustomPropertyCollection(int capacity)
            : base(capacity) { }

        public DaltedorCustomPropertyCollection(
            IEnumerable<DaltedorCustomPropertyDescriptor> collection)
            : base(collection) { }

        public DaltedorCustomPropertyCollection(DaltedorCustomPropertyDescriptor[] array)
            : base(array) { }

        /// <summary>
        /// Konstruktor tworzący zbiór widocznych cech na podstawie instancji 
        /// obiektu
        /// </summary>
        /// <param name="obj"></param>
        public DaltedorCustomPropertyCollection(Object obj)
        {
            // Only public instance properties other than indexers are included, in reflection
            // order; a property that descriptors cannot find makes the constructor throw.
            Type objType = obj.GetType();
            PropertyInfo[] pI = objType.GetProperties();
            foreach (var propertyInfo in pI)
            {
                if (propertyInfo.GetIndexParameters().Length > 0)
                    continue;
                // Inherited attributes are included, so ReadOnly and DefaultValue on base
                // declarations affect the descriptor.
                Attribute[] aO = (Attribute[])propertyInfo.GetCustomAttributes(typeof(Attribute), true);
                Add(new DaltedorCustomPropertyDescriptor(obj, propertyInfo.Name, aO));
            }
        }
        #endregion Konstruktory i Szata
    }
    /// <summary>
    /// Reprezentacja widocznej w PropertyGrid cechy, która nie jest wspierana przez obiekt,
    /// użyteczna, w przypadku konieczności wyświetlenia złożonego typu do którego dostęp
    /// prowadzi przez obiekt do którego dostęp umożliwia inna własność.
    /// </summary>
    public class DaltedorEmptyPropertyDescriptor : DaltedorCustomPropertyDescriptor
    {
        #region Szata
        /// <summary>
        /// Name is only a row caption; no property with that name has to exist on the instance.
        /// </summary>
        public DaltedorEmptyPropertyDescriptor(object instance, string name, Attribute[] attrs)
            : base(instance, name, attrs, true) { }

        public override Boolean CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return this.Instance.GetType(); }
        }

        /// <summary>
        /// Pobierz wartość cechy klasy
        /// </summary>
        /// <param name="component">Obiekt zawierający cechę.</param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            // The row's value is the instance itself, so the grid can expand it as a nested
            // object.
            return this.Instance;
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }    
            
        /// <summary>
        /// Ta operacja nie jest wspierana.
        /// Nie jest możliwe ustawienie wartości cechy, która jest tylko do odczytania.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="value"></param>
        public override void SetValue(object component, object value)
        {
            // nie ma sensu ustawianie wartości dla pustego opisu
        }

        public override Type PropertyType
        {
            get { return this.Instance.GetType(); }
        }

        #endregion Szata
    }

    /// <summary>
    /// Reprezentacja widocznej w PropertyGrid cechy kolekcji nie wspieranej
    /// bezpośrednio przez kolekcje danych.
    /// </summary>
    public class DaltedorCollectionPropertyDescriptor : DaltedorCustomPropertyDescriptor
    {
        #region Szata
        /// <summary>
        /// Like the empty descriptor, but reported as writable so the grid allows editing the shown
        /// collection.
        /// </summary>
        public DaltedorCollectionPropertyDescriptor(object instance, string name, Attribute[] attrs)
            : base(instance, name, attrs, true) { }

        public override Boolean CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return this.Instance.GetType(); }
        }

        /// <summary>
        /// Pobierz wartość cechy klasy
        /// </summary>
        /// <param name="component">Obiekt zawierający cechę.</param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            // The instance itself is the shown value; edits act on it through the grid rather than
            // through SetValue.
            return this.Instance;
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
        
        /// <summary>
        /// Ta operacja nie jest wspierana.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="value"></param>
        public override void SetValue(object component, object value)
        {
            // nie ma sensu ustawianie wartości dla pustego opisu
        }

        public override Type PropertyType
        {
            get { return this.Instance.GetType(); }
        }

        #endregion Szata
    }
}
