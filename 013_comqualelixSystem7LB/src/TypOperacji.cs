/*
 * Persistent, cloneable operation type holding twelve KlasaImplementacjiKroku strings, two view
 * strings, a TypOperacjiEnum, a unit workload starting at 1 and an optional workstation. Its name
 * is kept twice: as the base string nazwaTypu and as a TekstTlumaczony that the NazwaTypu getter
 * fills lazily for the current JezykAplikacji.Kod. NazwaTypuTr and NazwaTypuTrStr expose that
 * object and its XML form. Clone copies shallowly except for the workstation.
 */
using com.qualelix.System7.Narzedzia;
using com.qualelix.System7.Obiekt;
using System;

namespace com.qualelix.System7.LB
{
    [Serializable]
    public class TypOperacji : ObiektTrwaly, System.ICloneable
    {
        #region Pola

        private string klasaImplementacjiKrokuLBW = "";
        private string klasaImplementacjiKrokuBLBW = "";
        private string klasaImplementacjiKrokuAW = "";
        private string klasaImplementacjiKrokuBAW = "";
        private string klasaImplementacjiKrokuR = "";
        private string klasaImplementacjiKrokuKJ = "";
        private string klasaImplementacjiKrokuBKJ = "";
        private string klasaImplementacjiKrokuLBKJ = "";
        private string klasaImplementacjiKrokuBLBKJ = "";
        private string klasaImplementacjiKrokuP = "";
        private string klasaImplementacjiKrokuPBAW = "";
        private string klasaImplementacjiKrokuPBKJ = "";
        private string nazwaTypu = "";
        protected TekstTlumaczony _NazwaTypuTr = new TekstTlumaczony();
        protected string _NazwaTypuTrStr = string.Empty;

        private string widokProdukty = "";
        private string widokSurowce = "";
        private TypOperacjiEnum typOperacjiEnum;

        private double _CzasochlonnoscJednostkowa = 1;
        private StanowiskoProdukcyjne _StanowiskoProdukcyjne;

        #endregion Pola

        #region Wlasciwosci

        public virtual string KlasaImplementacjiKrokuLBW
        {
            get { return klasaImplementacjiKrokuLBW; }
            set { klasaImplementacjiKrokuLBW = value; }
        }

        public virtual string KlasaImplementacjiKrokuBLBW
        {
            get { return klasaImplementacjiKrokuBLBW; }
            set { klasaImplementacjiKrokuBLBW = value; }
        }

        public virtual string KlasaImplementacjiKrokuAW
        {
            get { return klasaImplementacjiKrokuAW; }
            set { klasaImplementacjiKrokuAW = value; }
        }

        public virtual string KlasaImplementacjiKrokuBAW
        {
            get { return klasaImplementacjiKrokuBAW; }
            set { klasaImplementacjiKrokuBAW = value; }
        }

        public virtual string KlasaImplementacjiKrokuR
        {
            get { return klasaImplementacjiKrokuR; }
            set { klasaImplementacjiKrokuR = value; }
        }

        public virtual string KlasaImplementacjiKrokuKJ
        {
            get { return klasaImplementacjiKrokuKJ; }
            set { klasaImplementacjiKrokuKJ = value; }
        }

        public virtual string KlasaImplementacjiKrokuBKJ
        {
            get { return klasaImplementacjiKrokuBKJ; }
            set { klasaImplementacjiKrokuBKJ = value; }
        }

        public virtual string KlasaImplementacjiKrokuLBKJ
        {
            get { return klasaImplementacjiKrokuLBKJ; }
            set { klasaImplementacjiKrokuLBKJ = value; }
        }

        public virtual string KlasaImplementacjiKrokuBLBKJ
        {
            get { return klasaImplementacjiKrokuBLBKJ; }
            set { klasaImplementacjiKrokuBLBKJ = value; }
        }

        public virtual string KlasaImplementacjiKrokuP
        {
            get { return klasaImplementacjiKrokuP; }
            set { klasaImplementacjiKrokuP = value; }
        }

        public virtual string KlasaImplementacjiKrokuPBAW
        {
            get { return klasaImplementacjiKrokuPBAW; }
            set { klasaImplementacjiKrokuPBAW = value; }
        }

