/*
 * Wraps a ProduktOperacji for optimisation. The three-argument constructor copies the source
 * product's name, dimensions, quantity, orientation, index, order and unit into this new
 * ProduktOperacji and keeps a reference to the source in ProduktOperacji. It also records two
 * flags passed by the caller, and two nullable uids start null until assigned.
 */
using com.qualelix.System7.Obiekt;
using System;
using com.qualelix.System7.Narzedzia;

namespace com.qualelix.System7.LB
{
    public class ProduktDoOptymalizacji :ProduktOperacji
    {
        private Int64? _UidArkuszaOptymalizacji = null;
        public virtual Nullable<Int64> UidArkuszaOptymalizacji
        {
            get { return _UidArkuszaOptymalizacji; }
            set { _UidArkuszaOptymalizacji = value; }
        }

        private Int64? _UidOperacji = null;
        public virtual Int64? UidOperacji
        {
            get { return _UidOperacji; }
            set { _UidOperacji = value; }
        }

        private ProduktOperacji _ProduktOperacji;
        public virtual ProduktOperacji ProduktOperacji
        {
            get { return _ProduktOperacji; }
            set { _ProduktOperacji = value; }
        }

        private bool _OptymalizatorZewnetrzny;
        public virtual bool OptymalizatorZewnetrzny
        {
            get { return _OptymalizatorZewnetrzny; }
            set { _OptymalizatorZewnetrzny = value; }
        }

        private bool _MaterialSpecjalny;
        public virtual bool MaterialSpecjalny
        {
            get { return _MaterialSpecjalny; }
            set { _MaterialSpecjalny = value; }
        }

	    public ProduktDoOptymalizacji():base()
	    {
		    // Every constructor reaches this line, because the copying constructor chains through
		    // this().
		    IdTypu = 14;
	    }

        public ProduktDoOptymalizacji(ProduktOperacji produkt, bool materialSpecjalny, bool optymalizatorZewnetrzny)
            : this()
        {
            // Prefixes the source name, so a product named "Blat" becomes "PDO Blat"; a null
            // produkt throws NullReferenceException here, before anything else is copied.
            this.Nazwa = "PDO " + produkt.Nazwa;
            this.ProduktOperacji = produkt;
            this.SzablonKoduKreskowego = produkt.SzablonKoduKreskowego;
            this.Wymiar1 = produkt.Wymiar1;
            this.Wymiar2 = produkt.Wymiar2;
            this.Wymiar3 = produkt.Wymiar3;
            this.Ilosc = produkt.Ilosc;
            this.OrientacjaWymagana = produkt.OrientacjaWymagana;
            this.OrientacjaUstalona = produkt.OrientacjaUstalona;
            this.Indeks = produkt.Indeks;
            this.ZamowienieWProdukcji = produkt.ZamowienieWProdukcji;
            this.JednostkaMiary = produkt.JednostkaMiary;
            // The two flags come only from the constructor arguments; the source product is not
            // consulted for them.
            this.MaterialSpecjalny = materialSpecjalny;
            this.OptymalizatorZewnetrzny = optymalizatorZewnetrzny;
        }

        public override string Opis
        {
            get {return base.Opis;}
        }
    }
}
