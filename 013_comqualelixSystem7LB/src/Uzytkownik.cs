/*
 * Models a system user: login data, an active flag, a barcode, a set of granted permissions and
 * per-user panel and order settings. Every permission query and edit walks UprawnieniaUzytkownika
 * linearly. Entries match either on the pair of visual function name and permission name or on the
 * permission Uid. The adding methods first remove an entry with the same name pair, so adding
 * through them leaves no second entry for that pair. The user can be turned into a byte array and
 * back with BinaryFormatter. Clone builds a copy with Uid zero and its own contact and permission
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using com.qualelix.System7.LB.Uprawnienia;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using com.qualelix.System7.Narzedzia;


namespace com.qualelix.System7.LB
{
    /// <summary>
    /// BinaryFormatter in Serializuj needs this attribute, and every object reachable from the
    /// fields must also be serializable or Serialize throws SerializationException.
    /// </summary>
    [Serializable]
    public class Uzytkownik : KontrahentAbst, com.qualelix.System7.Interfejsy.IUzytkownik, ICloneable
    {
        /// <summary>
        /// Starts at 1 from the field initializer, and no method in this class changes it.
        /// </summary>
        public int Wersja
        {
            get { return _Wersja; }
            set { _Wersja = value; }
        }

        private int _Wersja = 1;

        private bool _Aktywny;
        public virtual Boolean Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }

        private string _Login = "";
        /// <summary>
        /// Enterprise Library checks this rule only when a validator is run over the object, so the
        /// setter itself accepts any string, including an empty one.
        /// </summary>
        [ StringLengthValidator(1, 50, MessageTemplate = "Login must be between 1 and 50 characters") ]
        public virtual String Login
        {
            get { return _Login; }
            set { _Login = value; }
        }

        
        private string _Haslo = "";
        /// <summary>
        /// The same 1 to 50 length rule as Login, likewise checked only by a validation run.
        /// </summary>
        [ StringLengthValidator(1, 50, MessageTemplate = "Password musi mieć od 1 do 50 znaków") ]
        public virtual string Haslo
        {
            get { return _Haslo; }
            set { _Haslo = value; }
        }
        /// <summary>
        /// Unlike the other string fields it has no initializer, so it is null until set.
        /// </summary>
        private string _LoginRodzica;
        public string LoginRodzica
        {
            get { return _LoginRodzica; }
            set { _LoginRodzica = value; }
        }

        private string _KodKreskowy = string.Empty;
        public virtual string KodKreskowy
        {
            get { return _KodKreskowy; }
            set { _KodKreskowy = value; }
        }

        /// <summary>
        /// Starts empty. The lookup and removal methods treat a null set as empty, but the adding
        /// methods call Add on it and need a non-null set.
        /// </summary>
        private ISet<UprawnienieUzytkownika> _UprawnieniaUzytkownika = new HashSet<UprawnienieUzytkownika>();
        
        public virtual ISet<UprawnienieUzytkownika> UprawnieniaUzytkownika
        {
            get { return _UprawnieniaUzytkownika; }
            set { _UprawnieniaUzytkownika = value; }
        }
        
        /// <summary>
        /// Matches on the visual function name alone, so any permission under that function makes
        /// this true, whatever its name; a null or empty set gives false.
        /// </summary>
        public bool CzyPosiadaJakiekolwiekUprawnieniaDoFW(string nazwaFunkcjiWizualnej)
        {
            if (UprawnieniaUzytkownika == null || UprawnieniaUzytkownika.Count == 0) return false;
            foreach (UprawnienieUzytkownika uu in UprawnieniaUzytkownika)
            {
                if (uu.Uprawnienie.NazwaFunkcjiWizualnej == nazwaFunkcjiWizualnej) return true;
            }
            return false;
        }

        /// <summary>
        /// ToString gives the enum member's name, so a match needs the stored NazwaUprawnienia to
        /// equal that name exactly, because string == is case-sensitive.
        /// </summary>
        public bool CzyPosiadaDaneUprawnienie(string nazwaFunkcjiWizualnej, TypyNazwUprawnienia nazwaUprawnienia)
        {
            return CzyPosiadaDaneUprawnienie(nazwaFunkcjiWizualnej, nazwaUprawnienia.ToString());
        }
        public bool CzyPosiadaDaneUprawnienie(string nazwaFunkcjiWizualnej, string nazwaUprawnienia)
        {
            if (UprawnieniaUzytkownika == null || UprawnieniaUzytkownika.Count == 0) return false;
            foreach (UprawnienieUzytkownika uu in UprawnieniaUzytkownika)
            {
                if (uu.Uprawnienie.NazwaFunkcjiWizualnej == nazwaFunkcjiWizualnej &&
                   uu.Uprawnienie.NazwaUprawnienia == nazwaUprawnienia) return true;
            }
            return false;
        }

        public UprawnienieUzytkownika DajUprawnienieUzytkownika(string nazwaFunkcjiWizualnej, TypyNazwUprawnienia nazwaUprawnienia)
        {
            return DajUprawnienieUzytkownika(nazwaFunkcjiWizualnej, nazwaUprawnienia.ToString());
        }
        /// <summary>
        /// Uses the same two-name match as CzyPosiadaDaneUprawnienie but returns the first matching
        /// entry, or null when nothing matches.
        /// </summary>
        public UprawnienieUzytkownika DajUprawnienieUzytkownika(string nazwaFunkcjiWizualnej, string nazwaUprawnienia)
        {
            if (UprawnieniaUzytkownika == null || UprawnieniaUzytkownika.Count == 0) return null;
            foreach (UprawnienieUzytkownika uu in UprawnieniaUzytkownika)
            {
                if (uu.Uprawnienie.NazwaFunkcjiWizualnej == nazwaFunkcjiWizualnej &&
                   uu.Uprawnienie.NazwaUprawnienia == nazwaUprawnienia) return uu;
            }
            return null;
        }


        /// <summary>
        /// Compares the Uid of the linked Uprawnienie, not the Uid of the user's own entry.
        /// </summary>
        public bool CzyPosiadaDaneUprawnienie(long uidUprawnienia)
        {
            if (UprawnieniaUzytkownika == null || UprawnieniaUzytkownika.Count == 0) return false;
            foreach (UprawnienieUzytkownika uu in UprawnieniaUzytkownika)
            {
                if (uu.Uprawnienie.Uid == uidUprawnienia) return true;
            }
            return false;
        }

        public UprawnienieUzytkownika DajUprawnienieUzytkownika(long uidUprawnienia)
        {
            if (UprawnieniaUzytkownika == null || UprawnieniaUzytkownika.Count == 0) return null;
            foreach (UprawnienieUzytkownika uu in UprawnieniaUzytkownika)
            {
                if (uu.Uprawnienie.Uid == uidUprawnienia) return uu;
            }
            return null;
        }

        public void UsunUprawnienieUzytkownika(string nazwaFunkcjiWizualnej, TypyNazwUprawnienia nazwaUprawnienia)
        {
            UsunUprawnienieUzytkownika(nazwaFunkcjiWizualnej, nazwaUprawnienia.ToString());
        }

        /// <summary>
        /// Removes only the first match. Returning straight after Remove stops the foreach from
        /// enumerating a set that has just changed, which for HashSet throws
        /// InvalidOperationException.
        /// </summary>
        public void UsunUprawnienieUzytkownika(string nazwaFunkcjiWizualnej, string nazwaUprawnienia)
        {
            if (UprawnieniaUzytkownika == null || UprawnieniaUzytkownika.Count == 0) return;
            foreach (UprawnienieUzytkownika uu in UprawnieniaUzytkownika)
            {
                if (uu.Uprawnienie.NazwaFunkcjiWizualnej == nazwaFunkcjiWizualnej &&
                    uu.Uprawnienie.NazwaUprawnienia == nazwaUprawnienia)
                {
                    UprawnieniaUzytkownika.Remove(uu);
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same single removal and early return as the name-based overload, keyed on the
        /// permission Uid.
        /// </summary>
        public void UsunUprawnienieUzytkownika(long uidUprawnienia)
        {
            if (UprawnieniaUzytkownika == null || UprawnieniaUzytkownika.Count == 0) return;
            foreach (UprawnienieUzytkownika uu in UprawnieniaUzytkownika)
            {
                if (uu.Uprawnienie.Uid == uidUprawnienia)
                {
                    UprawnieniaUzytkownika.Remove(uu);
                    return;
                }
            }
        }

        /// <summary>
        /// An existing entry with the same function and permission names is removed first, so the
        /// new entry replaces it instead of sitting beside it. Example: an entry for (F, A) with
        /// old parameters is removed, then the new (F, A) entry is added.
        /// </summary>
        public void DodajUprawnienieUzytkownika(UprawnienieUzytkownika dodawaneUprawnienieUzytkownika)
        {
            if (CzyPosiadaDaneUprawnienie(dodawaneUprawnienieUzytkownika.Uprawnienie.NazwaFunkcjiWizualnej, dodawaneUprawnienieUzytkownika.Uprawnienie.NazwaUprawnienia) )
            {
                UsunUprawnienieUzytkownika(dodawaneUprawnienieUzytkownika.Uprawnienie.NazwaFunkcjiWizualnej, dodawaneUprawnienieUzytkownika.Uprawnienie.NazwaUprawnienia);
            }
            UprawnieniaUzytkownika.Add(dodawaneUprawnienieUzytkownika);
        }

        public void DodajUprawnienieUzytkownika(Uprawnienie dodawaneUprawnienie)
        {
            DodajUprawnienieUzytkownika(dodawaneUprawnienie, null);
        }
        /// <summary>
        /// Does the same remove-then-add as the other overload, then builds a new entry that links
        /// the permission, this user and the parameter string; that string is null when the call
        /// comes through the one-argument overload.
        /// </summary>
        public void DodajUprawnienieUzytkownika(Uprawnienie dodawaneUprawnienie, string parametry)
        {
            if (CzyPosiadaDaneUprawnienie(dodawaneUprawnienie.NazwaFunkcjiWizualnej, dodawaneUprawnienie.NazwaUprawnienia))
            {
                UsunUprawnienieUzytkownika(dodawaneUprawnienie.NazwaFunkcjiWizualnej, dodawaneUprawnienie.NazwaUprawnienia);
            }


            UprawnieniaUzytkownika.Add(new UprawnienieUzytkownika(dodawaneUprawnienie, this, parametry));
        }

        /// <summary>
        /// Writes the whole object graph reachable from this user, permissions included. ToArray
        /// copies the written bytes, so the result stays usable after Close.
        /// </summary>
        public static byte[] Serializuj(Uzytkownik uzytkownik)
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, uzytkownik);
            byte[] arrayOfBytes = ms.ToArray();
            ms.Close();
            return arrayOfBytes;
        }

        /// <summary>
        /// Sprawdza, czy użytkownik ma uprawnienie. Następnie sprawdza, czy uprawnienie jest parametryzowalne. Jeśli tak, sprawdza, czy uprawnienie zostało ustawione dla danej nazwy uprawnienia i typu uprawnienia
        /// </summary>
        public bool SprawdzCzyPosiadaUprawnienieParametryzowalne(string nazwaUprawnienia, TypyNazwUprawnienia typUprawnienia, int kluczUprawnienia)
        {
            // The argument nazwaUprawnienia goes into the visual-function-name position, and
            // typUprawnienia serves as the permission name.
            UprawnienieUzytkownika uu = DajUprawnienieUzytkownika(nazwaUprawnienia, typUprawnienia);
            if (uu != null)
            {
                // The entry's Parametry string becomes a map from key to parameter, and the result
                // is that parameter's UstawnioneUprawnienie flag. Example: if key 3 is present
                // with the flag set, the call returns true; if key 5 is absent, it returns false,
                // just as it does when there is no entry.
                Dictionary<int, ParametrUprawnienia> parametry = Uprawnienie.DeserializujParametryUprawnienia(uu.Parametry);
                if (parametry.ContainsKey(kluczUprawnienia))
                {
                    return parametry[kluczUprawnienia].UstawnioneUprawnienie;
                }
            }
            return false;
        }

        /// <summary>
        /// Does the reverse of Serializuj; the cast throws InvalidCastException if the bytes hold
        /// another type.
        /// </summary>
        public static Uzytkownik Deserializuj(byte[] dane)
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream(dane);
            Uzytkownik u = (Uzytkownik)bf.Deserialize(ms);
            ms.Close();
            return u;
        }

        #region Ustawienia i panele modułów
        private bool _KlasycznyPanelWyboruModulow = true;
        /// <summary>
        /// Zmienna przechowująca informację, o tym, czy dany użytkownik korzysta 
        /// z "klasycznej" wersji panelu wyboru modułów
        /// </summary>
        public bool KlasycznyPanelWyboruModulow
        {
            get { return _KlasycznyPanelWyboruModulow; }
            set { _KlasycznyPanelWyboruModulow = value; }
        }

        /// <summary>
        /// Kept as raw bytes and null until set; no code here reads or writes its contents.
        /// </summary>
        private byte[] _UstawieniaModulowWPanelu;

        public virtual byte[] UstawieniaModulowWPanelu
        {
            get { return _UstawieniaModulowWPanelu; }
            set { _UstawieniaModulowWPanelu = value; }
        }

        #endregion



        /// <summary>
        /// Ustawienia użytkownika
        /// </summary>
        private UstawieniaUzytkownika _UstawieniaUzytkownika;
        /// <summary>
        /// Ustawienia użytkownika
        /// </summary>
        public UstawieniaUzytkownika UstawieniaUzytkownika
        {
            get { return _UstawieniaUzytkownika; }
            set { _UstawieniaUzytkownika = value; }
        } 

        /// <summary>
        /// Pole przechowujące informację o tym, czy w panelu modułów
        /// została przywrócona domyślna lokalizacja wszystkich modułów
        /// </summary>
        private bool _PrzywrocDomyslneUstawienieModulowWPanelu;
        /// <summary>
        /// Pole przechowujące informację o tym, czy w panelu modułów
        /// została przywrócona domyślna lokalizacja wszystkich modułów
        /// </summary>
        public bool PrzywrocDomyslneUstawienieModulowWPanelu
        {
            get { return _PrzywrocDomyslneUstawienieModulowWPanelu; }
            set { _PrzywrocDomyslneUstawienieModulowWPanelu = value; }
        }

        /// <summary>
        /// Pole widoczne w zakładce "Zamówienia S7" przechowujące domyślny prefix
        /// </summary>
        private string _DomyslnyPrefixZamowieniaS7 = string.Empty;
        /// <summary>
        /// Pole widoczne w zakładce "Zamówienia S7" przechowujące domyślny prefix
        /// </summary>
        public virtual string DomyslnyPrefixZamowieniaS7
        {
            get { return _DomyslnyPrefixZamowieniaS7; }
            set { _DomyslnyPrefixZamowieniaS7 = value; }
        }

        /// <summary>
        /// Definiuje, czy użytkownik używa własnych ustawień Typy proj. i zasobniki.
        /// Jak nie, to używa ustawień globalnych.
        /// </summary>
        private bool _WlasneUstawieniaTypyProjZasobniki = true;
        /// <summary>
        /// Definiuje, czy użytkownik używa własnych ustawień Typy proj. i zasobniki.
        /// Jak nie, to używa ustawień globalnych.
        /// </summary>
        public bool WlasneUstawieniaTypyProjZasobniki
        {
            // The field initializer makes this true, so new users start on their own settings
            // rather than the global ones.
            get { return _WlasneUstawieniaTypyProjZasobniki; }
            set { _WlasneUstawieniaTypyProjZasobniki = value; }
        }


        /// <summary>
        /// Klonuje użytkownika. Klon dostaje wyzerowany Uid, a kontakt
        /// i uprawnienia użytkownika są klonowane osobno.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies fields as they stand, so zeroing Uid here gives the clone Uid
            // 0, and the next step restores the original's value.
            long bufUid = this.Uid;
            this.Uid = 0;
            
            
            Uzytkownik uzytkownikNowy = (Uzytkownik)MemberwiseClone();

            this.Uid = bufUid;


            // A shallow copy would share Kontakt and the permission set with the original. Kontakt
            // must be non-null here, or this line throws NullReferenceException.
            uzytkownikNowy.Kontakt = (Kontakt)this.Kontakt.Clone();


            // The clone gets a new set of cloned entries. Other reference fields, such as
            // UstawieniaUzytkownika and the UstawieniaModulowWPanelu array, stay shared with the
            // original.
            uzytkownikNowy.UprawnieniaUzytkownika = new HashSet<UprawnienieUzytkownika>();
            foreach (UprawnienieUzytkownika upr in UprawnieniaUzytkownika) 
            {
                uzytkownikNowy.UprawnieniaUzytkownika.Add((UprawnienieUzytkownika)upr.Clone());
            }

            return uzytkownikNowy;
        }

    }
}
