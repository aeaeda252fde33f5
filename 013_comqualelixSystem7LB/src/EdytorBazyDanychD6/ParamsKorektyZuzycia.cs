/*
 * Wraps a list of usage corrections so that XmlSerializer writes each item as its own
 * KOREKTA_ZUZYCIA element directly inside the enclosing element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    public class ParamsKorektyZuzycia {
        #region Fields (1)

        /// <summary>
        /// Starts as null; TypD6Params assigns an empty list when it builds this wrapper.
        /// </summary>
        private List<ParamsRecepturaSkladnikKorektaZuzycia> _Zuzycia;

        #endregion Fields

        #region Properties (1)

        [System.Xml.Serialization.XmlElementAttribute("KOREKTA_ZUZYCIA")]
        public List<ParamsRecepturaSkladnikKorektaZuzycia> KOREKTA_ZUZYCIA {
            get {
                return this._Zuzycia;
            }
            set {
                this._Zuzycia = value;
            }
        }
        #endregion Properties
    }
}
