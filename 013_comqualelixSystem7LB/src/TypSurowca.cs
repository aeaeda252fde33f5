/*
 * Describes one TypSurowca with a code, name, description, text code and the PlikSurowcow it
 * belongs to. Changing Kod to a different value notifies that file's TypySurowcow collection with
 * the old code. WykonajKopie stores a snapshot that OdtworzZKopii writes back, and Waliduj
 * requires a non-blank Kod and Nazwa.
 */
using System;
using com.qualelix.System7.Obiekt;
using System.Collections.Generic;

namespace com.qualelix.System7.LB
{
    public sealed class TypSurowca : ObiektTrwaly, IComparable<TypSurowca>
    {
        public PlikSurowcow PlikSurowcow { get; internal set; }

        public string PlikSurowcowDid { get; set; }

        public string Nazwa { get; set; }

        private string kod;
        public string Kod
        {
            get { return kod; }
            set 
            {
                // Assigning the same code again returns early and raises no notification.
                if (Kod == value)
                    return;
                string previousValue = kod;
                kod = value;
                OnPropertyChanged("Kod", previousValue); 
            }
        }
        private TypSurowca _Kopia;
        

        public string Opis { get; set; }

        public string KodTekstu { get; set; }

        private TypSurowca()
            : this(null)
        { }

        public TypSurowca(PlikSurowcow _P)
        {
            KodTekstu = String.Empty;
            Opis = string.Empty;
            // PlikSurowcow is assigned only after this line, so the change from null to empty here
            // reaches no file and raises no notification.
            Kod = string.Empty;
            Nazwa = string.Empty;
            PlikSurowcowDid = string.Empty;
            PlikSurowcow = _P;
        }

        public override string ToString()
        {
            return Kod;
        }


        public void KopiujZ(ObiektTrwaly _obiekt)
        {
            // Any object that is not a TypSurowca gives null here and throws on the next line;
            // PlikSurowcow is not copied, and Kod goes through its setter, so this object's own
            // file may be notified.
            TypSurowca ts = _obiekt as TypSurowca;
            Nazwa = ts.Nazwa;
            Uid = ts.Uid;
            Kod = ts.Kod;
            Opis = ts.Opis;
            PlikSurowcowDid = ts.PlikSurowcowDid;
            KodTekstu = ts.KodTekstu;
        }

        public void WykonajKopie()
        {
            _Kopia = new TypSurowca();
            _Kopia.PlikSurowcow = PlikSurowcow;
            _Kopia.Nazwa = Nazwa;
            _Kopia.Kod = Kod;
            _Kopia.Opis = Opis;
            _Kopia.PlikSurowcowDid = PlikSurowcowDid;
            _Kopia.KodTekstu = KodTekstu;
        }

        public void OdtworzZKopii()
        {
            if (_Kopia != null)
            {
                Nazwa = _Kopia.Nazwa;
                // PlikSurowcow is restored before Kod, so a code change caused by the restore is
                // reported to the restored file.
                PlikSurowcow = _Kopia.PlikSurowcow;
                Kod = _Kopia.Kod;
                Opis = _Kopia.Opis;
                PlikSurowcowDid = _Kopia.PlikSurowcowDid;
                KodTekstu = _Kopia.KodTekstu;
            }
        }

        public override bool Waliduj()
        {
            // Whitespace-only values count as blank, so a Kod of "  " makes this return false.
            if(string.IsNullOrEmpty(Kod.Trim()) || string.IsNullOrEmpty(Nazwa.Trim()))
            {
                return false;
            }
            return true;
        }

        int IComparable<TypSurowca>.CompareTo(TypSurowca other)
        {
            // String.CompareTo is culture-sensitive, so ordering by Kod follows the current
            // culture rather than raw character codes; GetByKodComparer below orders the same way.
            return Kod.CompareTo(other.Kod);
        }

        private void OnPropertyChanged(string propertyName, string previousValue)
        {
            if (PlikSurowcow != null)
                PlikSurowcow.TypySurowcow.OnTypSurowcaPropertyChangedInternal(this, propertyName, previousValue);
        }

        public static Comparer<TypSurowca> GetByKodComparer()
        {
            return Comparer<TypSurowca>.Create((TypSurowca x, TypSurowca y) => x.Kod.CompareTo(y.Kod));
        }
    }
}
