/*
 * Describes a SurowiecPW: two dimensions, formatting width, orientation flag, minimum edge
 * distance, Rzaz, four numbered pairs of DefinicjaSurowcaNPW dimensions plus an area value, and an
 * optional Element with its index. Attribute validators check only that Wymiar1 and Wymiar2 are
 * not negative and that IndeksOptymalizatora fits in 50 characters. The Waliduj override applies a
 * stricter rule that also needs an Element. Element is left out of JSON, so its index reaches
 * serialized output through ElementIndeks instead, which prefers the live Element over its own
 * stored string.
 */
using com.qualelix.System7.Narzedzia;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using Newtonsoft.Json;
namespace com.qualelix.System7.LB
{
    public class SurowiecPW : ObiektTrwaly
    {
        private decimal _Wymiar1;
        /// <summary>
        /// The lower bound 0 is inclusive and the upper bound is ignored, so any value of 0 or more
        /// passes this validator; zero still fails Waliduj below.
        /// </summary>
        [RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
        public virtual decimal Wymiar1
        {
            get { return _Wymiar1; }
            set{ _Wymiar1 = value;}
        }

        private decimal _Wymiar2;
        [RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
        public virtual decimal Wymiar2
        {
            get { return _Wymiar2; }
            set{ _Wymiar2 = value;}
        }

        private decimal _SzerokoscFormatowania;
        public virtual decimal SzerokoscFormatowania
        {
            get { return _SzerokoscFormatowania; }
            set { _SzerokoscFormatowania = value; }
        }

        private Boolean _Orientacja;
        public virtual Boolean Orientacja
        {
            get { return _Orientacja; }
            set { _Orientacja = value; }
        }

        private decimal _MinimalnaOdlegloscCieciaOdKrawedzi;
        public virtual decimal MinimalnaOdlegloscCieciaOdKrawedzi
        {
            get { return _MinimalnaOdlegloscCieciaOdKrawedzi; }
            set { _MinimalnaOdlegloscCieciaOdKrawedzi = value; }
        }

        /// <summary>
        /// The DefinicjaSurowcaNPW values are plain storage with no validation, and nothing in this
        /// class reads them.
        /// </summary>
        private decimal _DefinicjaSurowcaNPW1Wymiar1;
        public virtual decimal DefinicjaSurowcaNPW1Wymiar1
        {
            get { return _DefinicjaSurowcaNPW1Wymiar1; }
            set { _DefinicjaSurowcaNPW1Wymiar1 = value; }
        }

        private decimal _DefinicjaSurowcaNPW1Wymiar2;
        public virtual decimal DefinicjaSurowcaNPW1Wymiar2
        {
            get { return _DefinicjaSurowcaNPW1Wymiar2; }
            set { _DefinicjaSurowcaNPW1Wymiar2 = value; }
        }

        private decimal _DefinicjaSurowcaNPW2Wymiar1;
        public virtual decimal DefinicjaSurowcaNPW2Wymiar1
        {
            get { return _DefinicjaSurowcaNPW2Wymiar1; }
            set { _DefinicjaSurowcaNPW2Wymiar1 = value; }
        }

        private decimal _DefinicjaSurowcaNPW2Wymiar2;
        public virtual decimal DefinicjaSurowcaNPW2Wymiar2
        {
            get { return _DefinicjaSurowcaNPW2Wymiar2; }
            set { _DefinicjaSurowcaNPW2Wymiar2 = value; }
        }

        private decimal _DefinicjaSurowcaNPW3Wymiar1;
        public virtual decimal DefinicjaSurowcaNPW3Wymiar1
        {
            get { return _DefinicjaSurowcaNPW3Wymiar1; }
            set { _DefinicjaSurowcaNPW3Wymiar1 = value; }
        }

        private decimal _DefinicjaSurowcaNPW3Wymiar2;
        public virtual decimal DefinicjaSurowcaNPW3Wymiar2
        {
            get { return _DefinicjaSurowcaNPW3Wymiar2; }
            set { _DefinicjaSurowcaNPW3Wymiar2 = value; }
        }

        private decimal _DefinicjaSurowcaNPW4Wymiar1;
        public virtual decimal DefinicjaSurowcaNPW4Wymiar1
        {
            get { return _DefinicjaSurowcaNPW4Wymiar1; }
            set { _DefinicjaSurowcaNPW4Wymiar1 = value; }
        }

        private decimal _DefinicjaSurowcaNPW4Wymiar2;
        public virtual decimal DefinicjaSurowcaNPW4Wymiar2
        {
            get { return _DefinicjaSurowcaNPW4Wymiar2; }
            set { _DefinicjaSurowcaNPW4Wymiar2 = value; }
        }

        private decimal _DefinicjaSurowcaNPWJakoPowierzchnia;
        public virtual decimal DefinicjaSurowcaNPWJakoPowierzchnia
        {
            get { return _DefinicjaSurowcaNPWJakoPowierzchnia; }
            set { _DefinicjaSurowcaNPWJakoPowierzchnia = value; }
        }

        private decimal _Rzaz;
        public decimal Rzaz
        {
            get { return _Rzaz; }
            set { _Rzaz = value; }
        }

        private Element _Element;
        /// <summary>
        /// Opcjonalny element produkcyjny/magazynowy, którego wymiary mogą być zdefiniowane na surowcu
        /// </summary>
        [JsonIgnore]
        public Element Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        private string _ElementIndeks = "";
        public string ElementIndeks
        {
            // While an Element is attached, its Indeks wins: with Element.Indeks "A" and a stored
            // "B" this returns "A", and once Element is cleared it returns "B" again.
            get 
            {
                if (_Element != null)
                    return _Element.Indeks;
                else
                    return _ElementIndeks;
            }
            // Only the fallback string is written, so a value set while an Element is attached has
            // no visible effect until Element is cleared.
            set 
            {
                _ElementIndeks = value;
            }
        }

        //Czy produkt dostarczony na NPW dotyczy technologicznie materiału specjalnego
        private Boolean _MaterialSpecjalny;
        public Boolean MaterialSpecjalny
        {
            get { return _MaterialSpecjalny; }
            set { _MaterialSpecjalny = value; }
        }

        private TypOptymalizacji _TypOptymalizacji;
        public TypOptymalizacji TypOptymalizacji
        {
            get { return _TypOptymalizacji; }
            set { _TypOptymalizacji = value; }
        }

        private Int32 _OpoznienieZuzyciaSurowca;
        public Int32 OpoznienieZuzyciaSurowca
        {
            get { return _OpoznienieZuzyciaSurowca; }
            set { _OpoznienieZuzyciaSurowca = value; }
        }

        //Indeks pobierany z pliku konfiguracyjnego optymalizatora
        protected String _IndeksOptymalizatora;
        /// <summary>
        /// The protected backing field lets derived classes write the value without going through
        /// the virtual setter or its 50-character validator.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "IndeksOptymalizatora cannot have more than 50 characters")]
        public virtual String IndeksOptymalizatora
        {
            get { return _IndeksOptymalizatora; }
            set { _IndeksOptymalizatora = value; }
        }

        /// <summary>
        /// Requires an attached Element and both dimensions strictly above zero; Wymiar1 = 0 passes
        /// the range validator but makes this return false, and no other property is checked.
        /// </summary>
        public override Boolean Waliduj()
        {
            if ((_Element != null) && (_Wymiar1 > 0) && (_Wymiar2 > 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
