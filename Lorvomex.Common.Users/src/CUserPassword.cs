using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users {
    /// <summary>
    /// Reprezentuje hasło
    /// </summary>
    /// <remarks>
    /// Hasło dysponuje właściwością Encrypted, odpowiadającą zakodowaniu lub nie zawartego w nim hasła.
    /// 
    /// UWAGA! Jeżeli dla konkretnego obiektu (używane w DataSetach) można w ogóle używac przypisania na nim;
    /// przypisanie IUserPassword p0 = p1 skutuje rownoczesnym odszyfrowaniem zarowno p0 jak i p1
    /// </remarks>
    public sealed class CUserPassword : IUserPassword {
        /// <summary>
        /// Unieszyfrowany ciąg znakowy hasła
        /// </summary>
        private string m_password;

        /// <summary>
        /// Klucz użyty do zaszyfrowania hasła
        /// </summary>
        private byte[] keyUsed;

        /// <summary>
        /// Czy hasło jest zakodowane
        /// </summary>
        private bool encrypted;

        /// <summary>
        /// Typ użyty jako algorytm szyfrowania
        /// </summary>
        private Type algorithmType;

        /// <summary>
        /// Konstruktor klasy niezakodujący hasła
        /// </summary>
        /// <param name="password">Haslo
        /// (niezakodowane)</param>
        public CUserPassword(string password)
            : this(password, false, EVRIVIKDateTime.Now) {
        }

        /// <summary>
        /// Konstruktor pozwalający ustalić, czy hasło ma zostać zaszyfrowane
        /// </summary>
        /// <param name="encrypt">czy powinno zaszyfrować to hasło</param>
        /// <param name="password">hasło</param>
        private CUserPassword(bool encrypt, string password)
            : this(password, false, EVRIVIKDateTime.Now, typeof(RijndaelManaged), null, encrypt) { }

        /// <summary>
        /// Wyrzucenie: Przekazanie hasła jawnego oraz informacji jednoczesnie, że już ono jest zaszyfrowane
        /// </summary>
        /// <param name="password"></param>
        /// <param name="encrypted"></param>
        public CUserPassword(string password, bool encrypted)
            : this(password, encrypted, EVRIVIKDateTime.Now) {
        }

        /// <summary>
        /// Konstruktor domyślny pozwalający ustalić:
        /// - hasło
        /// - czy hasło jest zaszyfrowane
        /// - czas ostatniej zmiany hasła
        /// </summary>
        public CUserPassword(string password, bool encrypted, DateTime lastChanged)
            : this(password, encrypted, lastChanged, typeof(RijndaelManaged)) {
        }

        /// <summary>
        /// Konstruktor pozwalajacy ustalić ponadto algorytm
        /// </summary>
        /// <param name="password"></param>
        /// <param name="encrypted"></param>
        /// <param name="lastChanged"></param>
        /// <param name="cipherAlgorithm"></param>
        public CUserPassword(string password, bool encrypted, DateTime lastChanged, Type cipherAlgorithm)
            : this(password, encrypted, lastChanged, cipherAlgorithm, null) {
        }

        /// <summary>
        /// Konstruktor pozwalajacy ustalić też klucz algorytmu
        /// </summary>
        /// <param name="password"></param>
        /// <param name="encrypted"></param>
        /// <param name="lastChanged"></param>
        /// <param name="cipherAlgorithm"></param>
        /// <param name="key"></param>
        public CUserPassword(string password, bool encrypted, DateTime lastChanged, Type cipherAlgorithm, byte[] key)
            : this(password, encrypted, lastChanged, cipherAlgorithm, key, true) {
        }

        /// <summary>
        /// Konstruktor domyślny pozwalający ustalić
        /// </summary>
        /// <param name="password">Hasło</param>
        /// <param name="encrypted">Czy hasło jest zaszyfrowane</param>
        /// <param name="lastChanged">Czas ostatniej zmiany hasła</param>
        /// <param name="cipherAlgorithm">Algorytm użyty do szyfrowania hasła</param>
        /// <param name="key">Klucz szyfrowania</param>
        /// <param name="encrypt">Czy hasło może zostać zaszyfrowane</param>
        private CUserPassword(string password, bool encrypted, DateTime lastChanged, Type cipherAlgorithm, byte[] key, bool encrypt) {
            if (!cipherAlgorithm.IsSubclassOf(typeof(SymmetricAlgorithm))) {
                throw new ArgumentException("Wymagany typ dziedziczący z SymmetricAlgorithm");
            }
            this.keyUsed = key;
            this.algorithmType = cipherAlgorithm;
            this.m_password = password;

            // Ustawienie zaszyfrowania
            if (!encrypted) {
                // Czy szyfrować
                if (encrypt)
                    this.Encrypt();
            } else {
                this.encrypted = true;
            }

            this.lastChanged = lastChanged;
        }

        /// <summary>
        /// Zwraca kodeka do algorytmu szyfrowania
        /// </summary>
        /// <returns>Kodek do algorytmu szyfrowania hasła</returns>
        private SymmetricAlgorithm GiveEnigma() {
            SymmetricAlgorithm enigma = ((SymmetricAlgorithm)
                algorithmType.InvokeMember(
                        "",
                        BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public,
                        null,
                        null,
                        null));

            if (keyUsed != null) {
                enigma.Key = keyUsed;
            } else {
                enigma.GenerateKey();
                keyUsed = enigma.Key;
            }
            enigma.BlockSize = keyUsed.Length << 3;

            enigma.IV = GiveIV(enigma);

            enigma.Padding = PaddingMode.ISO10126;
            return enigma;
        }

        /// <summary>
        /// Zwraca wektor inicjalizacji dla algorytmu szyfrowania
        /// </summary>
        /// <param name="theEnigma">Algorytm</param>
        /// <returns></returns>
        private byte[] GiveIV(SymmetricAlgorithm theEnigma) {
            switch (theEnigma.BlockSize) {
                case 128:
                    return ivs[0];
                case 160:
                    return ivs[1];
                case 192:
                    return ivs[2];
                case 224:
                    return ivs[3];
                case 256:
                    return ivs[4];
                default:
                    throw new UserPasswordBlockLengthNotSupportedException(theEnigma.BlockSize);
            }
        }


        /// <summary>
        /// Metoda porownuje zachodzacy w tym password z stanen password ktory zostal przekazany w parametrze 
        /// </summary>
        /// <param name="password">hasło zakodowane w obiekcie (IUserPassword)</param>
        /// <returns>True hasla są identczyne, false hasla sa rozne</returns>
        public bool CompareWith(IUserPassword password) {
            bool wasEncrypted = Encrypted;
            bool otherPasswordWasEncrypted = false;
            CUserPassword otherPswd = null;
            try {
                if (Encrypted) {
                    Decrypt();
                }
                if (password.Encrypted) {
                    otherPswd = password as CUserPassword;
                    if (otherPswd != null) {
                        otherPswd.Decrypt();
                        otherPasswordWasEncrypted = true;
                        return Password == otherPswd.Password;
                    } else {
                        throw new UserPasswordCompareImpossibleException();
                    }
                } else {
                    return Password == password.Password;
                }
            } finally {
                if (wasEncrypted && !Encrypted) {
                    Encrypt();
                }
                if (otherPasswordWasEncrypted && otherPswd != null) {
                    otherPswd.Encrypt();
                }
            }
        }


        private DateTime lastChanged = EVRIVIKDateTime.MinValue;
        /// <summary>
        /// Time of last change of password
        /// </summary>
        public DateTime LastChanged {
            get {
                return lastChanged;
            }
        }

        public static readonly CUserPassword EmptyPassword = new CUserPassword("", false);

        /// <summary>
        /// Niezaszyfrowane! Zwraca hasło, oczywiście nie zaszyfrowane.
        /// </summary>
        public string Password {
            get { return this.m_password; }
        }

        /// <summary>
        /// Przekazanie klucza, którym ma zostać ustawiony wybrany obiekt hasła. Powinno to być wywołane
        /// przy zapisie obiektu.
        /// </summary>
        internal void SetRandomKey() {
            SymmetricAlgorithm tmp = GiveEnigma();
            tmp.GenerateKey();
            Key = tmp.Key;
            tmp.Clear();
        }

        /// <summary>
        /// Ustawia klucz, twarami z podanego klucza jeżeli nie jest pusty
        /// </summary>
        /// <param name="key"></param>
        internal void SetKey(byte[] key) {
            if (key != null)
                this.Key = key;
        }

        /// <summary>
        /// Przekazanie klucza
        /// </summary>
        /// <param name="key">klucz</param>
        internal void Encrypt(byte[] key) {
            this.Key = key;
            this.Encrypt();
        }

        /// <summary>
        /// Metoda szyfruje hasło
        /// </summary>
        internal void Encrypt() {
            try {
                SymmetricAlgorithm tmpEnigma = GiveEnigma();
                using (MemoryStream myStream = new MemoryStream()) {
                    using (CryptoStream cryptStream = new CryptoStream(myStream, tmpEnigma.CreateEncryptor(this.keyUsed, GiveIV(tmpEnigma)), CryptoStreamMode.Write)) {
                        using (StreamWriter crStreamWriter = new StreamWriter(cryptStream)) {
                            crStreamWriter.Write(this.m_password);
                            crStreamWriter.Flush();
                        }
                        cryptStream.Clear();
                    }
                    this.m_password = Convert.ToBase64String(myStream.ToArray());
                    this.encrypted = true;
                }
            } catch (Exception exc) {
                throw new UserPasswordOtherCryptException(exc);
            }
        }

        /// <summary>
        /// Metoda odszyfrowuje
        /// </summary>
        /// <param name="key">klucz</param>
        internal void Decrypt(byte[] key) {
            this.Key = key;
            this.Decrypt();
        }

        /// <summary>
        /// Metoda odszyfrowuje
        /// </summary>
        internal void Decrypt() {
            if (this.keyUsed == null)
                throw new UserPasswordDecryptKeyMissing();
            try {
                SymmetricAlgorithm tmpEnigma = GiveEnigma();
                using (MemoryStream myStream = new MemoryStream(Convert.FromBase64String(this.m_password))) {
                    using (CryptoStream cryptStream = new CryptoStream(myStream, tmpEnigma.CreateDecryptor(this.keyUsed, GiveIV(tmpEnigma)), CryptoStreamMode.Read)) {
                        using (StreamReader crStreamReader = new StreamReader(cryptStream)) {
                            this.m_password = crStreamReader.ReadToEnd();
                            this.encrypted = false;
                        }
                        cryptStream.Clear();
                    }
                }
            } catch (Exception exc) {
                throw new UserPasswordOtherCryptException(exc);
            }
        }

        /// <summary>
        /// Zwraca klucza użytego przy szyfrowaniu hasła.
        /// </summary>
        internal byte[] Key {
            get { return keyUsed; }
            set { this.keyUsed = value; }
        }

        /// <summary>
        /// Czy hasło jest zakodowane.
        /// </summary>
        public bool Encrypted {
            get { return encrypted; }
        }

        /// <summary>
        /// Metoda wylicza hasz w oparciu o własność Password obiektu oraz bieżący czas.
        /// </summary>
        /// <returns>Obliczony hasz</returns>
        public string GetHash() {
            return GetHash(System.DateTime.Now);
        }

        private readonly byte maxHashSecondsWindow = 17;
        private readonly byte deafaultSecondsWindow = 6;

        private byte hashSecondsWindow() {
            byte result = this.deafaultSecondsWindow;
            string sHashWindow = ConfigurationManager.AppSettings["hashWindow"];

            byte nResWindow;

            if (!string.IsNullOrEmpty(sHashWindow) && Byte.TryParse(sHashWindow, out nResWindow) && nResWindow < maxHashSecondsWindow) {
                result = nResWindow;
            }

            return result;
        }

        internal bool CheckHash(string hash) {
            System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
            for (byte i = 0, maxW = hashSecondsWindow(); i < maxW; i++) {
                if (string.CompareOrdinal(hash, GetHash(p.StartTime.AddSeconds(-i))) == 0)
                    return true;
            }
            return false;
        }

        private string GetHash(DateTime inTime) {
            string result;
            bool wasEncrypted = this.Encrypted;

            if (wasEncrypted) {
                try {
                    Decrypt();
                    result = GetHash(this.Password, inTime);
                } finally {
                    if (!this.Encrypted)
                        Encrypt();
                }
            } else {
                return GetHash(Password, inTime);
            }
            return result;
        }

        /// <summary>
        /// Metoda "wystukuje" hasze na podstawie hasła oraz ustalonego czasu
        /// </summary>
        /// <param name="s">Tekst do haszowania</param>
        /// <param name="inTime">Podstawianie czasu procesu</param>
        /// <returns>Obliczony hasz</returns>
        private string GetHash(String s, DateTime inTime) {
            return GetHash(s + new DateTime(inTime.Year, inTime.Month, inTime.Day, inTime.Hour, inTime.Minute, inTime.Second).Ticks.ToString());
        }

        /// <summary>
        /// Metoda wylicza hasz dla przekazanego tekstu.
        /// </summary>
        /// <param name="s">Tekst do zhaszowania</param>
        /// <returns>Obliczony hasz</returns>
        private string GetHash(String s) {
            var v = Encoding.UTF8.GetBytes(s);
            using (var crip = SHA256.Create()) {
                byte[] hash = crip.ComputeHash(v);
                return Convert.ToBase64String(hash);
            }
        }

        /// <summary>
        /// Wewnętrzna tablica wektorów inicjalizacji
        /// </summary>
        byte[][] ivs = {
                new byte[] { 
                    0x8e, 0x13, 0x33, 0xe3,
                    0x26, 0xd9, 0x41, 0xe5,
                    0xb7, 0xcf, 0xbd, 0x89,
                    0x97, 0xce, 0xd6, 0xbe},
                new byte[] { 
                    0xa2, 0x6e, 0x05, 0xfa,
                    0x56, 0xa9, 0x4b, 0x0a,
                    0x84, 0xbf, 0x48, 0x57,
                    0x75, 0x75, 0x5d, 0xa9,
                    0x43, 0xb8, 0x44, 0x74},
                new byte[] { 
                    0x33, 0x9a, 0xa0, 0x63,
                    0x5c, 0x10, 0x41, 0xe2, 
                    0x99, 0x7d, 0x9c, 0x76,
                    0xa9, 0x4b, 0x91, 0xe4,
                    0x3b, 0x7f, 0xb9, 0xb9,
                    0x6d, 0x3e, 0x47, 0x6a },
                new byte[] { 
                    0xae, 0x8b, 0x02, 0x4e,
                    0xf9, 0x70, 0x4b, 0xfe,
                    0xab, 0x77, 0x1a, 0x6e,
                    0x9e, 0x30, 0xc5, 0x39,
                    0xae, 0x8b, 0x02, 0x4e,
                    0xf9, 0x70, 0x4b, 0xfe,
                    0xab, 0x77, 0x1a, 0x6e},
                new byte[] { 
                    0x46, 0x34, 0xba, 0x94,
                    0x8a, 0x0d, 0x46, 0x66,
                    0xa6, 0x3c, 0x3b, 0xde,
                    0x9a, 0xb0, 0x5a, 0xee,
                    0xc1, 0xe6, 0x48, 0x0e,
                    0xd1, 0x55, 0x45, 0xe0,
                    0xb0, 0xbc, 0x72, 0x68,
                    0xa0, 0xf9, 0x5e, 0x9e}
                                          };

    }
}
