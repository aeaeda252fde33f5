/*
 * Holds a client with an active flag, a discount, a credit amount, a mailing value, an individual
 * flag and a set of document recipients. The set is owned here. Recipients are created through
 * DodajOdbiorceDokumentow, which ties them to this client. They are detached by setting their
 * Klient to null before removal or clearing. Outside code gets a copy of the set, and the lookups
 * match recipients by Nazwa.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using com.qualelix.System7.Obiekt;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    [Serializable]
    public class Klient : KontrahentAbst
    {
        bool _Aktywny;
        public virtual bool Aktywny { get { return _Aktywny; } set { _Aktywny = value; } }

        int _Rabat;
        /// <summary>
        /// Zero is excluded and 100 is included, so 0 fails while 1 and 100 pass.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Exclusive, 100, RangeBoundaryType.Inclusive, MessageTemplate = "Discount must be within the range (0, 100>.")]
        public virtual int Rabat { get { return _Rabat; } set { _Rabat = value; } }

        decimal _Kredyt;
        /// <summary>
        /// The upper bound is ignored, so zero and any positive amount pass.
        /// </summary>
        [RangeValidator(typeof(decimal), "0.0", RangeBoundaryType.Inclusive, "0.0", RangeBoundaryType.Ignore, MessageTemplate = "Credit must be more than 0.")]
        public virtual decimal Kredyt { get { return _Kredyt; } set { _Kredyt = value; } }

        int _Mailingowy = 1;
        public virtual int Mailingowy { get { return _Mailingowy; } set { _Mailingowy = value; } }

        bool _Indywidualny=true;
        public virtual bool Indywidualny { get { return _Indywidualny; } set { _Indywidualny = value; } }

        ISet<OdbiorcaDokumentow> _OdbiorcyDokumentow = new HashSet<OdbiorcaDokumentow>();
        [NotNullValidator(MessageTemplate = "OdbiorcyDokumentow nie mogą być null")]
        protected virtual ISet<OdbiorcaDokumentow> OdbiorcyDokumentow
        {
            get { return _OdbiorcyDokumentow; }
            set { _OdbiorcyDokumentow = value; }
        }

        public virtual OdbiorcaDokumentow DodajOdbiorceDokumentow()
        {
            OdbiorcaDokumentow _Odb = new OdbiorcaDokumentow(this);
            _OdbiorcyDokumentow.Add(_Odb);
            return _Odb;
        }

        public virtual bool UsunOdbiorceDokumentow(OdbiorcaDokumentow _Odb)
        {
            // Membership uses the set's equality. An unknown recipient leaves the set unchanged
            // and yields false.
            if (!_OdbiorcyDokumentow.Contains(_Odb))
                return false;

            _Odb.Klient = null;
            _OdbiorcyDokumentow.Remove(_Odb);
            return true;
        }

        public ISet<OdbiorcaDokumentow> DajOdbiorcowDokumentow()
        {
            // Returns a new set, so adding to it or removing from it does not touch this client's
            // recipients. The recipient objects themselves are shared.
            return new HashSet<OdbiorcaDokumentow>(_OdbiorcyDokumentow);
        }

        public void WyczyscOdbiorcowDokumentow()
        {
            foreach (OdbiorcaDokumentow x in _OdbiorcyDokumentow)
                x.Klient = null;

            _OdbiorcyDokumentow.Clear();
        }

        public OdbiorcaDokumentow DajOdbiorceDokumentow(OdbiorcaDokumentow _Od)
        {
            // Returns the first recipient with an equal Nazwa in the set's iteration order, or
            // null when none match.
            foreach (OdbiorcaDokumentow _O in _OdbiorcyDokumentow)
                if (_O.Nazwa == _Od.Nazwa)
                    return _O;

            return null;
        }

        public OdbiorcaDokumentow DajOdbiorceDokumentow(string _Od)
        {
            // Same lookup, but by a plain name string.
            foreach (OdbiorcaDokumentow _O in _OdbiorcyDokumentow)
                if (_O.Nazwa == _Od)
                    return _O;

            return null;
        }
    }
}