        public virtual string KlasaImplementacjiKrokuPBKJ
        {
            get { return klasaImplementacjiKrokuPBKJ; }
            set { klasaImplementacjiKrokuPBKJ = value; }
        }

        public virtual string NazwaTypu
        {
            get
            {
                // With a language code set, that code's translation wins. If the translation is
                // empty and the base name is not, the getter seeds the TekstTlumaczony as a side
                // effect. Example: code "en", no translations, nazwaTypu "Cut": TekstBazowy
                // becomes "Cut", the pair en/Cut is added and "Cut" is returned. If both are
                // empty, the empty translation comes back.
                if (!string.IsNullOrEmpty(JezykAplikacji.Kod))
                {
                    string s = _NazwaTypuTr.Tekst(JezykAplikacji.Kod);
                    if (string.IsNullOrEmpty(s) && !string.IsNullOrEmpty(nazwaTypu))
                    {
                        _NazwaTypuTr.TekstBazowy = nazwaTypu;
                        if (!_NazwaTypuTr.Tlumaczenia.ContainsKey(JezykAplikacji.Kod))
                            _NazwaTypuTr.Tlumaczenia.Add(JezykAplikacji.Kod, nazwaTypu);
                        return nazwaTypu;
                    }
                    return s;
                }
                return nazwaTypu;
            }
            set
            {
                // As in CennikKrotki.Nazwa, the copy of the old name made by the getter is replaced
                // too, so the new name is read back.
                if (!string.IsNullOrEmpty(JezykAplikacji.Kod))
                {
                    // Must run before the field is overwritten, because it is given the old name
                    // to find the copy the getter made.
                    _NazwaTypuTr.ZastapKopieNazwy(nazwaTypu, value);
                }
                nazwaTypu = value;
            }
        }

        public TekstTlumaczony NazwaTypuTr
        {
            get
            {
                // Seeds the base text from NazwaTypu only when the object is completely empty,
                // which can in turn add a translation through the NazwaTypu getter.
                if (string.IsNullOrEmpty(_NazwaTypuTr.TekstBazowy) && _NazwaTypuTr.Tlumaczenia.Count == 0)
                    _NazwaTypuTr.TekstBazowy = NazwaTypu;
                return _NazwaTypuTr;
            }
            set { _NazwaTypuTr = value; }
        }

        public virtual string NazwaTypuTrStr
        {
            // The field is only a cache: each read refreshes it from DefinicjaXml. The setter
            // ignores null and writes straight into _NazwaTypuTr, without the seeding NazwaTypuTr
            // does.
            get { _NazwaTypuTrStr = _NazwaTypuTr.DefinicjaXml; return _NazwaTypuTrStr; }
            set { if (value != null) { _NazwaTypuTrStr = value; _NazwaTypuTr.DefinicjaXml = _NazwaTypuTrStr; } }
        }

        public virtual string WidokProdukty
        {
            get { return widokProdukty; }
            set { widokProdukty = value; }
        }

        public virtual string WidokSurowce
        {
            get { return widokSurowce; }
            set { widokSurowce = value; }
        }

        public virtual TypOperacjiEnum TypOperacjiEnum
        {
            get { return typOperacjiEnum; }
            set { typOperacjiEnum = value; }
        }

        public virtual double CzasochlonnoscJednostkowa
        {
            get { return _CzasochlonnoscJednostkowa; }
            set { _CzasochlonnoscJednostkowa = value; }
        }

        public virtual StanowiskoProdukcyjne StanowiskoProdukcyjne
        {
            get { return _StanowiskoProdukcyjne; }
            set { _StanowiskoProdukcyjne = value; }
        }

        #endregion Wlasciwosci

        #region Metody

        public override string ToString()
        {
            // Returns the stored base name, not the translation that NazwaTypu may give.
            return nazwaTypu;
        }

        public object Clone()
        {
            // MemberwiseClone leaves _NazwaTypuTr shared with the original, so translation changes
            // reach both. Only a non-null workstation is replaced by its own Clone.
            TypOperacji to = (TypOperacji)this.MemberwiseClone();
            if (this.StanowiskoProdukcyjne != null)
                to.StanowiskoProdukcyjne = (StanowiskoProdukcyjne)this.StanowiskoProdukcyjne.Clone();
            return to;
        }

        #endregion Metody
    }
}
