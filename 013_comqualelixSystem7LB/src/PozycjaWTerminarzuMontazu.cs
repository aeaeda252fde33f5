/*
 * A persistent, cloneable schedule slot linking an order uid and an installer uid to the hours
 * GodzinaOd to GodzinaDo; no range or ordering of the hours is checked.
 */
#region Using

using System;

using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Interfejsy;

#endregion //Using 

namespace com.qualelix.System7.LB
{
    public class PozycjaWTerminarzuMontazu : ObiektTrwaly, ICloneable
    {

        public long UidZamowienia
        {
            get;
            set;
        }

        public long UidMontera
        {
            get;
            set;
        }

        public int GodzinaOd
        {
            get;
            set;
        }

        public int GodzinaDo
        {
            get;
            set;
        }

        public PozycjaWTerminarzuMontazu()
        {
        }
        /**
      *  \brief Metoda umożliwia sklonowanie obiektu
      */
        public virtual object Clone()
        {
            // MemberwiseClone copies every field, including those of ObiektTrwaly; all properties
            // declared here are value types, so the copy shares no state through them.
            PozycjaWTerminarzuMontazu NowyObiekt = (PozycjaWTerminarzuMontazu)this.MemberwiseClone();
            return NowyObiekt;
        }


    }
}
