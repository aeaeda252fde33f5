/*
 * Defines persisted catalogue records whose field limits are declared with Enterprise Library
 * validation attributes, along with copy, snapshot and lookup helpers. Surowiec and Material keep
 * their name in a TekstTlumaczony: Nazwa reads and writes the current-language text, and
 * NazwaTrHbm passes the whole translation set as one DefinicjaXml string. Motyw owns a set of
 * SurowiecWMotywie entries that it creates by passing itself in, and it unlinks them when it
 * removes or clears them through its own methods. OdtworzZKopii restores only what an earlier
 * WykonajKopie saved. Material can render its texture blended with its colour, and
 * SurowiecSpecjalny is a read-only value holder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using com.qualelix.System7.Narzedzia;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Interfejsy;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Newtonsoft.Json;

namespace com.qualelix.System7.LB
{
	/// <summary>
	/// Persisted material record with size limits, price, unit and a translated name. ComVisible
	/// exposes it to COM clients, and the debugger shows it as "Indeks | Nazwa".
	/// </summary>
	[ComVisible(true)]
	[DebuggerDisplay("{Indeks} | {Nazwa}")]
	public class Surowiec : ObiektTrwaly
	{
		public Surowiec()
		{

		}

		/// <summary>
		/// Overwrites every Surowiec property from another record. The argument is cast with as, so
		/// it has to be a non-null Surowiec. Nazwa is written first, but that write is superseded
		/// when _NazwaTr is replaced a few lines later.
		/// </summary>
		public void KopiujZ(ObiektTrwaly _obiekt)
		{
			Surowiec _sur = _obiekt as Surowiec;
			this.Nazwa = _sur.Nazwa;
			this.Indeks = _sur.Indeks;
			this.CenaNetto = _sur.CenaNetto;
			this.WspolczynnikZuzycia = _sur.WspolczynnikZuzycia;
			this.Mnemonik = _sur.Mnemonik;
			this.SzerokoscMaks = _sur.SzerokoscMaks;
			this.SzerokoscMin = _sur.SzerokoscMin;
			this.WysokoscMaks = _sur.WysokoscMaks;
			this.WysokoscMin = _sur.WysokoscMin;
			this.GlebokoscMaks = _sur.GlebokoscMaks;
			this.GlebokoscMin = _sur.GlebokoscMin;
			this.NumerZK = _sur.NumerZK;
			this.JednostkaMiary = _sur.JednostkaMiary;
			this.WagaJednostkowa = _sur._WagaJednostkowa;
			this.KodMaterialu = _sur.KodMaterialu;
			this.NazwaMaterialu = _sur.NazwaMaterialu;
			// A fresh TekstTlumaczony is filled from the source, so the two records hold separate
			// TekstTlumaczony objects rather than one shared instance.
			this._NazwaTr = new TekstTlumaczony();
			this._NazwaTr.KopiujZ(_sur.NazwaTr);
			this.KodTekstu = _sur.KodTekstu;
			this.Orientowalny = _sur.Orientowalny;
			this.Kolor = _sur.Kolor;
			this.Prezentacja = _sur.Prezentacja;
			this.KolorSpecjalny = _sur.KolorSpecjalny;
			this.KolorSpecjalnyWirtualny = _sur.KolorSpecjalnyWirtualny;
			this.MprFileName = _sur.MprFileName;
			this.Stan = _sur.Stan;
			this.Info = _sur.Info;
			this.KodProducenta = _sur.KodProducenta;
			this.Obrazek = _sur.Obrazek;
		}

		protected JednostkaMiary _JednostkaMiary;
		/// <summary>
		/// NotNull validation rejects a record that has no unit assigned.
		/// </summary>
		[NotNullValidator(MessageTemplate = "Jednostka miary musi być przypisana")]
		public virtual JednostkaMiary JednostkaMiary
		{
			get { return _JednostkaMiary; }
			set { _JednostkaMiary = value; }
		}
		protected string _KodMaterialu;
		[StringLengthValidator(50, MessageTemplate = "Material code cannot have more than 20 characters")]
		public virtual string KodMaterialu
		{
			get { return _KodMaterialu; }
			// Interning makes equal codes share one string instance across loaded records. Null is
			// stored as null because string.Intern throws on a null argument.
			set { _KodMaterialu = value == null ? null : string.Intern(value); }
		}
		protected string _NazwaMaterialu;
		public string NazwaMaterialu
		{
			get { return _NazwaMaterialu; }
			set { _NazwaMaterialu = value; }
		}
		protected string _Indeks = "";
		[StringLengthValidator(50, MessageTemplate = "Index cannot have more than 50 characters")]
		public virtual string Indeks
		{
			get { return _Indeks; }
			set { _Indeks = value; }
		}

        /// <summary>
        /// Backing store for the name in every language; Nazwa, NazwaTr and NazwaTrHbm are three
        /// views of this one object.
        /// </summary>
        private TekstTlumaczony _NazwaTr = new TekstTlumaczony();
		/// <summary>
		/// Touches only the current-language text of _NazwaTr and leaves the other languages as
		/// they are.
		/// </summary>
		public virtual string Nazwa
		{
			get { return _NazwaTr.TekstBiezacegoJezyka; }
			set { _NazwaTr.TekstBiezacegoJezyka = value; }
		}

        /// <summary>
        /// Kept out of Json.NET output; the name still reaches JSON through the public Nazwa and
        /// NazwaTrHbm properties.
        /// </summary>
        [JsonIgnore]
		public TekstTlumaczony NazwaTr
		{
			get { return _NazwaTr; }
            set { _NazwaTr = value; }
		}

		/// <summary>
		/// Exposes the whole translated name as one string through DefinicjaXml. The setter goes
		/// through NazwaTr, so it acts on whatever object was last assigned there.
		/// </summary>
		public virtual string NazwaTrHbm
		{
			get
			{
				return _NazwaTr.DefinicjaXml;
			}
			set
			{
				this.NazwaTr.DefinicjaXml = value;
			}
		}
		protected string _KodTekstu = string.Empty;
		[JsonIgnore]
		public string KodTekstu
		{
			get { return _KodTekstu; }
			set { _KodTekstu = value; }
		}
		protected decimal _CenaNetto;
		/// <summary>
		/// Inclusive lower bound of 0 with the upper bound ignored: 0 passes, -0.01 fails, and
		/// there is no maximum.
		/// </summary>
		[RangeValidator(typeof(decimal), "0.0", RangeBoundaryType.Inclusive, "0.0", RangeBoundaryType.Ignore, MessageTemplate = "Price cannot be less than zero.")]
		public virtual decimal CenaNetto
		{
			get { return _CenaNetto; }
			set { _CenaNetto = value; }
		}
		protected decimal _WspolczynnikZuzycia;
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
		public virtual decimal WspolczynnikZuzycia
		{
			get { return _WspolczynnikZuzycia; }
			set { _WspolczynnikZuzycia = value; }
		}
		/// <summary>
		/// Each Min and Max value is checked only for being non-negative; nothing in this class
		/// checks that a Min is at most its Max.
		/// </summary>
		protected decimal _WysokoscMin;
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
		public virtual decimal WysokoscMin
		{
			get { return _WysokoscMin; }
			set { _WysokoscMin = value; }
		}
		protected decimal _WysokoscMaks;
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
		public virtual decimal WysokoscMaks
		{
			get { return _WysokoscMaks; }
			set { _WysokoscMaks = value; }
		}
		protected decimal _SzerokoscMin;
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
		public virtual decimal SzerokoscMin
		{
			get { return _SzerokoscMin; }
			set { _SzerokoscMin = value; }
		}
		protected decimal _SzerokoscMaks;
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
		public virtual decimal SzerokoscMaks
		{
			get { return _SzerokoscMaks; }
			set { _SzerokoscMaks = value; }
		}
		protected decimal _GlebokoscMin;
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
		public virtual decimal GlebokoscMin
		{
			get { return _GlebokoscMin; }
			set { _GlebokoscMin = value; }
		}
		protected decimal _GlebokoscMaks;
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
		public virtual decimal GlebokoscMaks
		{
			get { return _GlebokoscMaks; }
			set { _GlebokoscMaks = value; }
		}
		private string _Mnemonik;
		[StringLengthValidator(50, MessageTemplate = "Mnemonik cannot have more than 50 characters")]
		public virtual string Mnemonik
		{
			get { return _Mnemonik; }
			set { _Mnemonik = value == null ? null : string.Intern(value); }
		}
		protected string _NumerZK;
		[StringLengthValidator(50, MessageTemplate = "FF Number cannot have more than 50 characters")]
		public virtual string NumerZK
		{
			get { return _NumerZK; }
			set { _NumerZK = value == null ? null : string.Intern(value); }
		}
		protected decimal _WagaJednostkowa;
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
		public virtual decimal WagaJednostkowa
		{
			get { return _WagaJednostkowa; }
			set { _WagaJednostkowa = value; }
		}
		protected bool _Orientowalny;
		public virtual bool Orientowalny
		{
			get { return _Orientowalny; }
			set { _Orientowalny = value; }
		}
		protected string _Kolor = string.Empty;
		[StringLengthValidator(50, MessageTemplate = "Kolor surowca cannot have more than 50 characters")]
		public virtual string Kolor
		{
			get { return _Kolor; }
			set { _Kolor = value; }
		}
		private SurowiecPrezentacja _Prezentacja;
		public virtual SurowiecPrezentacja Prezentacja
		{
			get { return _Prezentacja; }
			set { _Prezentacja = value; }
		}
		private bool _KolorSpecjalny;
		public virtual bool KolorSpecjalny
		{
			get { return _KolorSpecjalny; }
			set { _KolorSpecjalny = value; }
		}
		private bool _KolorSpecjalnyWirtualny;
		public virtual bool KolorSpecjalnyWirtualny
		{
			get { return _KolorSpecjalnyWirtualny; }
			set { _KolorSpecjalnyWirtualny = value; }
		}
		/// <summary>
		/// Empty input is stored as null, and null reads back as empty. Setting "" leaves the field
		/// null and the getter then returns "", so callers never receive null even though the field
		/// starts as "".
		/// </summary>
		private string _MprFileName = "";
		[StringLengthValidator(255, MessageTemplate = "Mpr file name cannot have more than 255 characters")]
		public virtual string MprFileName
		{
			get { if (!string.IsNullOrEmpty(_MprFileName)) return _MprFileName; else return ""; }
			set { _MprFileName = (string.IsNullOrEmpty(value) ? null : value); }
		}
		private int _Stan;
		public virtual int Stan
		{
			get { return _Stan; }
			set { _Stan = value; }
		}
		private string _Info;
		public virtual string Info
		{
			get { return _Info; }
			set { _Info = value; }
		}
		protected string _KodProducenta;
		[StringLengthValidator(50, MessageTemplate = "'KodProducenta' cannot have more than 50 characters")]
		public virtual string KodProducenta
		{
			get { return _KodProducenta; }
			set { _KodProducenta = value == null ? null : string.Intern(value); }
		}
		private string _Obrazek;
		public virtual string Obrazek
		{
			get { return _Obrazek; }
			set { _Obrazek = value; }
		}
	}
	/// <summary>
	/// Immutable index, price and name triple. The constructor fixes the values and the properties
	/// have no setters; unlike the other classes here it does not derive from ObiektTrwaly.
	/// </summary>
	public class SurowiecSpecjalny
	{
		private string _Indeks;
		private decimal _Cena;
		private string _Nazwa;

		public SurowiecSpecjalny(string indeks, decimal cena, string nazwa)
		{
			this._Indeks = indeks;
			this._Cena = cena;
			this._Nazwa = nazwa;
		}

		public string Indeks
		{
			get { return _Indeks; }
		}
		public string Nazwa
		{
			get { return _Nazwa; }
		}
		public decimal Cena
		{
			get { return _Cena; }
		}
	}
	/// <summary>
	/// Persisted material with a colour texture, colour and blend settings and a translated name;
	/// it can copy itself and render a blended texture image.
	/// </summary>
	public class Material : ObiektTrwaly
	{
		protected string _TeksturaKoloruKod;
		protected Tekstura _TeksturaKoloru;
		/// <summary>
		/// Starts at -1, which Color.FromArgb reads as opaque white (A, R, G and B all 255).
		/// </summary>
		protected int _Kolor = -1;
		protected int _KolorFiltra;
		protected decimal _Odbicie;
		protected decimal _Mieszanie;
		protected int _Refleksy;
		protected string _Kod = "";
		protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
		protected string _NazwaUnity;

		public virtual string TeksturaKoloruKod
		{
			get { return _TeksturaKoloruKod; }
			set { _TeksturaKoloruKod = value; }
		}

		/// <summary>
		/// Assigning a texture also copies its Kod into TeksturaKoloruKod, but assigning null
		/// clears only the reference. For example, setting a texture whose Kod is "T1" and then
		/// null leaves TeksturaKoloruKod at "T1".
		/// </summary>
		public virtual Tekstura TeksturaKoloru
		{
			get { return _TeksturaKoloru; }
			set
			{
				_TeksturaKoloru = value;
				if (_TeksturaKoloru != null)
				{
					_TeksturaKoloruKod = _TeksturaKoloru.Kod;
				}
			}
		}

		public virtual string Nazwa
		{
			get { return _NazwaTr.TekstBiezacegoJezyka; }
			set { _NazwaTr.TekstBiezacegoJezyka = value; }
		}

        /// <summary>
        /// There is no setter, so the instance created with the object is kept for its whole life
        /// and KopiujZ fills it in place.
        /// </summary>
        [JsonIgnore]
		public TekstTlumaczony NazwaTr
		{
			get { return _NazwaTr; }
		}

		public virtual string NazwaTrHbm
		{
			get
			{
				return _NazwaTr.DefinicjaXml;
			}
			set
			{
				this._NazwaTr.DefinicjaXml = value;
			}
		}
		public virtual int Kolor
		{
			get { return _Kolor; }
			set { _Kolor = value; }
		}
		public virtual int KolorFiltra
		{
			get { return _KolorFiltra; }
			set { _KolorFiltra = value; }
		}
		public virtual decimal Odbicie
		{
			get { return _Odbicie; }
			set { _Odbicie = value; }
		}

		public virtual decimal Mieszanie
		{
			get { return _Mieszanie; }
			set { _Mieszanie = value; }
		}
		public virtual int Refleksy
		{
			get { return _Refleksy; }
			set { _Refleksy = value; }
		}
		public virtual string Kod
		{
			get { return _Kod; }
			set { _Kod = value; }
		}
		public virtual string NazwaUnity
		{
			get { return _NazwaUnity; }
			set { _NazwaUnity = value; }
		}

		public Material()	{	}

		/// <summary>
		/// Builds a new Material and fills it through KopiujZ, so the clone shares the
		/// TeksturaKoloru reference but gets its own NazwaTr object.
		/// </summary>
		public Material Klonuj()
		{
			Material kopia = new Material();
			kopia.KopiujZ(this);
			return kopia;
		}

		/// <summary>
		/// Returns false and changes nothing when the source is null. Otherwise it copies every
		/// field declared in Material and returns true.
		/// </summary>
		public bool KopiujZ( Material _m )
		{
			bool rezultat = false;
			if (_m != null)
			{
				this._TeksturaKoloruKod = _m._TeksturaKoloruKod;
				this._TeksturaKoloru = _m._TeksturaKoloru;
				this._Kolor = _m._Kolor;
				this._KolorFiltra = _m._KolorFiltra;
				this._Odbicie = _m._Odbicie;
				this._Mieszanie = _m._Mieszanie;
				this._Refleksy = _m._Refleksy;
				this._Kod = _m.Kod;
				// Translations are copied into this object's own _NazwaTr instead of taking over
				// the source's instance.
				this._NazwaTr.KopiujZ(_m._NazwaTr);
				this._NazwaUnity = _m.NazwaUnity;
				rezultat = true;
			}
			return rezultat;
		}

		public override string ToString()
		{
			return Nazwa;
		}

		/// <summary>
		/// Returns null unless a texture with image bytes is set. Otherwise it decodes the bytes
		/// from a read-only MemoryStream and hands the image, a blend colour and backColor to
		/// NarzedziaImage.BlendImage.
		/// </summary>
		public System.Drawing.Image UtworzTekstureKoloru(System.Drawing.Color backColor)
		{
			if (this.TeksturaKoloru != null && this.TeksturaKoloru.Obrazek != null)
			{
				System.IO.MemoryStream _pamiecObrazka = new System.IO.MemoryStream(this.TeksturaKoloru.Obrazek, false);
				System.Drawing.Color _kolorMieszania;
				// When Mieszanie is nonzero, the blend colour is Kolor read as ARGB. When it is 0,
				// only Kolor's alpha is kept and the RGB becomes white, so a Kolor with alpha 128
				// and red RGB gives white at alpha 128.
				if (this.Mieszanie != 0)
				{
					_kolorMieszania = System.Drawing.Color.FromArgb(this.Kolor);
				}
				else
				{
					_kolorMieszania = System.Drawing.Color.FromArgb(System.Drawing.Color.FromArgb(this.Kolor).A, System.Drawing.Color.White);
				}
				return NarzedziaImage.BlendImage(System.Drawing.Image.FromStream(_pamiecObrazka), _kolorMieszania, backColor);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Formats the code in brackets, a space and the name in the given language: Kod "M1" with
		/// the name "Oak" gives "[M1] Oak".
		/// </summary>
		public string DajNazweWyswietlana( string kodJezyka )
		{
			return new StringBuilder("[").Append(this.Kod).Append("] ").Append(this.NazwaTr.Tekst(kodJezyka)).ToString();
		}
	}
	/// <summary>
	/// Persisted named set of SurowiecWMotywie entries, each tying a TypSurowca to either a
	/// SurowiecWPliku or a bare index. It belongs to a PlikSurowcow and supports snapshot, restore
	/// and copy.
	/// </summary>
	public class Motyw : ObiektTrwaly
	{
		/// <summary>
		/// Outside code reaches the entries only through the add, remove, clear and
		/// DajSurowceWMotywie methods; the protected property can replace the whole set.
		/// </summary>
		protected ISet<SurowiecWMotywie> _SurowceWMotywie = new HashSet<SurowiecWMotywie>();
		/// <summary>
		/// Snapshot made by WykonajKopie; it is null until then, and OdtworzZKopii does nothing
		/// while it is null.
		/// </summary>
		private Motyw _Kopia;
		/// <summary>
		/// Holds 0 or 1. Only _UstawDostepnosc writes it and Dostepny reads it back; it is 0 until
		/// the first call.
		/// </summary>
		private int _Dostepny;
		protected string _Nazwa = "";
		protected PlikSurowcow _PlikSurowcow;
		protected string _Kod = string.Empty;
		protected string _KodTekstu = string.Empty;
		/// <summary>
		/// The price factor defaults to 1, and the validator allows any value from 0 upward.
		/// </summary>
		protected decimal _WspolczynnikKorektyCeny = 1;
		protected string _Kolor = "";
		protected string _KodTekstuKoloru = string.Empty;

		public virtual PlikSurowcow PlikSurowcow
		{
			get { return _PlikSurowcow; }
			internal set { _PlikSurowcow = value; }
		}

		protected virtual ISet<SurowiecWMotywie> SurowceWMotywie
		{
			get { return _SurowceWMotywie; }
			set { _SurowceWMotywie = value; }
		}

		/// <summary>
		/// Creates an entry linked to this theme through its constructor, adds it to the set and
		/// returns it so the caller can adjust it.
		/// </summary>
		public SurowiecWMotywie DodajSurowiecWMotywie(SurowiecWPliku _S, TypSurowca _T)
		{
			SurowiecWMotywie _Z = new SurowiecWMotywie(this, _S, _T);
			_SurowceWMotywie.Add(_Z);
			return _Z;
		}
		/// <summary>
		/// Variant with no SurowiecWPliku: the entry keeps only the index string, which DajSurowiec
		/// returns directly.
		/// </summary>
		public SurowiecWMotywie DodajSurowiecWMotywie(string indeks, TypSurowca typ)
		{
			SurowiecWMotywie _Z = new SurowiecWMotywie(this, null, typ, indeks);
			_SurowceWMotywie.Add(_Z);
			return _Z;
		}

		/// <summary>
		/// Returns false for an entry that is not in this theme. Otherwise it unlinks the entry's
		/// Motyw reference, removes it and returns true.
		/// </summary>
		public virtual bool UsunSurowiecWMotywie(SurowiecWMotywie _Z)
		{
			if (!_SurowceWMotywie.Contains(_Z)) return false;
			_Z.Motyw = null;
			_SurowceWMotywie.Remove(_Z);
			return true;
		}

		/// <summary>
		/// Returns a new HashSet holding the same entries. Adding to or removing from the result
		/// leaves this theme's set unchanged, but the entries themselves are shared.
		/// </summary>
		public virtual ISet<SurowiecWMotywie> DajSurowceWMotywie()
		{
			return new HashSet<SurowiecWMotywie>(_SurowceWMotywie);
		}

		/// <summary>
		/// Detaches every entry from both this theme and its SurowiecWPliku before clearing, so
		/// removed entries keep no links back.
		/// </summary>
		public virtual void WyczyscSurowceWMotywie()
		{
			foreach (SurowiecWMotywie _S in _SurowceWMotywie)
			{
				_S.Motyw = null;
				_S.SurowiecWPliku = null;
			}
			_SurowceWMotywie.Clear();
		}

		[StringLengthValidator(50, MessageTemplate = "Name cannot have more than 50 characters")]
		public virtual string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

		public string Kod
		{
			get { return _Kod; }
			set { _Kod = value; }
		}
		public string KodTekstu
		{
			get { return _KodTekstu; }
			set { _KodTekstu = value; }
		}
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate="Invalid field value")]
		public virtual decimal WspolczynnikKorektyCeny
		{
			get { return _WspolczynnikKorektyCeny; }
			set { _WspolczynnikKorektyCeny = value; }
		}
		[StringLengthValidator(50, MessageTemplate = "Color cannot have more than 50 characters")]
		public virtual string Kolor
		{
			get { return _Kolor; }
			set { _Kolor = value; }
		}

		public string KodTekstuKoloru
		{
			get { return _KodTekstuKoloru; }
			set { _KodTekstuKoloru = value; }
		}

		protected Motyw() {}

		public Motyw(PlikSurowcow _P)
		{
			_PlikSurowcow = _P;
		}

		/// <summary>
		/// A null source leaves every field at its default. The constructor copies the name, file,
		/// price factor, text codes and colour, but not Kod. It rebuilds each entry as a new
		/// SurowiecWMotywie owned by this instance, choosing the index overload or the file-entry
		/// overload by whether SurowiecWPliku is null.
		/// </summary>
		public Motyw(Motyw _motyw)
		{
			if (_motyw == null) return;
			_Nazwa = _motyw.Nazwa;
			_PlikSurowcow = _motyw.PlikSurowcow;
			_WspolczynnikKorektyCeny = _motyw.WspolczynnikKorektyCeny;
			_KodTekstu = _motyw.KodTekstu;
			_Kolor = _motyw.Kolor;
			_KodTekstuKoloru = _motyw.KodTekstuKoloru;
			foreach (SurowiecWMotywie _Surowiec in _motyw.SurowceWMotywie)
			{
				if (_Surowiec.SurowiecWPliku == null)
				{
					this.DodajSurowiecWMotywie(_Surowiec.Indeks, _Surowiec.Typ);
				}
				else
				{
					this.DodajSurowiecWMotywie(_Surowiec.SurowiecWPliku, _Surowiec.Typ);
				}
			}
		}

		/// <summary>
		/// Returns the index for the first entry whose type Kod equals _typ: the linked Surowiec's
		/// Indeks when a file entry is set, otherwise the entry's own Indeks. A null or empty _typ,
		/// or no match, gives null. When several entries share one type, the set's iteration order
		/// decides which one wins.
		/// </summary>
		public string DajSurowiec(string _typ)
		{
			if (string.IsNullOrEmpty(_typ)) return null;
			foreach (SurowiecWMotywie _S in _SurowceWMotywie)
			{
				if (_S.Typ.Kod.Equals(_typ)) return _S.SurowiecWPliku == null ? _S.Indeks : _S.SurowiecWPliku.Surowiec.Indeks;
			}
			return null;
		}

		public bool UstawDostepnosc(System.Collections.IList _typy)
		{
			return _UstawDostepnosc(_typy);
		}

		public int Dostepny
		{
			get
			{
				return this._GetDostepny();
			}
		}

		private int _GetDostepny()
		{
			return this._Dostepny;
		}

		/// <summary>
		/// Sets _Dostepny to 1 as soon as any listed type code matches any entry's Typ.Kod, and
		/// otherwise leaves it at 0. For example, _typy {"A","B"} with one entry of type "B" gives
		/// 1, and an empty list gives 0. The foreach casts each item to string, and true is
		/// returned on both paths.
		/// </summary>
		private bool _UstawDostepnosc(System.Collections.IList _typy)
		{
			this._Dostepny = 0;
			foreach (string _typ in _typy)
			{
				foreach (SurowiecWMotywie _S in _SurowceWMotywie)
				{
					if (_S.Typ.Kod.Equals(_typ))
					{
						this._Dostepny = 1;
						return true;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Takes the snapshot through the copy constructor, so Kod is not part of it.
		/// </summary>
		public void WykonajKopie()
		{
			_Kopia = new Motyw(this);
		}

		/// <summary>
		/// Writes the snapshot back. Entries are cleared with WyczyscSurowceWMotywie and rebuilt
		/// from the snapshot's entries, so the restored entries are new objects, not the ones held
		/// before the snapshot.
		/// </summary>
		public void OdtworzZKopii()
		{
			if (_Kopia != null)
			{
				this.Nazwa = _Kopia.Nazwa;
				this.WspolczynnikKorektyCeny = _Kopia.WspolczynnikKorektyCeny;
				this._PlikSurowcow = _Kopia.PlikSurowcow;
				this.KodTekstu = _Kopia.KodTekstu;
				this.Kolor = _Kopia.Kolor;
				this.KodTekstuKoloru = _Kopia.KodTekstuKoloru;
				this.WyczyscSurowceWMotywie();
				foreach (SurowiecWMotywie _Surowiec in _Kopia.SurowceWMotywie)
				{
					if (_Surowiec.SurowiecWPliku == null)
					{
						this.DodajSurowiecWMotywie(_Surowiec.Indeks, _Surowiec.Typ);
					}
					else
					{
						this.DodajSurowiecWMotywie(_Surowiec.SurowiecWPliku, _Surowiec.Typ);
					}
				}
			}
		}

		/// <summary>
		/// Copies Kod, unlike the copy constructor, but not PlikSurowcow. The set is cleared
		/// directly, so entries dropped here keep their Motyw and SurowiecWPliku references, unlike
		/// entries removed by WyczyscSurowceWMotywie. Returns false only for a null source.
		/// </summary>
		public virtual bool KopiujZ(Motyw m)
		{
			if (m == null) return false;
			this._Kod = m.Kod;
			this._Nazwa = m.Nazwa;
			this._KodTekstu = m.KodTekstu;
			this._KodTekstuKoloru = m.KodTekstuKoloru;
			this._Kolor = m.Kolor;
			this._WspolczynnikKorektyCeny = m.WspolczynnikKorektyCeny;
			this._SurowceWMotywie.Clear();
			foreach (SurowiecWMotywie su in m.SurowceWMotywie)
			{
				if (su.SurowiecWPliku == null)
				{
					this.DodajSurowiecWMotywie(su.Indeks, su.Typ);
				}
				else
				{
					this.DodajSurowiecWMotywie(su.SurowiecWPliku, su.Typ);
				}
			}
			return true;
		}

		public override string ToString()
		{
			return Nazwa;
		}

		/// <summary>
		/// Valid only when both Kod and Nazwa contain non-whitespace text; for example, a Kod of "
		/// " fails. Both default to empty strings, and Trim is called on them directly, so neither
		/// may be null here.
		/// </summary>
		public override bool Waliduj()
		{
			if (string.IsNullOrEmpty(this.Kod.Trim()) || string.IsNullOrEmpty(this.Nazwa.Trim()))
				return false;
			else return true;
		}
	}
	/// <summary>
	/// Persisted holder of two string settings, KatalogAsocEditors and KatalogTmp, both starting as
	/// empty strings.
	/// </summary>
	public class Katalogi : ObiektTrwaly
	{
		private string _KatalogAsocEditors = "";
		private string _KatalogTmp = "";

		public virtual string KatalogAsocEditors
		{
			get { return _KatalogAsocEditors; }
			set { _KatalogAsocEditors = value; }
		}
		public virtual string KatalogTmp
		{
			get { return _KatalogTmp; }
			set { _KatalogTmp = value; }
		}
	}
	/// <summary>
	/// Persisted record with Kod, Nazwa, Algorytm and an Aktywny flag, plus a translated name that
	/// is seeded from Nazwa while it holds nothing.
	/// </summary>
	public class DefinicjaZalacznika : ObiektTrwaly
	{
		protected string _Nazwa = string.Empty;
		protected string _Kod = string.Empty;
		protected string _Algorytm = string.Empty;
		protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
		/// <summary>
		/// Caches the XML form of _NazwaTr; the NazwaTrStr getter refreshes it on every read.
		/// </summary>
		protected string _NazwaTrStr = string.Empty;
		private bool _Aktywny;

		public DefinicjaZalacznika() { }

		[StringLengthValidator(50, MessageTemplate="Field cannot have more than 50 characters")]
		public string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

		public TekstTlumaczony NazwaTr
		{
			// When the translation has neither base text nor any translations, Nazwa becomes its
			// base text before it is returned, so a record given only a Nazwa still shows a name.
			get
			{
				if (String.IsNullOrEmpty(_NazwaTr.TekstBazowy) && 
					_NazwaTr.Tlumaczenia.Count == 0 )
				{
					_NazwaTr.TekstBazowy = Nazwa;
				}
				return _NazwaTr;
			}
			set
			{
				_NazwaTr = value;
			}
		}

		public virtual string NazwaTrStr
		{
			get
			{
				// Reads _NazwaTr directly rather than through NazwaTr, so the seeding from Nazwa
				// does not happen on this path.
				_NazwaTrStr = _NazwaTr.DefinicjaXml;
				return _NazwaTrStr;
			}
			set
			{
				// Null is ignored and the current translations are kept. A non-null string goes
				// through the NazwaTr getter, so the seeding from Nazwa may run just before the
				// XML is applied.
				if (value != null)
				{
					_NazwaTrStr = value;
					NazwaTr.DefinicjaXml = _NazwaTrStr;
				}
			}
		}

		[StringLengthValidator(200, MessageTemplate="Field cannot have more than 200 characters")]
		public string Algorytm
		{
			get { return _Algorytm; }
			set { _Algorytm = value; }
		}

		[StringLengthValidator(50, MessageTemplate="Field cannot have more than 50 characters")]
		public string Kod
		{
			get { return _Kod; }
			set { _Kod = value; }
		}

		public virtual bool Aktywny
		{
			get { return _Aktywny; }
			set { _Aktywny = value; }
		}
	}
}
