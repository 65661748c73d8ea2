using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Opisuje obiekt biznesowy
    /// </summary>
    public class BusinessObject : IControlData, IComparable
    {
        #region Fields

        //Nazwa
        private string name;

        //Typ obiektu
        private Type type;

        //Opis
        private string desc;

        //Etap w którym obiekt podlega mieszaniu się
        private int stage;

        #endregion //Fields

        /// <summary>
        /// Nazwa obiektu w systemie rejestracji
        /// </summary>
        public const string _DataName = "BusinessObject";

        /// <summary>
        /// True unless cleared. The field initializer and the named constructors set it, and the
        /// copy constructor carries it over, so an object is subject to agreement until ToBeAgreed
        /// is set to false.
        /// </summary>
        private bool toBeAgreed = true;

        #region Constructor
        /// <summary>
        /// Tworzy instancję klasy
        /// </summary>
        public BusinessObject()
        {
        }

        /// <summary>
        /// Kopiuje instancję
        /// </summary>
        /// <param name="co">Instancja do skopiowania</param>
        public BusinessObject(BusinessObject co)
        {
            // Copies every field, so later changes to co do not reach this instance. A null co
            // throws NullReferenceException.
            this.stage = co.Stage;
            this.name = co.Name;
            this.type = co.Type;
            this.desc = co.Desc;
            this.toBeAgreed = co.ToBeAgreed;
        }

        /// <summary>
        /// Tworzy instancję klasy
        /// </summary>
        /// <param name="stage">Etap</param>
        /// <param name="name">Nazwa</param>
        /// <param name="type">Typ</param>
        /// <param name="description">Opis</param>
        public BusinessObject(int stage, string name, Type type, string description)
        {
            this.stage = stage;
            this.name = name;
            this.type = type;
            this.desc = description;
            toBeAgreed = true;
        }

        /// <summary>
        /// Tworzy instancję klasy
        /// </summary>
        /// <param name="name">Nazwa</param>
        /// <param name="type">Typ</param>
        /// <param name="description">Opis</param>
        public BusinessObject(string name, Type type, string description)
        {
            // Stage 0 is used when no stage is given.
            stage = 0;
            this.name = name;
            this.type = type;
            this.desc = description;
            toBeAgreed = true;
        }
        #endregion //Constructor

        #region Public properties

        /// <summary>
        /// Nazwa
        /// </summary>
        public string Name { get { return name; } set { name = value; } }

        /// <summary>
        /// Typ
        /// </summary>
        public Type Type { get { return type; } set { type = value; } }

        /// <summary>
        /// Opis
        /// </summary>
        public string Desc { get { return desc; } set { desc = value; } }

        /// <summary>
        /// Czy podlega udzgadnianiu
        /// </summary>
        public bool ToBeAgreed { get { return toBeAgreed; } set { toBeAgreed = value; } }

        /// <summary>
        /// Etap w którym obiekt podlega mieszaniu się
        /// </summary>
        public int Stage { get { return stage; } set { stage = value; } }

        #endregion //Public properties

        #region IControlData Members

        /// <summary>
        /// Nazwa obiektu w systemie rejestracji 
        /// </summary>
        public string DataName
        {
            get
            {
                // The same constant for every instance, so all business objects share one name in
                // the registration system.
                return _DataName;
            }
        }

        /// <summary>
        /// Sprawdza czy instancja klasy ma podany stan
        /// </summary>
        /// <param name="state">Stan do sprawdzenia</param>
        /// <returns>True jeżeli występuje podany stan</returns>
        public bool HasData(DataState state)
        {
            // Always false, whatever state is asked for, as a BusinessObject holds no DataState.
            return false;
        }

        #endregion IControlData Members

        #region Object methods
        /// <summary>
        /// Zwraca nazwę reprezentującą obiekt
        /// </summary>
        /// <returns>Nazwa</returns>
        public override string ToString()
        {
            return Name;
        }
        #endregion Object methods

        #region IComparable Members

        /// <summary>
        /// Implementacja interfejsu <see cref="IComparable"/>
        /// </summary>
        /// <param name="obj">Obiekt do porównania</param>
        /// <returns>wynik porównania</returns>
        public int CompareTo(object obj)
        {
            // Orders by Name only, using culture-sensitive string.Compare. Type, Stage and Desc
            // are ignored, so equal names compare as 0. Anything that is not a BusinessObject,
            // null included, gives 1 and so sorts before this instance.
            BusinessObject dto = obj as BusinessObject;
            if (dto != null)
            {
                int result;
                if ((result = string.Compare(this.Name, dto.Name)) != 0) return result;
                return 0;
            }
            else
                return 1;
        }
        #endregion IComparable Members
    }
}
