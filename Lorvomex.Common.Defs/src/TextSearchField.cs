using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lorvomex.Common.Defs {
    /// <summary>
    /// Pole tekstowe, po którym przeszukiwane są dokumenty
    /// </summary>
    [Serializable]
    public class TextSearchField: ISerializable {
        string _field;
        string _description;
        bool _active;

        /// <summary>
        /// Pole, po którym przeszukiwane są dokumenty
        /// </summary>
        public string Field { get { return _field; } set { _field = value; } }

        /// <summary>
        /// Opis pola, po którym przeszukuje się dokumenty
        /// </summary>
        public string Description { get { return _description; } set { _description = value; } }

        /// <summary>
        /// Określa, czy pole tekstowe bierze udział w przeszukiwaniu 
        /// Używane, gdy można w dokumencie określić, czy wyszukiwany będzie dany KOLUMNA_POLTEKSTOWE (dla każdego z nich osobno)
        /// </summary>
        public bool Active { 
           get { return _active; } 
           set{ _active = value; } 
        }

        ///<summary>
        ///Pusty kontruktor
        ///</summary>
        public TextSearchField() {
            // The parameterless constructor starts inactive, while the two- and three-argument
            // constructors always start active.
            _field = null;
            _description = null;
            _active = false;
        }

        ///<summary>
        ///Konstruktor zapewnia domyślnie active = true
        ///</summary>
        ///<param name="field">Wartość dla bazy</param>
        ///<param name="description">Opis dla bazy</param>
        public TextSearchField(string field, string description) : this(field, description, false) { }

        ///<summary>
        /// Konstruktor zapewnia domyślnie active=true
        ///</summary>
        ///<param name="field">Wartość dla bazy</param>
        ///<param name="description">Opis dla bazy</param>
        /// <param name="canBeMoreThanOne">Czy można sprawdzić wartość, wybraną w polu field, kilkakrotnie</param>
        public TextSearchField(string field, string description, bool canBeMoreThanOne) {
            _field = field;
            _description = description;
            _active = true;
        }

        ///<summary>
        ///Pełny konstruktor
        ///</summary>
        ///<param name="field">Wartość naturalnego klucza pola tekstowego</param>
        ///<param name="description">Opis pola tekstowego</param>
        ///<param name="canBeMoreThanOne">Parametr, informujący, czy pole tekstowe może przyjąć więcej niż jedną wartość</param>
        ///<param name="active">Parametr określający, czy pole tekstowe bierze udział w przeszukiwaniu, tzn. user określił parametry przeszkiwania</param>
        public TextSearchField(string field, string description, bool canBeMoreThanOne, bool active) {
            _field = field;
            _description = description;
            _active = active;
        }

        #region Serializacja
        ///<summary>
        ///  Konstruktor deserializujący
        ///</summary>
        protected TextSearchField(SerializationInfo info, StreamingContext context) {
            // The field and description keys must be present, or GetString throws. The active flag
            // can come either from an "Active" entry or from "_active", and a boolean "Active"
            // entry takes precedence.
            _field = info.GetString("_field");
            _description = info.GetString("_description");
            bool activeUpper = false;

            #region Metoda 2
            // Get the set of serializable members for the class
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext()) {
                SerializationEntry entry = enumerator.Current;
                // Both name and type must match. An "Active" entry of any other type is ignored
                // and "_active" is read instead, which throws if that key is missing as well.
                if (entry.Name == "Active" && entry.ObjectType==typeof(bool)) {
                    _active = (bool)entry.Value;
                    activeUpper = true;
                    break;
                }
            }
            #endregion

            // Set the values of the fields.
            if (!activeUpper)
                _active = info.GetBoolean("_active");
        }

        /// <summary>
        /// Serializacja obiektu
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            // These key names are the ones the deserializing constructor reads back, so renaming
            // one here without changing it there breaks round-tripping. The flag is always written
            // as "_active", never as "Active".
            info.AddValue("_field", _field);
            info.AddValue("_description", _description);
            info.AddValue("_active", _active);
        }

        #endregion

    }
}
