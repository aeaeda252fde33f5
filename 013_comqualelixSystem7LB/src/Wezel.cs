/*
 * Stores a node record: identifiers, a version, text and byte payloads, metadata, edit and
 * distribution states, a local path and a price. It implements IKopiowalny by snapshotting a
 * subset of fields into a private copy with WykonajKopie and writing them back with OdtworzZKopii.
 * Both go through Kopiuj, which copies field by field from a source node to a target. Waliduj
 * accepts the node only when Did holds a non-blank value.
 */
using System;

using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.Obiekt.Statusy;

namespace com.qualelix.System7.LB
{
    public class Wezel : ObiektTrwaly, IKopiowalny
    {
        private string _WezelAsXml = "";
        public string WezelAsXml
        {
            get { return _WezelAsXml; }
            set { _WezelAsXml = value; }
        }

        private string _DidAsocjacyjny = "";
        public virtual string DidAsocjacyjny
        {
            get { return _DidAsocjacyjny; }
            set { _DidAsocjacyjny = value; }
        }

        private string _Did = "";
        public virtual string Did
        {
            get { return _Did; }
            set { _Did = value; }
        }

        private long _Wersja;
        public long Wersja
        {
            get { return _Wersja; }
            set { _Wersja = value; }
        }

        private string _WezelTB = "";
        private string WezelTB
        {
            get { return _WezelTB; }
            set { _WezelTB = value; }
        }

        private byte[] _WezelTBByte;
        public byte[] WezelTBByte
        {
            get { return _WezelTBByte; }
            set { _WezelTBByte = value; }
        }

        private string _Metryka = "";
        public string Metryka
        {
            get { return _Metryka; }
            set { _Metryka = value; }
        }

        /// <summary>
        /// Held separately from the Metryka string; Kopiuj copies only the string.
        /// </summary>
        MetrykaWezla _MetrykaWezla;
        public MetrykaWezla MetrykaWezla
        {
            get { return _MetrykaWezla; }
            set { _MetrykaWezla = value; }
        }

        private string _WezelUsr = "";
        public string WezelUsr
        {
            get { return _WezelUsr; }
            set { _WezelUsr = value; }
        }

        private string _ZmianyTB = "";
        public string ZmianyTB
        {
            get { return _ZmianyTB; }
            set { _ZmianyTB = value; }
        }

        private string _ZmianyUsr = "";
        public string ZmianyUsr
        {
            get { return _ZmianyUsr; }
            set { _ZmianyUsr = value; }
        }

        private string _SpecyfikacjaProdukcji = "";
        public string SpecyfikacjaProdukcji
        {
            get { return _SpecyfikacjaProdukcji; }
            set { _SpecyfikacjaProdukcji = value; }
        }

        StanEdycjiEnum _StanEdycji;
        public virtual StanEdycjiEnum StanEdycji
        {
            get { return _StanEdycji; }
            set { _StanEdycji = value; }
        }

        StatusyEdycjiEnum _StatusEdycji;
        public virtual StatusyEdycjiEnum StatusEdycji
        {
            get { return _StatusEdycji; }
            set { _StatusEdycji = value; }
        }

        protected StanDystrybucjiEnum _StanDystrybucji;
        public virtual StanDystrybucjiEnum StanDystrybucji
        {
            get { return _StanDystrybucji; }
            set { _StanDystrybucji = value; }
        }

        string _LocalPath = string.Empty;
        /// <summary>
        /// Base for the two derived paths below. For example, "a" yields "a(sp)" and "a(usr)".
        /// </summary>
        public string LocalPath { get { return _LocalPath; } set { _LocalPath = value; } }

        //LocalPath_Specyfikacja produkcji
        public string LocalPathSpecProd { get { return _LocalPath + "(sp)"; } }
        //LocalPath_Dane Użytkownika
        public string LocalPathUsr { get { return _LocalPath + "(usr)"; } }

        decimal _Cena;
        public virtual decimal Cena
        {
            get { return _Cena; }
            set { _Cena = value; }
        }

        public override bool Waliduj()
        {
            // Trim catches identifiers made only of spaces: "  " fails and " a " passes.
            if (string.IsNullOrEmpty(this.Did) || string.IsNullOrEmpty(this.Did.Trim()))
                return false;

            return true;
        }

        Wezel _Kopia;

        //Implementacja IKopiowalny
        public virtual void OdtworzZKopii()
        {
            // Needs an earlier WykonajKopie. Before that _Kopia is null, and Kopiuj fails when it
            // reads from it.
            this.Kopiuj(_Kopia, this);
        }

        //Implementacja IKopiowalny
        public virtual void WykonajKopie()
        {
            // Each call replaces the previous snapshot, so only the most recent state can be
            // restored.
            _Kopia = new Wezel();
            this.Kopiuj(this, _Kopia);
        }

        /// <summary>
        /// Fields not listed here, such as WezelAsXml, MetrykaWezla, StanDystrybucji, LocalPath and
        /// Cena, are neither saved nor restored. The method is public, so it can also copy between
        /// any two nodes.
        /// </summary>
        public void Kopiuj(Wezel _zrodlo, Wezel _cel)
        {
            _cel.Did = _zrodlo.Did;
            _cel.DidAsocjacyjny = _zrodlo.DidAsocjacyjny;
            _cel.Metryka = _zrodlo.Metryka;
            _cel.StanEdycji = _zrodlo.StanEdycji;
            _cel.StatusEdycji = _zrodlo.StatusEdycji;
            _cel.Wersja = _zrodlo.Wersja;
            _cel.WezelUsr = _zrodlo.WezelUsr;
            _cel.ZmianyTB = _zrodlo.ZmianyTB;
            _cel.ZmianyUsr = _zrodlo.ZmianyUsr;
            _cel.SpecyfikacjaProdukcji = _zrodlo.SpecyfikacjaProdukcji;
            // The array reference is shared, not duplicated. Byte edits made in place after
            // WykonajKopie therefore also change the snapshot.
            _cel.WezelTBByte = _zrodlo.WezelTBByte;
        }
    }
}
