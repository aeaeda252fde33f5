/*
 * Holds a surcharge amount for one PozycjaZamowienia, typed by a TypDoplatyPozycjiZamowienia and
 * kept non-negative by the range validator. WykonajKopie snapshots the editable state into a
 * private copy and OdtworzZKopii writes it back, so the snapshot has to be taken first.
 */
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
	public class DoplataPozycjiZamowienia : ObiektTrwaly, IKopiowalny
	{
		private TypDoplatyPozycjiZamowienia _TypDoplaty;
		private decimal _Wartosc;
		private PozycjaZamowienia _PozycjaZamowienia;
		private bool _DotyczyMontazu;
		/// <summary>
		/// Snapshot made by WykonajKopie; it is null until the first call, so OdtworzZKopii needs a
		/// prior WykonajKopie.
		/// </summary>
		private DoplataPozycjiZamowienia _Kopia;

		public virtual TypDoplatyPozycjiZamowienia TypDoplaty
		{
			get { return _TypDoplaty; }
			set { _TypDoplaty = value; }
		}

		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Surcharge can not be negative.")]
		public virtual decimal Wartosc
		{
			get { return _Wartosc; }
			set { _Wartosc = value; }
		}

		public virtual PozycjaZamowienia PozycjaZamowienia
		{
			get { return _PozycjaZamowienia; }
			internal set { _PozycjaZamowienia = value; }
		}

		public virtual bool DotyczyMontazu
		{
			get { return _DotyczyMontazu; }
			set { _DotyczyMontazu = value; }
		}

		protected DoplataPozycjiZamowienia() { }

		public DoplataPozycjiZamowienia(PozycjaZamowienia _P, TypDoplatyPozycjiZamowienia _T)
		{
			_PozycjaZamowienia = _P;
			_TypDoplaty = _T;
		}

		public virtual void OdtworzZKopii()
		{
			Kopiuj(_Kopia, this);
		}

		public virtual void WykonajKopie()
		{
			_Kopia = new DoplataPozycjiZamowienia();
			Kopiuj(this, _Kopia);
		}

		/// <summary>
		/// Copies only Wartosc, so a restore rolls back the amount while the type, the line link
		/// and DotyczyMontazu keep their current values.
		/// </summary>
		private void Kopiuj(DoplataPozycjiZamowienia _zrodlo, DoplataPozycjiZamowienia _cel)
		{
			_cel.Wartosc = _zrodlo.Wartosc;
		}
	}
}
