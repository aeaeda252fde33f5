/*
 * Holds one persisted entry with a code, number, priority, parameter text, six side flags, mesh
 * data, a type and a measuring point. WykonajKopie saves selected values into a private snapshot,
 * and OdtworzZKopii writes them back, so a snapshot must exist before any restore. Clone instead
 * makes a shallow copy whose Uid is 0.
 */
using System;
using com.qualelix.System7.LB;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
	public class D6PZMoc : com.qualelix.System7.Obiekt.ObiektTrwaly, System.ICloneable
	{
		private string _Kod = string.Empty;
		private int _Numer;
		private bool _StrLewa;
		private bool _StrPrawa;
		private bool _StrDolna;
		private bool _StrGorna;
		private bool _StrPrzednia;
		private bool _StrTylna;
		private string _Params;
		private int _Priorytet;
		private string _SiatkaMSH;
		private byte[] _Siatka;
		private D6PZTyp _Typ;
		private string _NumerZk = string.Empty;
		/// <summary>
		/// Created once with the object and exposed read-only. Copies write into it through KopiujZ
		/// rather than replacing it.
		/// </summary>
		private PunktElementu _PunktPomiarowy = new PunktElementu();
		/// <summary>
		/// Snapshot read by OdtworzZKopii; null until WykonajKopie has run.
		/// </summary>
		private D6PZMoc _Kopia;
		
		public virtual string  Kod
		{
			get
			{
				return _Kod;
			}
			set
			{
				_Kod = value;
			}
		}
		
		public virtual int Numer
		{
			get
			{
				return _Numer;
			}
			set
			{
				_Numer = value;
			}
		}
		
		public virtual bool StrLewa
		{
			get
			{
				return _StrLewa;
			}
			set
			{
				_StrLewa = value;
			}
		}
		
		public virtual bool StrPrawa
		{
			get
			{
				return _StrPrawa;
			}
			set
			{
				_StrPrawa = value;
			}
		}
		
		public virtual bool StrDolna
		{
			get
			{
				return _StrDolna;
			}
			set
			{
				_StrDolna = value;
			}
		}
		
		public virtual bool StrGorna
		{
			get
			{
				return _StrGorna;
			}
			set
			{
				_StrGorna = value;
			}
		}
		
		public virtual bool StrPrzednia
		{
			get
			{
				return _StrPrzednia;
			}
			set
			{
				_StrPrzednia = value;
			}
		}
		
		public virtual bool StrTylna
		{
			get
			{
				return _StrTylna;
			}
			set
			{
				_StrTylna = value;
			}
		}
		
		public virtual string  Params
		{
			get
			{
				return _Params;
			}
			set
			{
				_Params = value;
			}
		}
		
		public int Priorytet
		{
			get
			{
				return _Priorytet;
			}
			set
			{
				_Priorytet = value;
			}
		}
		
		public string SiatkaMSH
		{
			get
			{
				return _SiatkaMSH;
			}
			set
			{
				_SiatkaMSH = value;
			}
		}
		
		public virtual byte[] Siatka
		{
			get
			{
				return _Siatka;
			}
			set
			{
				_Siatka = value;
			}
		}
		
		public D6PZTyp Typ
		{
			get
			{
				return _Typ;
			}
			set
			{
				_Typ = value;
			}
		}
		
		// Numer rysunku (do zobrazowania zależności)
		public string NumerZk
		{
			get
			{
				return _NumerZk;
			}
			set
			{
				_NumerZk = value;
			}
		}
		
		// Punkt pomiarowy
		public PunktElementu PunktPomiarowy
		{
			get
			{
				return _PunktPomiarowy;
			}
		}
		
		
		/// <summary>
		/// Copies only these values and the point. Siatka, Typ and NumerZk are not copied, so a
		/// restore leaves them as they currently are.
		/// </summary>
		private void  Kopiuj(D6PZMoc zrodlo, D6PZMoc cel)
		{
			cel.Kod = zrodlo.Kod;
			cel.Numer = zrodlo.Numer;
			cel.Params = zrodlo.Params;
			cel.Priorytet = zrodlo.Priorytet;
			cel.SiatkaMSH = zrodlo.SiatkaMSH;
			cel.StrDolna = zrodlo.StrDolna;
			cel.StrGorna = zrodlo.StrGorna;
			cel.StrLewa = zrodlo.StrLewa;
			cel.StrPrawa = zrodlo.StrPrawa;
			cel.StrPrzednia = zrodlo.StrPrzednia;
			cel.StrTylna = zrodlo.StrTylna;
			
			cel._PunktPomiarowy.KopiujZ(zrodlo._PunktPomiarowy);
		}
		
		public virtual void  WykonajKopie()
		{
			_Kopia = new D6PZMoc();
			Kopiuj(this, _Kopia);
		}
		
		public virtual void  OdtworzZKopii()
		{
			// Needs an earlier WykonajKopie; otherwise _Kopia is null and reading its Kod throws
			// NullReferenceException. The snapshot is kept afterwards, so restoring twice gives
			// the same values.
			Kopiuj(_Kopia, this);
		}
		
		/// <summary>
		/// This method is used for creating the object's clone. Clone method implementation makes it easy to add new elements into the D6PZ.
		/// </summary>
		/// <returns>Clone of current object. UID is equal to 0.</returns>
		public object Clone()
		{
			// Example: with Uid 42, the clone comes back with Uid 0 and this object still has 42.
			long tempUid = this.Uid;
			this.Uid = 0; // id needed to recognize that this is a new, cloned object
			
			// The copy is shallow: PunktPomiarowy, the Siatka array, Typ and _Kopia are the same
			// objects in both, so changing the clone's point also changes this one's.
			object obj = base.MemberwiseClone();
			this.Uid = tempUid;
			return obj;
		}
		
	}
}
