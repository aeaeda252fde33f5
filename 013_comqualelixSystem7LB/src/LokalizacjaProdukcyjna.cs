/*
 * Holds the data of a LokalizacjaProdukcyjna as settable properties: a name, a barcode, a fill
 * flag, a group, a TypLokalizacji and two StanowiskoProdukcyjne references. Beyond storage, its
 * only behavior is that ToString returns the name, so any list or control that shows the object
 * displays Nazwa.
 */
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    public class LokalizacjaProdukcyjna : ObiektTrwaly
    {
        #region pola
        private string _Nazwa = "";
        /// <summary>
        /// The validator caps the length at 200 characters and the empty-string default passes it;
        /// the setter does no checking, so the limit applies only when validation is run.
        /// </summary>
        [StringLengthValidator(200, MessageTemplate = "Pole nie może mieć więcej niż 200 znaków")]
        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        private StanowiskoProdukcyjne _StanowiskoProdukcyjne;
        public virtual StanowiskoProdukcyjne StanowiskoProdukcyjne
        {
            get { return _StanowiskoProdukcyjne; }
            set { _StanowiskoProdukcyjne = value; }
        }

        private StanowiskoProdukcyjne _StanowiskoDocelowe;
        public virtual StanowiskoProdukcyjne StanowiskoDocelowe
        {
            get { return _StanowiskoDocelowe; }
            set { _StanowiskoDocelowe = value; }
        }

        private string _KodKreskowy = "";
        public virtual string KodKreskowy
        {
            get { return _KodKreskowy; }
            set { _KodKreskowy = value; }
        }

        private bool _Wypelniona = false;
        public virtual bool Wypelniona
        {
            get { return _Wypelniona; }
            set { _Wypelniona = value; }
        }

        /// <summary>
        /// Starts as a new TypLokalizacji instance rather than null, so Typ can be read right after
        /// construction.
        /// </summary>
        private TypLokalizacji _Typ = new TypLokalizacji();
        public TypLokalizacji Typ
        {
            get { return _Typ; }
            set { _Typ = value; }
        }

        private string _Grupa = string.Empty;
        public string Grupa
        {
            get { return _Grupa; }
            set { _Grupa = value; }
        }
        #endregion

        #region constructors
        public LokalizacjaProdukcyjna()
        {
        }
        #endregion

        public override string ToString()
        {
            return Nazwa;
        }
    }
}
