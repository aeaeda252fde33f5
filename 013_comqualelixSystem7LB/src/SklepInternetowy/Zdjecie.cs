/*
 * Stores a persistent image as a byte array with a name, tied to the ElementSklepowy passed to its
 * public constructor.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.SklepInternetowy
{
    /// <summary>
    /// Komentarz opisujący klase Zdjecie.
    /// </summary>
    public class Zdjecie : ObiektTrwaly
    {
        #region pola
        private ElementSklepowy _ElementSklepowy;
        private string _Nazwa;
        /// <summary>
        /// The setter stores the array reference as given and the getter returns it, so changing
        /// its bytes afterwards changes the stored image.
        /// </summary>
        private byte[] _Obrazek;
        #endregion

        #region wlasnosci

        public virtual ElementSklepowy ElementSklepowy
        {
            get { return _ElementSklepowy; }
            set { _ElementSklepowy = value; }
        }

        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.NotNullValidator(MessageTemplate = "Pole 'Nazwa' nie może być puste")]
        virtual public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        virtual public byte[] Obrazek
        {
            get { return _Obrazek; }
            set { _Obrazek = value; }
        }

        #endregion

        /// <summary>
        /// Protected, so outside code must supply an ElementSklepowy when creating one.
        /// </summary>
        protected Zdjecie()
        {
        }
        public Zdjecie(ElementSklepowy _ES)
        {
            _ElementSklepowy = _ES;
        }
    }
}
