/*
 * Wraps a single typed form value and keeps it consistent with the untyped UIItem API. Untyped
 * input from SetValue is converted to the base type of T by TryConvert, then normalized,
 * optionally validated and stored through the Value setter. That setter raises PropertyChanged
 * only when the value really changes and the item is not disposing. SynchronizeValue uses the same
 * conversion but writes the backing field directly, so it updates the value with no notification.
 * Mask settings and nullability are derived from T.
 */
using System;
using System.Globalization;
using DevExpress.Xpf.Editors;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// Klasa opakowująca wartość pola formularza (klasa bazowa dla wszystkich typów pól).
    /// Zawiera wszystkie metadane obiektu.
    /// </summary>
    /// <typeparam name="T">Typ opakowywanej wartości</typeparam>
    public class UIItem<T> : UIItem
    {
        #region Fields

        /// <summary>
        /// Backing field, written only by the Value setter and by SynchronizeValue.
        /// </summary>
        private T _value;

        #endregion Fields

        #region Constructors

        public UIItem(T value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : this(null, value, metadata, uiMetadata, parent)
        {
        }

        public UIItem(string name, T value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(name, metadata, uiMetadata, parent)
        {
            Value = value;
        }

        public UIItem(UIItem<T> other) : base(other)
        {
            Value = other.Value;
        }

        #endregion Constructors

        #region Private Functions

        /// <summary>
        /// Types implementing IComparable&lt;T&gt; compare by CompareTo, so two separate "a"
        /// strings are equal. Anything else, including a null x, falls back to reference identity:
        /// null and null are equal, null and "" are not.
        /// </summary>
        private static bool Equal(T x, T y)
        {
            if (x is IComparable<T> xComparable) return xComparable.CompareTo(y) == 0;
            return ReferenceEquals(x, y);
        }

        #endregion Private Functions

        #region Public Properties

        public virtual T Value
        {
            get => _value;
            set
            {
                // Equal values are skipped, so no redundant change notification is raised.
                if (Equal(_value, value)) return;
                _value = value;
                // While disposing, the new value is still stored but listeners are not notified.
                if (IsDisposing) return;
                // With UpdateOnlyView set, the notification carries the "OnlyForWPF" marker as its
                // second argument instead of null.
                var properties = UpdateOnlyView ? "OnlyForWPF" : null;
                FirePropertyChanged(nameof(Value), properties);
            }
        }

        public override object GetValue() => Value;

        public override void RefreshValue(string xPath, bool? updateOnlyView = null)
        {
            if (IsDisposing) return;
            // An explicit updateOnlyView argument overrides the item's own UpdateOnlyView flag,
            // and null falls back to it. The notification is raised even when the value has not
            // changed.
            var properties = (updateOnlyView ?? UpdateOnlyView) ? "OnlyForWPF" : null;
            FirePropertyChanged(nameof(Value), properties);
        }

        #endregion Public Properties

        #region Properties

        /// <summary>
        /// Nullable only if the base rules allow it and typeof(T) also passes CanBeNull.
        /// </summary>
        public override bool CanValueBeNull => base.CanValueBeNull && ValueType.CanBeNull();

        public override Type ValueType => typeof(T);

        /// <summary>
        /// Both mask settings are resolved by MaskHelper from the base setting and the base type of
        /// T.
        /// </summary>
        public override MaskType MaskType => MaskHelper.GetDefaultOrSetMaskType(base.MaskType, ValueType.GetBaseType());

        public override string Mask => MaskHelper.GetDefaultOrSetMask(base.Mask, ValueType.GetBaseType());

        #endregion Properties

        #region Methods

        /// <summary>
        /// Converts in place to the base type of T. Null and values of the exact type pass through
        /// unchanged. DBNull becomes an empty string for string targets and the default of T
        /// otherwise, null for a nullable T. IConvertible values are converted with the invariant
        /// culture, so "1.5" parses the same under any UI culture. Other objects convert only to
        /// string, through ToString.
        /// Returns false otherwise, and when the value does not convert (e.g. "abc" for a number).
        /// </summary>
        private bool TryConvert(ref object value)
        {
            if (value != null)
            {
                var type = ValueType.GetBaseType();

                // A value already of the base type needs no conversion and is kept as is.
                if (value.GetType() != type)
                {
                    if (value is DBNull)
                    {
                        if (Type.GetTypeCode(type) == TypeCode.String)
                            value = string.Empty;
                        else
                            value = ValueType.Default();
                    }

                    //spróbuj przekonwertować z typu IConvertible
                    else if (value is IConvertible)
                    {
                        try
                        {
                            // ChangeType yields the base type, and the cast to T also accepts it
                            // when T is the nullable form of that type.
                            value = (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                        {
                            // Only these three conversion failures become false; any other
                            // exception from ChangeType propagates to the caller.
                            return false;
                        }
                    }
                    //spróbuj przekonwertować na string
                    else
                    {
                        // Values reaching here are not IConvertible, and only a string target is
                        // accepted for them.
                        var t1 = Type.GetTypeCode(type);
                        var t2 = Type.GetTypeCode(value.GetType());
                        if (TypeCode.String == t1)
                            switch (t2)
                            {
                                case TypeCode.Object:
                                    value = value.ToString();
                                    break;
                                case TypeCode.Empty:
                                case TypeCode.DBNull:
                                    value = string.Empty;
                                    break;
                                default: return false;
                            }
                        else return false;
                    }
                }
            }

            return true;
        }

        public override void SetValue(object value, bool validate = true)
        {
            if (IsDisposing) return;

            // On failure, value still holds the original input and is non-null, since TryConvert
            // returns true for null. Its type name goes into the message.
            if (!TryConvert(ref value))
            {
                var expectedType = ValueType.GetBaseType().Name;
                var actualType = value.GetType().Name;
                throw new Exception(string.Format("Niezgodne typy w metodzie UIItem<{0}>.SetValue\n{0} != {1}", expectedType, actualType));
            }

            // Normalization and validation run on the converted value before it is stored, so
            // listeners of the Value change see the normalized form.
            var normalized = Normalize(value);
            if (validate)
                Validate(normalized, false);
            // A null here with a non-nullable value type T makes the unboxing cast throw
            // NullReferenceException.
            Value = (T)normalized;
        }

        /// <summary>
        /// ConfigureGridRow in the drop-down column calls this. It writes _value directly, with no
        /// Normalize, Validate or PropertyChanged, and silently ignores input that does not
        /// convert.
        /// </summary>
        protected virtual void SynchronizeValue(object value)
        {
            if (IsDisposing) return;
            if (TryConvert(ref value))
                _value = (T)value;
        }

        #endregion Methods
    }
}
