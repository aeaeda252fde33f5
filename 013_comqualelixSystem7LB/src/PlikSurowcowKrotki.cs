/*
 * Holds a persistent record with an owner domain, a name, a text code with a TekstTlumaczony, an
 * associative id, three state enums, a local path and a flag. Waliduj requires a non-blank name
 * and id, and ToString shows the id.
 */
using System;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.LB;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
	/// <summary>
	/// Komentarz opisujacy klase PlikSurowcowKrotki.
	/// </summary>
	public class PlikSurowcowKrotki : ObiektTrwaly
	{
        #region pola
		private string _DomenaWlasiciela = string.Empty;
		private string _Nazwa = string.Empty;
        /// <summary>
        /// _KodTekstu, _NazwaTr and _StanDystrybucji are protected, so derived classes can write
        /// them directly without going through the properties.
        /// </summary>
        protected string _KodTekstu = string.Empty;
        /// <summary>
        /// Each instance gets its own new TekstTlumaczony, so NazwaTr is not null unless a caller
        /// sets it to null.
        /// </summary>
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        private string _DidAsocjacyjny = string.Empty;
        private StanEdycjiEnum _StanEdycji;
		private com.qualelix.System7.Obiekt.Statusy.StatusyEdycjiEnum _StatusEdycji;        
        protected StanDystrybucjiEnum _StanDystrybucji;
        private string _LocalPath = string.Empty;        
        private bool _Zewnetrzny;
		#endregion

		#region wlasnosci

        /// <summary>
        /// The length limits of 200 and 50 characters are checked only when validation runs; the
        /// setters accept any value.
        /// </summary>
        [StringLengthValidator(200, MessageTemplate = "Owner Domain nie może być dłuższa niż 200 znaków")]        
		virtual public string DomenaWlasciciela
		{
			get { return _DomenaWlasiciela; }
			set { _DomenaWlasiciela = value; }
		}	

		[StringLengthValidator(50, MessageTemplate = "Name cannot have more than 50 characters")]
		virtual public string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

        public string KodTekstu
        {
            get { return _KodTekstu; }
            set { _KodTekstu = value; }
        }

        public TekstTlumaczony NazwaTr
        {
            get { return _NazwaTr; }
            set { _NazwaTr = value; }
        }
		
		[StringLengthValidator(50, MessageTemplate = "Identyfikator cannot have more than 50 characters")]
  		virtual public string DidAsocjacyjny
		{
			get { return _DidAsocjacyjny; }
			set { _DidAsocjacyjny = value; }
		}

        virtual public StanEdycjiEnum StanEdycji
        {
            get { return _StanEdycji; }
            set { _StanEdycji = value; }
        }

		virtual public com.qualelix.System7.Obiekt.Statusy.StatusyEdycjiEnum StatusEdycji
		{
			get { return _StatusEdycji; }
			set { _StatusEdycji = value; }
		}

        virtual public StanDystrybucjiEnum StanDystrybucji
        {
            get { return _StanDystrybucji; }
            set { _StanDystrybucji = value; }
        }

        virtual public string LocalPath
        {
            get { return _LocalPath; }
            set { _LocalPath = value; }
        }

        public bool Zewnetrzny
        {
            get { return _Zewnetrzny; }
            set { _Zewnetrzny = value; }
        }
		#endregion

        /// <summary>
        /// Overrides the base check with a hand-written one: a null, empty or whitespace-only Nazwa
        /// or DidAsocjacyjny gives false. The IsNullOrEmpty test comes first, so Trim is never
        /// called on null. A value of "  " passes that test but trims to length 0 and fails. The
        /// attribute length limits are not checked here.
        /// </summary>
        public override bool Waliduj()
        {
            if (string.IsNullOrEmpty(Nazwa)
                || Nazwa.Trim().Length == 0
                || string.IsNullOrEmpty(DidAsocjacyjny)
                || DidAsocjacyjny.Trim().Length == 0)
                return false;
            return true;
        }

        public override string ToString()
        {
            return DidAsocjacyjny;
        }
	} // end of Qualelix.System7.LB.PlikSurowcowKrotki
}
