/*
 * Extends KontrahentAbst with an active flag, a discount and a credit amount checked by Enterprise
 * Library range validators, and owns a set of OdbiorcaDokumentowKrotki objects. Adding, removing
 * and clearing through the methods keeps each recipient's Klient back-reference in step with set
 * membership, while the lookups search the set by Nazwa.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Query Domain Object
    /// </summary>
    public class KlientKrotki : KontrahentAbst
    {

        private bool _Aktywny;
        public virtual bool Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }


        private int _Rabat;
        /// <summary>
        /// The range is 0 inclusive to 100 exclusive, so 0 through 99 pass and 100 fails; the
        /// setter itself accepts any int, and the rule applies only when the object is validated.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 100, RangeBoundaryType.Exclusive, 
            MessageTemplate = "Discount must be within the range (0, 100>.")]
        public virtual int Rabat
        {
            get { return _Rabat; }
            set { _Rabat = value; }
        }


        private decimal _Kredyt;
        /// <summary>
        /// The upper bound is ignored, so any value of 0.0 or more passes, e.g. 0 and 1500.5, while
        /// -0.01 fails.
        /// </summary>
        [RangeValidator(typeof(decimal),"0.0", RangeBoundaryType.Inclusive, 
                        "0.0",RangeBoundaryType.Ignore, MessageTemplate= 
            "Credit must be more than 0.")]
        public virtual decimal Kredyt
        {
            get { return _Kredyt; }
            set { _Kredyt = value; }
        }

        private ISet<OdbiorcaDokumentowKrotki> _OdbiorcyDokumentow = new HashSet<OdbiorcaDokumentowKrotki>();
        public virtual ISet<OdbiorcaDokumentowKrotki> OdbiorcyDokumentow
        {
            get { return _OdbiorcyDokumentow; }
            // Replacing the set does not touch the Klient references of old or new members.
            set { _OdbiorcyDokumentow = value; }
        }

        public virtual OdbiorcaDokumentowKrotki DodajOdbiorceDokumentow()
        {
            OdbiorcaDokumentowKrotki zostajePozycja = new OdbiorcaDokumentowKrotki(this);
            _OdbiorcyDokumentow.Add(zostajePozycja);
            return zostajePozycja;
        }

        /// <summary>
        /// Returns false and changes nothing when the item isn't in the set; otherwise it clears
        /// the back-reference before removing it.
        /// </summary>
        public virtual bool UsunOdbiorceDokumentow(OdbiorcaDokumentowKrotki _Odb)
        {
            if (_OdbiorcyDokumentow.Contains(_Odb) == false)
                return false;
            _Odb.Klient = null;
            _OdbiorcyDokumentow.Remove(_Odb);

            return true;
        }

        public ISet<OdbiorcaDokumentowKrotki> DajOdbiorcowDokumentow()
        {
            ISet<OdbiorcaDokumentowKrotki> nowy = new HashSet<OdbiorcaDokumentowKrotki>(_OdbiorcyDokumentow);
            return nowy;
        }

        public void WyczyscOdbiorcowDokumentow()
        {
            foreach (OdbiorcaDokumentowKrotki odbiorca in _OdbiorcyDokumentow)
            {
                odbiorca.Klient = null;
            }
            _OdbiorcyDokumentow.Clear();
        }

        public OdbiorcaDokumentowKrotki DajOdbiorceDokumentow(OdbiorcaDokumentowKrotki _Od)
        {
            foreach (OdbiorcaDokumentowKrotki o in _OdbiorcyDokumentow)
            {
                if (o.Nazwa == _Od.Nazwa)
                    return o;
            }

            return null;
        }

        public OdbiorcaDokumentowKrotki DajOdbiorceDokumentow(string _Od)
        {
            foreach (OdbiorcaDokumentowKrotki o in _OdbiorcyDokumentow)
            {
                if (o.Nazwa == _Od)
                    return o;
            }

            return null;
        }

    }
}
