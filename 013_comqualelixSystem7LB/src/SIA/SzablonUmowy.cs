/*
 * Stores a persistent contract template as a name, the template text and a TypUmowyEnum type.
 */
namespace com.qualelix.System7.LB.SIA
{    
    using System;
    using com.qualelix.System7.Obiekt;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    /// <summary>
    ///	Komentarz opisujacy klase SzablonUmowy.
    /// </summary>
    public class SzablonUmowy : ObiektTrwaly
    {
        #region pola
        /// <summary>
        /// Both strings start null, so a new instance fails the two NotNullValidators until they
        /// are set; empty text passes.
        /// </summary>
        private String _Nazwa;
        private String _Szablon;
        /// <summary>
        /// Not set in this class, so it holds the enum's zero value until assigned.
        /// </summary>
        private TypUmowyEnum _Typ;
        #endregion

        #region wlasnosci		
        [NotNullValidator(MessageTemplate = "Pole 'Nazwa' nie może być puste")]
        virtual public String Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        [NotNullValidator(MessageTemplate = "Pole 'Szablon' nie może być puste")]
        virtual public String Szablon
        {
            get { return _Szablon; }
            set { _Szablon = value; }
        }

        virtual public TypUmowyEnum Typ
        {
            get { return _Typ; }
            set { _Typ = value; }
        }
        #endregion
    } // end of SzablonUmowy
}
