/*
 * Product that owns a set of Akcesorium foils, exposes the first foil and its name, and reports
 * the foils as extra related products. Folia, NazwaFolii and DajProduktyPowiazane all enumerate
 * _Folie, so the set must not be replaced with null.
 */
using com.qualelix.System7.Narzedzia;
using System.Collections.Generic;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Szkło
    /// </summary>
    public class FormatkaSzkla : ProduktOperacji
    {
        private ISet<Akcesorium> _Folie = new HashSet<Akcesorium>();


        #region Property

        public ISet<Akcesorium> Folie
        {
            get { return _Folie; }
            set { _Folie = value; }
        }


        /// <summary>
        /// Returns whichever element the set enumerates first, or null when it is empty; with
        /// several foils, which one is chosen depends on the set's enumeration order.
        /// </summary>
        public Akcesorium Folia
        {
            get
            {
                foreach (var f in _Folie)
                    return f;
                return null;
            }

        }

        private Ksztalt _Ksztalt;
        public virtual Ksztalt Ksztalt
        {
            get { return _Ksztalt; }
            set { _Ksztalt = value; }
        }

        #endregion Property

        #region Constructor
        public FormatkaSzkla()
            : base()
        {
        }

        

        /// <summary>
        /// Zwraca listę produktów powiązanych uzupełnioną o folie
        /// </summary>
        /// <returns>Lista produktów operacji</returns>
        public override List<ProduktOperacji> DajProduktyPowiazane()
        {
            // Appends the foils after whatever the base returned. A HashSet can hold one null,
            // hence the check. Example: base gives two products, Folie holds one foil and null,
            // and the result has three entries.
            List<ProduktOperacji> lpo = base.DajProduktyPowiazane();

            foreach (var elem in _Folie)
                if (elem != null)
                    lpo.Add(elem);
            return lpo;
        }

        #endregion Constructor

        #region Folie

        public string NazwaFolii
        {
            get
            {
                // Gives an empty string when there is no foil; Folia is evaluated twice, and each
                // time it enumerates the set again.
                if (Folia == null)
                    return "";
                return Folia.Nazwa;
            }
        }

        #endregion // Folie

        #region Metody

        public override Ksztalt DajKsztalt()
        {
            return _Ksztalt;
        }

        #endregion
    }
}
