/*
 * Holds a non-negative surcharge amount for a whole Zamowienie. Its TypDoplatyZamowienia is fixed
 * at construction, can be changed only from subclasses, and can be cleared through
 * OdepnijTypDoplaty.
 */
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
	public class DoplataZamowienia : ObiektTrwaly
	{
		private TypDoplatyZamowienia _TypDoplatyZamowienia;
		private Zamowienie _Zamowienie;
		private decimal _Wartosc;
		private bool _DotyczyMontazu;

		public virtual TypDoplatyZamowienia TypDoplatyZamowienia
		{
			get { return _TypDoplatyZamowienia; }
			protected set { _TypDoplatyZamowienia = value; }
		}

		public virtual Zamowienie Zamowienie
		{
			get { return _Zamowienie; }
			// Only code in this assembly can point the surcharge at another order.
			internal set { _Zamowienie = value; }
		}

		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Surcharge can not be negative.")]
		public virtual decimal Wartosc
		{
			get { return _Wartosc; }
			set { _Wartosc = value; }
		}

		public virtual bool DotyczyMontazu
		{
			get { return _DotyczyMontazu; }
			set { _DotyczyMontazu = value; }
		}

		protected DoplataZamowienia() { }

        public DoplataZamowienia(Zamowienie _Z, TypDoplatyZamowienia _Typ)
        {
            _Zamowienie = _Z;
            _TypDoplatyZamowienia = _Typ;
        }

        /// <summary>
        /// Drops the type reference without touching the amount or the order link, so later readers
        /// see TypDoplatyZamowienia as null.
        /// </summary>
        public void OdepnijTypDoplaty()
        {
            _TypDoplatyZamowienia = null;
        }
	}
}
