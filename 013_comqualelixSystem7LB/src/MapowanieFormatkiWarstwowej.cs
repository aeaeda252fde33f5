/*
 * Links two ElementKrotki records, FormatkaWarstwowa and Warstwa, as a persistent mapping with a
 * Usuniety flag. Its text form comes from the first of the two.
 */
namespace com.qualelix.System7.LB
{
#pragma warning disable 1591
    using System;
    using com.qualelix.System7.Obiekt;

    /// <summary>
    /// Komentarz opisujacy klase MapowanieFormatkiWarstwowej.
    /// </summary>
    public class MapowanieFormatkiWarstwowej : com.qualelix.System7.Obiekt.ObiektTrwaly
    {
        #region pola
        private ElementKrotki _FormatkaWarstwowa;
        private ElementKrotki _Warstwa;
        /// <summary>
        /// Starts false; setting it only marks the mapping and removes nothing here.
        /// </summary>
        private bool _Usuniety;
        #endregion
        #region wlasnosci
        public ElementKrotki FormatkaWarstwowa
        {
            set { _FormatkaWarstwowa = value; }
            get { return _FormatkaWarstwowa; }
        }

        public ElementKrotki Warstwa
        {
            set { _Warstwa = value; }
            get { return _Warstwa; }
        }

        public bool Usuniety
        {
            set { _Usuniety = value; }
            get { return _Usuniety; }
        }

        #endregion

        /// <summary>
        /// Formats the index in parentheses before the name, so Indeks "A1" and Nazwa "Panel" give
        /// "(A1) Panel". It needs FormatkaWarstwowa set, which the parameterless constructor does
        /// not do, and throws NullReferenceException otherwise.
        /// </summary>
        public override string ToString()
        {            
            return ( String.Format ( "({0}) {1}",this._FormatkaWarstwowa.Indeks, this._FormatkaWarstwowa.Nazwa));
        }
        public MapowanieFormatkiWarstwowej()
        {
        }
        public MapowanieFormatkiWarstwowej(ElementKrotki formatkaWarstwowa, ElementKrotki warstwa)
        {
            this._FormatkaWarstwowa = formatkaWarstwowa;
            this._Warstwa = warstwa;
        }
    } // end of Qualelix.System7.LB.MapowanieFormatkiWarstwowej
#pragma warning restore 1591
}
