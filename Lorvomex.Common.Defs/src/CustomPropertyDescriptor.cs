/*
 * Exposes one CustomProperty to PropertyGrid and data binding. The component argument passed in by
 * callers is ignored, and reads, writes, name, category, visibility and read-only state all come
 * from the captured property object.
 */
using System;
using System.ComponentModel;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Opis właściwości dynamicznej (<see cref="CustomProperty"/>) dla PropertyGrid i wiązania danych.
    /// Odczyt i zapis trafiają do wartości obiektu CustomProperty.
    /// </summary>
    public class CustomPropertyDescriptor : PropertyDescriptor
    {
        private readonly CustomProperty property;

        /// <summary>
        /// The property's Name at construction becomes the descriptor's name. DisplayName reads
        /// Name again on each call.
        /// </summary>
        public CustomPropertyDescriptor(ref CustomProperty property, Attribute[] attributes)
            : base(property.Name, attributes)
        {
            this.property = property;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return null; }
        }

        public override object GetValue(object component)
        {
            return property.Value;
        }

        public override string Description
        {
            get { return property.Description; }
        }

        public override string Category
        {
            get { return property.Category; }
        }

        public override string DisplayName
        {
            get { return property.Name; }
        }

        public override bool IsBrowsable
        {
            get { return property.Visible; }
        }

        public override bool IsReadOnly
        {
            get { return property.ReadOnly; }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override void SetValue(object component, object value)
        {
            // After storing the value, OnValueChanged notifies the handlers registered through
            // AddValueChanged, so bound views refresh.
            property.Value = value;
            OnValueChanged(component, EventArgs.Empty);
        }

        public override Type PropertyType
        {
            // The type follows the current value. For example, 5 gives Int32 and null gives
            // Object, so it can change after SetValue.
            get { return property.Value != null ? property.Value.GetType() : typeof(object); }
        }
    }
}
