/*
 * Stores two flags, WymagaPowtornegoWytworzenia and BladObsluzony, which are both false until set;
 * the class has no logic beyond holding them.
 */
using com.qualelix.System7.Obiekt;
using System;

namespace com.qualelix.System7.LB
{
    public class ProtokolObslugiBleduProdukcyjnego : ObiektTrwaly
    {
        private Boolean _WymagaPowtornegoWytworzenia = false;
        public virtual Boolean WymagaPowtornegoWytworzenia
        {
            get { return _WymagaPowtornegoWytworzenia; }
            set { _WymagaPowtornegoWytworzenia = value; }
        }

        private Boolean _BladObsluzony = false;
        public Boolean BladObsluzony
        {
            get { return _BladObsluzony; }
            set { _BladObsluzony = value; }
        }
    }
}
