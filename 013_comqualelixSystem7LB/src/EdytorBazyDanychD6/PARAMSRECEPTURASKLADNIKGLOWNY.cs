using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    /// <summary>
    /// Składnik receptury: dodatek składnika i warianty receptury, w których składnik jest użyty.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PARAMSRECEPTURASKLADNIK
    {
        private PARAMSRECEPTURASKLADNIKDODATEK dODATEKField = new PARAMSRECEPTURASKLADNIKDODATEK();

        private ParamsRecepturaSkladnikUzycieWariantowe uzycieWariantoweField;

        private PARAMSRECEPTURA receptura;

        public PARAMSRECEPTURASKLADNIK()
        {
        }

        public PARAMSRECEPTURASKLADNIKDODATEK DODATEK
        {
            get { return this.dODATEKField; }
            set { this.dODATEKField = value; }
        }

        /// <summary>
        /// Warianty receptury, w których składnik jest użyty; null gdy składnik nie zależy od wariantu.
        /// </summary>
        public ParamsRecepturaSkladnikUzycieWariantowe UzycieWariantowe
        {
            get { return this.uzycieWariantoweField; }
            set { this.uzycieWariantoweField = value; }
        }

        /// <summary>
        /// Receptura, do której należy składnik.
        /// </summary>
        [XmlIgnore]
        public PARAMSRECEPTURA Receptura
        {
            get { return this.receptura; }
            set { this.receptura = value; }
        }

        /// <summary>
        /// Kopiuje dodatek i użycie wariantowe składnika; recepturę pomija.
        /// </summary>
        public void KopiujZ(PARAMSRECEPTURASKLADNIK sk)
        {
            if (sk.DODATEK == null) DODATEK = null;
            else
            {
                DODATEK = new PARAMSRECEPTURASKLADNIKDODATEK();
                DODATEK.KopiujZ(sk.DODATEK);
            }
            if (sk.UzycieWariantowe == null) UzycieWariantowe = null;
            else
            {
                UzycieWariantowe = new ParamsRecepturaSkladnikUzycieWariantowe();
                foreach (var w in sk.UzycieWariantowe.Wariant)
                {
                    UzycieWariantowe.Wariant.Add(new ParamsRecepturaSkladnikUzycieWariantoweWariant { WARIANT_ID = w.WARIANT_ID });
                }
            }
        }
    }

    /// <summary>
    /// Lista wariantów receptury, w których składnik (lub dodatek edytora) jest użyty.
    /// </summary>
    public class ParamsRecepturaSkladnikUzycieWariantowe
    {
        private List<ParamsRecepturaSkladnikUzycieWariantoweWariant> wariantField = new List<ParamsRecepturaSkladnikUzycieWariantoweWariant>();

        public List<ParamsRecepturaSkladnikUzycieWariantoweWariant> Wariant
        {
            get { return this.wariantField; }
            set { this.wariantField = value; }
        }
    }

    /// <summary>
    /// Wskazanie wariantu receptury po jego ID.
    /// </summary>
    public class ParamsRecepturaSkladnikUzycieWariantoweWariant
    {
        [XmlAttribute()]
        public byte WARIANT_ID { get; set; }
    }

    /// <summary>
    /// Korekta zużycia składnika receptury.
    /// </summary>
    public class ParamsRecepturaSkladnikKorektaZuzycia
    {
    }
}
