/*
 * Gathers, in a plain object that does not derive from ObiektTrwaly, a set of references, two
 * strings and four lists for callers to fill and read. It has no logic of its own.
 */
namespace com.qualelix.System7.LB
{
	using System.Collections;
	using com.qualelix.System7.Obiekt;
	using System.Collections.Generic;

	/// <summary>
	/// Komentarz opisujacy klase MetrykaWezla.
	/// </summary>
	public class MetrykaWezla
	{
		#region pola
		LANLENOR.TworcaBibliotek _TB;
		WlascicielBibliotek _WB;
        /// <summary>
        /// Both strings start empty rather than null.
        /// </summary>
        string _Folder = string.Empty;
        PlikSurowcow _PlikSurowcow;
        string _WersjaJezykowa = string.Empty;
        /// <summary>
        /// The four lists start as separate empty non-generic ArrayLists, so each instance has its
        /// own, and items come back as object and need casting. Their setters accept any IList,
        /// including null, which would replace the empty default.
        /// </summary>
        IList _TekstyTlumaczone = new ArrayList();
        IList _WymaganeIndeksy = new ArrayList();
        IList _WymaganeTypySurowcow = new ArrayList();
        IList _ParametryDoPrzedefiniowania = new ArrayList();
		#endregion

        #region wlasnosci

        public LANLENOR.TworcaBibliotek TB
        {
            get { return _TB; }
            set { _TB = value; }
        }
        
        public WlascicielBibliotek WB
        {
            get { return _WB; }
            set { _WB = value; }
        }

        public PlikSurowcow PlikSurowcow
        {
            get { return _PlikSurowcow; }
            set { _PlikSurowcow = value; }
        }

        public string Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }

        public string WersjaJezykowa
        {
            get { return _WersjaJezykowa; }
            set { _WersjaJezykowa = value; }
        }

        /// <summary>
        /// The getter returns the list itself, not a copy, so callers add to it in place.
        /// </summary>
        public IList TekstyTlumaczone
        {
            get { return _TekstyTlumaczone; }
            set { _TekstyTlumaczone = value; }
        }

        public IList WymaganeIndeksy
        {
            get { return _WymaganeIndeksy; }
            set { _WymaganeIndeksy = value; }
        }

        public IList WymaganeTypySurowcow
        {
            get { return _WymaganeTypySurowcow; }
            set { _WymaganeTypySurowcow = value; }
        }

        public IList ParametryDoPrzedefiniowania
        {
            get { return _ParametryDoPrzedefiniowania; }
            set { _ParametryDoPrzedefiniowania = value; }
        }

        #endregion
    } // end of Qualelix.System7.LB.MetrykaWezla
}
