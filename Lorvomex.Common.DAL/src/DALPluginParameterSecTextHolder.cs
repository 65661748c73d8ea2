using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// klasa potrzebna do zapamiętwania wszytskich zmiany używane w UI. Bo w UI sie zmienia tylko wartości i przechowuje alante danych tylko wartości, a jak potrzebujesz resztę danych to zastosuj to.
    /// </summary>
    [Serializable]
    public class DALPluginParameterSecTextHolder : DALPluginParameterHolder
    {
        /// <summary>
        /// Tworzy instancję klasy <see cref="DALPluginParameterSecTextHolder"/>
        /// </summary>
        public DALPluginParameterSecTextHolder()
        {

        }

        /// <summary>
        /// Tworzy instancję klasy <see cref="DALPluginParameterSecTextHolder"/>
        /// </summary>
        /// <param name="attribute">Atrybut opisujący parametr pluginu.</param>
        /// <param name="pluginClassName">Nazwa klasy pluginu.</param>
        public DALPluginParameterSecTextHolder(DALPluginParameterAttribute attribute, string pluginClassName)
            : base(attribute, pluginClassName)
        {
        }

        /// <summary>
        /// Konstruktor kopiujący obiekt <see cref="DALPluginParameterSecTextHolder"/>
        /// </summary>
        /// <param name="ph">Kopiowany obiekt <see cref="DALPluginParameterSecTextHolder"/></param>
        public DALPluginParameterSecTextHolder(DALPluginParameterHolder ph)
            : base(ph)
        {
        }

        /// <summary>
        /// Kopiuje stan z innego parametru klasy <see cref="DALPluginParameterSecTextHolder"/>
        /// </summary>
        /// <param name="ph"><see cref="DALPluginParameterSecTextHolder"/> którego stan chcemy skopiować.</param>
        public override void CopyFrom(DALPluginParameterHolder ph)
        {
            base.CopyFrom(ph);
            // The raw flag copied by the base call is cleared so the value set next is wrapped in
            // a new SecureBox instead of being cast.
            this.ComeBackFromRaw();
            // Goes through the overridden setter, so a string value from a plain holder becomes a
            // SecureBox.
            this.Value = ph.Value;
        }

        /// <summary>
        /// Klonuje obiekt <see cref="DALPluginParameterSecTextHolder"/>
        /// </summary>
        /// <returns>Kopia obiektu.</returns>
        public override DALPluginParameterHolder Clone()
        {
            return new DALPluginParameterSecTextHolder(this);
        }

        internal override void Move2Raw()
        {
            // Runs only once; later reads through the indexer leave the value alone.
            if (WasMooved2Raw())
            {
                return;
            }
            
            if (this.Value != null)
            {
                // The flag is set before the assignment so that the string is stored through the
                // cast path of the setter.
                base.Move2Raw();
                // Exposes the value as text; a null value leaves the holder unchanged and not raw.
                this.Value = this.Value.ToString();
            }
        }

        /// <summary>
        /// Wartość właściwości
        /// </summary>
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                if (value == null)
                {
                    base.Value = null;
                }
                else if (value.GetType() == typeof(string))
                {
                    // A raw holder converts the string with the SecureBox cast, while a fresh one
                    // builds a new SecureBox; either way the stored value is a SecureBox.
                    base.Value = WasMooved2Raw() ? (SecureBox) ((string) value) : new SecureBox((string) value);
                }
                else if (value.GetType() == typeof(SecureBox))
                {
                    // Assigning a SecureBox ends the raw state.
                    this.ComeBackFromRaw();
                    base.Value = value;
                }
                else
                {
                    // Only null, string and SecureBox are accepted; any other type throws.
                    throw new InvalidCastException();
                }
            }
        }

        /// <summary>
        /// Metoda zwracajaca wartość parametru.
        /// </summary>
        /// <returns>Wartość obiektu traktowana jako łańcuch tekstowy</returns>
        public override string RawValue()
        {
            if (base.Value != null)
            {
                return this.Value.ToString();
            }
            else
            {
                // Returns null for a missing value, unlike the base class, which returns an empty
                // string.
                return null;
            }
        }
    }
}
