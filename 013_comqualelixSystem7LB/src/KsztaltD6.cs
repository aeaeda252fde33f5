using System;
using System.Xml;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Implementacja obiektu Ksztalt D6. 
    /// </summary>
    [Serializable()]
    public class KsztaltD6 : Ksztalt, System.ICloneable
    {
        #region Private

        /// <summary>
        /// Sides are in millimetres and angles in degrees, going by the constructor documentation;
        /// no range is enforced.
        /// </summary>
        private int _A;

        private int _B;

        private int _C;

        private int _D;

        private int _Alfa;

        private int _Beta;

        #endregion

        #region Property

        /// <summary>
        /// Bok A jest jedną z 4 definiowanych długości boków (A, B, C, D).
        /// </summary>
        public int A
        {
            get { return _A; }
            set { _A = value; }
        }

        /// <summary>
        /// Bok B jest jedną z 4 definiowanych długości boków (A, B, C, D).
        /// </summary>
        public int B
        {
            get { return _B; }
            set { _B = value; }
        }

        /// <summary>
        /// Bok C jest jedną z 4 definiowanych długości boków (A, B, C, D).
        /// </summary>
        public int C
        {
            get { return _C; }
            set { _C = value; }
        }

        /// <summary>
        /// Bok D jest jedną z 4 definiowanych długości boków (A, B, C, D).
        /// </summary>
        public int D
        {
            get { return _D; }
            set { _D = value; }
        }

        /// <summary>
        /// Alfa i Beta to symbole dwóch jedynych mozliwych kątów w obrębie ksztalu formatki D6.  
        /// </summary>
        public int Alfa
        {
            get { return _Alfa; }
            set { _Alfa = value; }
        }

        /// <summary>
        /// Alfa i Beta to symbole dwóch jedynych mozliwych kątów w obrębie ksztalu formatki D6.  
        /// </summary>
        public int Beta
        {
            get { return _Beta; }
            set { _Beta = value; }
        }

        #endregion Property

        #region Constructor
        public KsztaltD6()
            : base()
        {
        }
        
        /// <summary>
        /// Specyficzny konstruktor ze wszystkimi danymi definiującymi ksztalt. 
        /// Wszystkie atrybuty definiujące ksztalt są typami danych: int
        /// </summary>
        /// <param name="bokA">int bok A w milimetrach</param>
        /// <param name="bokB">int bok B w milimetrach</param>
        /// <param name="bokC">int bok C w milimetrach</param>
        /// <param name="bokD">int bok D w milimetrach</param>
        /// <param name="katAlfa">int kat Alfa w stopniach</param>
        /// <param name="katBeta">int kat Beta w stopniach</param>
        /// <param name="xml">XmlDocument definicja</param>
        public KsztaltD6(int bokA, int bokB, int bokC, int bokD, int katAlfa, int katBeta, XmlDocument xml)
            : base()
        {
            _A = bokA;
            _B = bokB;
            _C = bokC;
            _D = bokD;
            _Alfa = katAlfa;
            _Beta = katBeta;
            // This overload sets the definition from an XmlDocument through Xml.
            Xml = xml;
        }
        /// <summary>
        /// This overload sets the definition from a string through XmlHbm; the side and angle
        /// values are not checked against it.
        /// </summary>
        public KsztaltD6(int bokA, int bokB, int bokC, int bokD, int katAlfa, int katBeta, string xml)
            : base()
        {
            _A = bokA;
            _B = bokB;
            _C = bokC;
            _D = bokD;
            _Alfa = katAlfa;
            _Beta = katBeta;
            XmlHbm = xml;
        }
        #endregion Constructor
    }
}
