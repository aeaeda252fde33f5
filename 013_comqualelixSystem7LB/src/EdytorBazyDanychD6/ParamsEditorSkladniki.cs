using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    /// <summary>
    /// Dodatek edytora skrzydła drzwi; może być użyty tylko w wybranych wariantach.
    /// </summary>
    public class ParamsAdd
    {
        private ParamsRecepturaSkladnikUzycieWariantowe _UzycieWariantowe;

        public ParamsRecepturaSkladnikUzycieWariantowe UzycieWariantowe
        {
            get { return this._UzycieWariantowe; }
            set { this._UzycieWariantowe = value; }
        }
    }

    /// <summary>
    /// Typ wypełnienia (KOD) z ramiakami, z którymi może być połączony.
    /// </summary>
    public class ParamsIns
    {
        private string _KOD;
        private List<ParamsFR> _FRS = new List<ParamsFR>();

        [XmlAttribute()]
        public string KOD
        {
            get { return this._KOD; }
            set { this._KOD = value; }
        }

        public List<ParamsFR> FRS
        {
            get { return this._FRS; }
            set { this._FRS = value; }
        }
    }

    /// <summary>
    /// Typ ramiaka (KOD) połączony z wypełnieniem i głębokość wchodzenia wypełnienia w ramiak (GW).
    /// </summary>
    public class ParamsFR
    {
        private string _KOD;
        private int _GW;

        [XmlAttribute()]
        public string KOD
        {
            get { return this._KOD; }
            set { this._KOD = value; }
        }

        [XmlAttribute()]
        public int GW
        {
            get { return this._GW; }
            set { this._GW = value; }
        }
    }

    /// <summary>
    /// Ramiak edytora skrzydła drzwi.
    /// </summary>
    public class ParamsFraming
    {
    }

    /// <summary>
    /// Naklejka edytora skrzydła drzwi.
    /// </summary>
    public class ParamsStick
    {
    }

    /// <summary>
    /// Wariant skrzydła drzwi w edytorze: otoczka wariantu receptury.
    /// </summary>
    public class ParamsWariantSkrzydlaDrzwi
    {
        private readonly PARAMSRECEPTURAWARIANT _Wariant;

        public ParamsWariantSkrzydlaDrzwi()
            : this(new PARAMSRECEPTURAWARIANT())
        {
        }

        public ParamsWariantSkrzydlaDrzwi(PARAMSRECEPTURAWARIANT wariant)
        {
            _Wariant = wariant;
        }

        public PARAMSRECEPTURAWARIANT Wariant
        {
            get { return _Wariant; }
        }
    }

    /// <summary>
    /// Składnik receptury skrzydła drzwi (wypełnienie).
    /// </summary>
    public interface ISkladnikReceptyrySkrzydlaDrzwi
    {
    }
}
