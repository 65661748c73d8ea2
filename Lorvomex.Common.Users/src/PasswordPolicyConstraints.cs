using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users {
    /// <summary>
    /// <para>
    /// Ograniczenie na wiek hasła - to znaczy maksymalny okres, 
    /// który może upłynąć od momentu zmiany hasła.
    /// </para>
    /// <para>
    /// W celu sprawdzenia ograniczenia musi być znane również hasło, ale w formie niesharowanej.
    /// Oznacza to, że metoda Validate musi zostać wywołana z ustawioną na false właściwością Encrypted.
    /// </para>
    /// </summary>
    [Serializable]
    [PasswordPolicyConstraintEditor("Lorvomex.Common.Users.UI.PasswordPolicyEditors.PasswordPolicyPasswordTooOldConstraintEditor")]
    [System.ComponentModel.Category("Reguły czasu")]
    public class CPasswordPolicyPasswordTooOldConstraint : CPasswordPolicyConstraint {
        private TimeSpan maxAge;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        /// <param name="parent">Właściciel ograniczenia</param>
        public CPasswordPolicyPasswordTooOldConstraint(IPasswordPolicy parent)
            : this(Resource.PWD_CONST_AGE_NAME, parent, new TimeSpan(30, 0, 0, 0)) {
        }

        /// <summary>
        /// Konstruktor pozwalajacy ustalić właściciela oraz MaxAge
        /// </summary>
        /// <param name="parent">Właściciel ograniczenia</param>
        /// <param name="maxAge">Maksymalny wiek hasła</param>
        public CPasswordPolicyPasswordTooOldConstraint(IPasswordPolicy parent, TimeSpan maxAge)
            : this(Resource.PWD_CONST_AGE_NAME, parent, maxAge) {
        }

        /// <summary>
        /// Konstruktor pozwalajacy ustalić właściciela oraz MaxAge
        /// </summary>
        /// <param name="name">Nazwa ograniczenia</param>
        /// <param name="parent">Właściciel ograniczenia</param>
        /// <param name="maxAge">Maksymalny wiek hasła</param>
        public CPasswordPolicyPasswordTooOldConstraint(string name, IPasswordPolicy parent, TimeSpan maxAge)
            : base(name, parent) {
            this.maxAge = maxAge;
        }

        /// <summary>
        /// Maksymalny wiek hasła
        /// </summary>
        public TimeSpan MaxAge {
            get { return maxAge; }
            set { maxAge = value; }
        }

        /// <summary>
        /// Metoda przeprowadza walidację, czy przekazane hasło 
        /// nie jest zbyt stare
        /// </summary>
        /// <param name="password">Hasło, które należy sprawdzić</param>
        /// <param name="user"></param>
        /// <returns>Wynik operacji</returns>
        public override IResult Validate(IUserPassword password, IUser user) {
            CResult result = EVRIVIKParamsValidator.Validate(Name, new IParamValidator[] {
                new CParamValidator("password", password)
            });
            if (!result.Success) return result;

            try {
                if (password.Encrypted) {
                    result.Add(new PasswordPolicyCannotValidateEncryptedException(this));
                    return result;
                }
                if (EVRIVIKDateTime.Now.Subtract(password.LastChanged) > maxAge) {
                    throw new PasswordPolicyTooOldException(this);
                }
            } catch (Exception exc) {
                result.Add(exc);
                if (exc is PasswordPolicyTooOldException) {
                        result.AddInfo(string.Format("{0}.", exc.Message));
                }
                result.Add(new PasswordPolicyCausedLoginAbortException());
            }
            return result;
        }

        /// <summary>
        /// Metoda kopiuje właściwości przekazane w szablonie (source) do instancji na 
        /// bazie której została wywołana.
        /// </summary>
        /// <param name="source">Sablon, z którego będą kopiowane właściwości</param>
        public override void CopyFrom(object source) {
            base.CopyFrom(source);
            CPasswordPolicyPasswordTooOldConstraint src = source as CPasswordPolicyPasswordTooOldConstraint;
            if (src != null) {
                this.MaxAge = src.MaxAge;
            }
        }

        /// <summary>
        /// Metoda sprawdza, czy instancja na bazie której została wywołana
        /// jest identyczna z przekazaną w parametrze.
        /// </summary>
        /// <param name="obj">Instancja do porównania</param>
        /// <returns>True, gdy obiekty są identyczne. False w przeciwnym wypadku</returns>
        public override bool Equals(object obj) {
            CPasswordPolicyPasswordTooOldConstraint objectWith = obj as CPasswordPolicyPasswordTooOldConstraint;
            if (objectWith == null) return false;
            return
                base.Equals(obj) &&
                this.MaxAge == objectWith.MaxAge;
        }

        /// <summary>
        /// Metoda wylicza kod instancji.
        /// </summary>
        /// <returns>Kod instancji obliczony na podstawie właściwości instancji</returns>
        public override int GetHashCode() {
            return base.GetHashCode() ^
                        maxAge.GetHashCode();
        }
    }

    /// <summary>
    /// Ograniczenie trudnosci hasła.
    /// </summary>
    /// <remarks>
    /// W celu sprawdzenia ograniczenia musi zostać przekazane hasło jawne - to znaczy Encrypted musi 
    /// zostać ustawione na false.
    /// </remarks>
    [Serializable]
    [PasswordPolicyConstraintEditor("Lorvomex.Common.Users.UI.PasswordPolicyEditors.PasswordPolicyStrengthConstraintEditor")]
    [System.ComponentModel.Category("Reguły semantyki")]
    public class CPasswordPolicyStrengthConstraint : CPasswordPolicyConstraint {
        private bool mixedCase;
        private bool letters;
        private bool digits;
        private bool specials;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        /// <remarks>
        /// Ustawia wartości domyślne ograniczenia siły hasła tj.
        ///     MixedCase = false
        ///     Letters = true
        ///     Digits = true
        ///     Specials = false
        /// </remarks>
        /// <param name="parent">Właściciel ograniczenia</param>
        public CPasswordPolicyStrengthConstraint(IPasswordPolicy parent)
            : this(Resource.PWD_CONST_STRENGTH_NAME, parent, false, true, true, false) {
        }

        /// <summary>
        /// Konstruktor pozwalający ustalić właściciela ograniczenia oraz parametry siły hasła.
        /// </summary>
        /// <param name="parent">Właściciel ograniczenia</param>
        /// <param name="mixedCase">true, jeżeli siła hasła to wymagane MixedCase - to znaczy, gdy występują litery z MixedCase. False, jeżeli nie jest wymagane MixedCase</param>
        /// <param name="letters">true, jeżeli litery są wymagane</param>
        /// <param name="digits">true, jeżeli cyfry są wymagane</param>
        /// <param name="specials">true, jeżeli znaki specjalne są wymagane</param>
        public CPasswordPolicyStrengthConstraint(IPasswordPolicy parent, bool mixedCase, bool letters, bool digits, bool specials)
            : this(Resource.PWD_CONST_STRENGTH_NAME, parent, mixedCase, letters, digits, specials) {
        }

        /// <summary>
        /// Konstruktor pozwalający ustalić właściciela ograniczenia oraz parametry siły hasła.
        /// </summary>
        /// <param name="name">Nazwa ograniczenia</param>
        /// <param name="parent">Właściciel ograniczenia</param>
        /// <param name="mixedCase">true, jeżeli siła hasła to wymagane MixedCase - to znaczy, gdy występują litery z MixedCase. False, jeżeli nie jest wymagane MixedCase</param>
        /// <param name="letters">true, jeżeli litery są wymagane</param>
        /// <param name="digits">true, jeżeli cyfry są wymagane</param>
        /// <param name="specials">true, jeżeli znaki specjalne są wymagane</param>
        public CPasswordPolicyStrengthConstraint(string name, IPasswordPolicy parent, bool mixedCase, bool letters, bool digits, bool specials)
            : base(name, parent) {
            this.letters = letters;
            this.digits = digits;
            this.mixedCase = mixedCase;
            this.specials = specials;
        }

        /// <summary>
        /// Czy hasło powinno posiadać wielkie i małe znaki
        /// </summary>
        public bool MixedCase {
            get { return mixedCase; }
            set { mixedCase = value; }
        }

        /// <summary>
        /// Czy hasło powinno posiadać znaki liter.
        /// </summary>
        public bool Letters {
            get { return letters; }
            set { letters = value; }
        }

        /// <summary>
        /// Czy hasło powinno posiadać liczby
        /// </summary>
        public bool Digits {
            get { return digits; }
            set { digits = value; }
        }

        /// <summary>
        /// Czy hasło powinno posiadać znaki specjalne
        /// </summary>
        public bool Specials {
            get { return specials; }
            set { specials = value; }
        }

        /// <summary>
        /// Metoda przeprowadzi walidację czy przekazane hasło nie jest za proste
        /// </summary>
        /// <param name="password">Hasło, które należy sprawdzić</param>
        /// <param name="user"></param>
        /// <returns>Wynik operacji</returns>
        public override IResult Validate(IUserPassword password, IUser user) {
            CResult result = EVRIVIKParamsValidator.Validate(Name, new IParamValidator[] {
                new CParamValidator("password", password)
            });
            if (!result.Success) return result;

            try {
                if (password.Encrypted) {
                    result.Add(new PasswordPolicyCannotValidateEncryptedException(this));
                    return result;
                }

                string pswLower = password.Password;

                char[] passwordPartLower = CPasswordPolicy.MixGroups(CPasswordPolicy.consonants, CPasswordPolicy.vowels);
                char[] passwordPartUpper = CPasswordPolicy.MixGroups(CPasswordPolicy.CONSONANTS, CPasswordPolicy.VOWELS);

                if (Letters) {
                    if (MixedCase) {
                        if (pswLower.IndexOfAny(passwordPartLower) < 0 || pswLower.IndexOfAny(passwordPartUpper) < 0)
                            throw new PasswordPolicyPasswordWeakException(this, Resource.PWD_CONST_STRENGTH_MIXED_VIOLATION);
                    } else {
                        if (((pswLower.IndexOfAny(passwordPartLower) < 0) && (pswLower.IndexOfAny(passwordPartUpper) < 0)))
                            throw new PasswordPolicyPasswordWeakException(this, Resource.PWD_CONST_STRENGTH_LETTERS_VIOLATION);
                    }
                }
                if (Specials && pswLower.IndexOfAny(CPasswordPolicy.specials) < 0) {
                    throw new PasswordPolicyPasswordWeakException(this, Resource.PWD_CONST_STRENGTH_SPECIALS_VIOLATION);
                }
                if (Digits && pswLower.IndexOfAny(CPasswordPolicy.digits) < 0) {
                    throw new PasswordPolicyPasswordWeakException(this, Resource.PWD_CONST_STRENGTH_DIGITS_VIOLATION);
                }

            } catch (Exception exc) {
                result.Add(exc);
                if (exc is PasswordPolicyPasswordWeakException) {
                    result.AddInfo(exc.Message);
                }
                result.Add(new PasswordPolicyCausedLoginAbortException());
            }
            return result;
        }

        /// <summary>
        /// Metoda kopiuje właściwości przekazane w szablonie (source) do instancji na 
        /// bazie której została wywołana.
        /// </summary>
        /// <param name="source">Szablon, z którego będą kopiowane właściwości</param>
        public override void CopyFrom(object source) {
            base.CopyFrom(source);
            CPasswordPolicyStrengthConstraint src = source as CPasswordPolicyStrengthConstraint;
            if (src != null) {
                this.Digits = src.Digits;
                this.Letters = src.Letters;
                this.MixedCase = src.MixedCase;
                this.Specials = src.Specials;
            }
        }

        /// <summary>
        /// Metoda sprawdza, czy instancja na bazie której została wywołana
        /// jest identyczna z przekazaną w parametrze.
        /// </summary>
        /// <param name="obj">Instancja do porównania</param>
        /// <returns>True, gdy obiekty są identyczne. False w przeciwnym wypadku</returns>
        public override bool Equals(object obj) {
            CPasswordPolicyStrengthConstraint objectWith = obj as CPasswordPolicyStrengthConstraint;
            if (objectWith == null) return false;
            return
                base.Equals(obj) &&
                this.Digits == objectWith.Digits &&
                this.Letters == objectWith.Letters &&
                this.MixedCase == objectWith.mixedCase &&
                this.Specials == objectWith.Specials;
        }

        /// <summary>
        /// Metoda wylicza kod instancji.
        /// </summary>
        /// <returns>Kod instancji obliczony na podstawie właściwości instancji</returns>
        public override int GetHashCode() {
            return  base.GetHashCode() ^
                    digits.GetHashCode() ^
                    letters.GetHashCode() ^
                    mixedCase.GetHashCode() ^
                    specials.GetHashCode();
        }
    }

    /// <summary>
    /// Ograniczenie na historię hasła
    /// </summary>
    /// <remarks>
    /// <para>
    /// Aby móc sprawdzić ograniczenie, należy podać użytkownika, którego dotyczy hasło.
    /// Znajdują się w nim dane o tym, co było hasłem poprzednio. Ponadto należy przekazać
    /// hasło do sprawdzenia poprzez parametr password (pierwszy). Parametr Encrypted
    /// w obiekcie password musi być ustawione na false.
    /// </para>
    /// </remarks>
    [Serializable]
    [PasswordPolicyConstraintEditor("Lorvomex.Common.Users.UI.PasswordPolicyEditors.PasswordPolicyHistoryConstraintEditor")]
    [System.ComponentModel.Category("Reguły czasu")]
    public class CPasswordPolicyHistoryConstraint : CPasswordPolicyConstraint {
        private int maxRememberedPasswords;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        /// <remarks>
        /// Ustawia wartości domyślne:
        ///     MaxRememberedPasswords = 3
        /// </remarks>
        /// <param name="parent">Właściciel ograniczenia</param>
        public CPasswordPolicyHistoryConstraint(IPasswordPolicy parent)
            : this(Resource.PWD_CONST_HISTORY_NAME, parent, 3) {
        }

        /// <summary>
        /// Konstruktor pozwalający ustalić właściciela ograniczenia oraz maksymalną długość listy haseł w historii.
        /// </summary>
        /// <param name="parent">Właściciel ograniczenia</param>
        /// <param name="maxRememberedPasswords">Maksymalna liczba zapamiętywanych haseł</param>
        public CPasswordPolicyHistoryConstraint(IPasswordPolicy parent, int maxRememberedPasswords)
            : this(Resource.PWD_CONST_HISTORY_NAME, parent, maxRememberedPasswords) {
        }

        /// <summary>
        /// Konstruktor pozwalający ustalić właściciela ograniczenia oraz maksymalną długość listy haseł w historii.
        /// </summary>
        /// <param name="name">Nazwa ograniczenia</param>
        /// <param name="parent">Właściciel ograniczenia</param>
        /// <param name="maxRememberedPasswords">Maksymalna liczba zapamiętywanych haseł</param>
        public CPasswordPolicyHistoryConstraint(string name, IPasswordPolicy parent, int maxRememberedPasswords)
            : base(name, parent) {
            this.maxRememberedPasswords = maxRememberedPasswords;
        }

        /// <summary>
        /// Maksymalna liczba zapamiętywanych haseł
        /// </summary>
        public int MaxRememberedPasswords {
            get { return maxRememberedPasswords; }
            set { maxRememberedPasswords = value; }
        }

        /// <summary>
        /// Metoda sprawdza, czy przekazane hasło jest na liście haseł starych.
        /// </summary>
        /// <param name="password">Hasło do sprawdzenia</param>
        /// <param name="user">Użytkownik, którego historia powinna zostać sprawdzona</param>
        /// <returns>Wynik operacji sprawdzania. Jeżeli hasło jest obecne na liście haseł, w wyniku będzie błąd</returns>
        public override IResult Validate(IUserPassword password, IUser user) {
            CResult result = EVRIVIKParamsValidator.Validate(Name, new IParamValidator[] {
                new CParamValidator("password", password, null, CUserPassword.EmptyPassword),
                new CParamValidator("user", user)
            });
            if (!result.Success) return result;

            try {
                if (password.Encrypted) {
                    result.Add(new PasswordPolicyCannotValidateEncryptedException(this));
                    return result;
                }
                List<string> list = new List<string>();
                if (user.ConfigurationData.ContainsKey("UserPasswordHistoryList_{980D957F-DB85-46b3-8FD6-59FBAC49B75E}"))
                    list = user.ConfigurationData["UserPasswordHistoryList_{980D957F-DB85-46b3-8FD6-59FBAC49B75E}"] as List<string>;
                if (list != null) {
                    int startIndex = Math.Max(0, list.Count - maxRememberedPasswords);
                    for (int i = startIndex; i < list.Count; i++) {
                        string pwd = list[i];
                        result.Check(FCrypt.Symmetric.DecryptString(ref pwd));
                        if (result.Success && pwd == password.Password) {
                            throw new PasswordPolicyInHistoryException(this);
                        }
                    }
                }
            } catch (Exception exc) {
                result.Add(exc);
                if (exc is PasswordPolicyInHistoryException) {
                    result.AddInfo(string.Format("{0}.", exc.Message));
                }
                result.Add(new PasswordPolicyCausedLoginAbortException());
            }
            return result;
        }

        /// <summary>
        /// Metoda kopiuje właściwości przekazane w szablonie (source) do instancji na 
        /// bazie której została wywołana.
        /// </summary>
        /// <param name="source">Sablon, z którego będą kopiowane właściwości</param>
        public override void CopyFrom(object source) {
            base.CopyFrom(source);
            CPasswordPolicyHistoryConstraint src = source as CPasswordPolicyHistoryConstraint;
            if (src != null) {
                this.MaxRememberedPasswords = src.MaxRememberedPasswords;
            }
        }

        /// <summary>
        /// Metoda sprawdza, czy instancja na bazie której została wywołana
        /// jest identyczna z przekazaną w parametrze.
        /// </summary>
        /// <param name="obj">Instancja do porównania</param>
        /// <returns>True, gdy obiekty są identyczne. False w przeciwnym wypadku</returns>
        public override bool Equals(object obj) {
            CPasswordPolicyHistoryConstraint objectWith = obj as CPasswordPolicyHistoryConstraint;
            if (objectWith == null) return false;
            return
                base.Equals(obj) &&
                this.MaxRememberedPasswords == objectWith.MaxRememberedPasswords;
        }

        /// <summary>
        /// Metoda wylicza kod instancji.
        /// </summary>
        /// <returns>Kod instancji obliczony na podstawie właściwości instancji</returns>
        public override int GetHashCode() {
            return base.GetHashCode() ^
                        maxRememberedPasswords.GetHashCode();
        }
    }

    /// <summary>
    /// Najplopularniejszy constraint - sprawdza, czy hasło 
    /// jest jeszcze poprawne
    /// </summary>
    /// <remarks>
    /// <para>
    /// W celu sprawdzenia ograniczenia musi być znane również hasło, ale w formie niesharowanej.
    /// Oznacza to, że metoda Validate musi zostać wywołana z ustawioną na false właściwością Encrypted.
    /// </para>
    /// <para>
    /// Ograniczenie ma charakter informacyjny, tj. nie jest wyzwalany EChangePolicyCount.
    /// </para>
    /// </remarks>
    [Serializable]
    [PasswordPolicyConstraintEditor("Lorvomex.Common.Users.UI.PasswordPolicyEditors.PasswordPolicyExpireSoonConstraintEditor")]
    [System.ComponentModel.Category("Reguły czasu")]
    public class CPasswordPolicyPasswordExpireSoonConstraint : CPasswordPolicyConstraint {
        private TimeSpan start;

        /// <summary>
        /// Konstruktor domyslny
        /// </summary>
        /// <remarks>
        /// Ustawia wartość Start = 14 dni.
        /// </remarks>
        /// <param name="parent">Właściciel ograniczenia</param>
        public CPasswordPolicyPasswordExpireSoonConstraint(IPasswordPolicy parent)
            : this(Resource.PWD_EXPIRE_SOON_NAME, parent, new TimeSpan(14, 0, 0, 0)) {
        }

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        /// <param name="parent">Właściciel ograniczenia</param>
        /// <param name="start">Liczba dni od wygaśnięcia hasła, kiedy powinno rozpocząć się ostrzeganie.</param>
        public CPasswordPolicyPasswordExpireSoonConstraint(IPasswordPolicy parent, TimeSpan start)
            : this(Resource.PWD_EXPIRE_SOON_NAME, parent, start) {
        }

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        /// <param name="name">Nazwa ograniczenia</param>
        /// <param name="parent">Właściciel ograniczenia</param>
        /// <param name="start">Liczba dni od wygaśnięcia hasła, kiedy powinno rozpocząć się ostrzeganie.</param>
        public CPasswordPolicyPasswordExpireSoonConstraint(string name, IPasswordPolicy parent, TimeSpan start)
            : base(name, parent) {
            this.start = start;
        }

        /// <summary>
        /// Liczba dni od wygaśnięcia hasła, kiedy powinno rozpocząć się ostrzeganie.
        /// </summary>
        public TimeSpan Start {
            get { return start; }
            set { start = value; }
        }

        /// <summary>
        /// Metoda przeprowadzi walidację, czy przekazane hasło nie zaraz wygaśnie
        /// </summary>
        /// <param name="password">Hasło, które należy sprawdzić</param>
        /// <param name="user"></param>
        /// <returns>Wynik operacji</returns>
        public override IResult Validate(IUserPassword password, IUser user) {
            CResult result = EVRIVIKParamsValidator.Validate(Name, new IParamValidator[] {
                new CParamValidator("password", password)
            });
            if (!result.Success) return result;

            if (EVRIVIKDateTime.Now.Subtract(password.LastChanged) < new TimeSpan(24, 0, 0)) return result;

            try {
                if (password.Encrypted) {
                    result.Add(new PasswordPolicyCannotValidateEncryptedException(this));
                    return result;
                }
                TimeSpan pwAge = TimeSpan.MaxValue;
                if (Parent != null) {
                    foreach (IPasswordPolicyConstraint constr in Parent.PolicyConstraints) {
                        CPasswordPolicyPasswordTooOldConstraint tooOldTest = constr as CPasswordPolicyPasswordTooOldConstraint;
                        if (tooOldTest != null) {
                            pwAge = tooOldTest.MaxAge;
                            break;
                        }
                    }
                }
                DateTime finDate;
                try {
                    finDate = password.LastChanged.Add(pwAge);
                } catch(ArgumentOutOfRangeException) {
                    finDate = DateTime.MaxValue;
                }
                TimeSpan left;
                try {
                    left = finDate.Subtract(EVRIVIKDateTime.Now);
                } catch(ArgumentOutOfRangeException) {
                    left = TimeSpan.MinValue;
                }
                if (left < Start)
                    throw new PasswordPolicyExpireSoonException(this, left);
            } catch (Exception exc) {
                if (exc is PasswordPolicyExpireSoonException) {
                    result.Add(exc);
                    result.AddInfo(string.Format("{0}.", exc.Message));
                } else {
                    result.Add(new EVRIVIKWarning(exc.Message));
                    Defs.Tracing.FTrace.TraceError("Internal error in CPasswordPolicyPasswordExpireSoonConstraint.Validate: {0}", "PasswordPolicy.Validate", exc.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Metoda kopiuje właściwości przekazane w szablonie (source) do instancji na 
        /// bazie której została wywołana.
        /// </summary>
        /// <param name="source">Sablon, z którego będą kopiowane właściwości</param>
        public override void CopyFrom(object source) {
            base.CopyFrom(source);
            CPasswordPolicyPasswordExpireSoonConstraint src = source as CPasswordPolicyPasswordExpireSoonConstraint;
            if (src != null) {
                this.Start = src.Start;
            }
        }

        /// <summary>
        /// Metoda sprawdza, czy instancja na bazie której została wywołana
        /// jest identyczna z przekazaną w parametrze.
        /// </summary>
        /// <param name="obj">Instancja do porównania</param>
        /// <returns>True, gdy obiekty są identyczne. False w przeciwnym wypadku</returns>
        public override bool Equals(object obj) {
            CPasswordPolicyPasswordExpireSoonConstraint objectWith = obj as CPasswordPolicyPasswordExpireSoonConstraint;
            if (objectWith == null) return false;
            return
                base.Equals(obj) &&
                this.Start == objectWith.Start;
        }

        /// <summary>
        /// Metoda wylicza kod instancji.
        /// </summary>
        /// <returns>Kod instancji obliczony na podstawie właściwości instancji</returns>
        public override int GetHashCode() {
            return base.GetHashCode() ^
                        start.GetHashCode();
        }
    }
}
