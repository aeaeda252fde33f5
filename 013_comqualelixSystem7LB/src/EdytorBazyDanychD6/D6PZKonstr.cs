/*
 * Stores a persistent record made of three type codes, a level number and a removal flag. Clone
 * produces a shallow copy of it.
 */
using com.qualelix.System7.Narzedzia;
using System;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {


    public class D6PZKonstr : com.qualelix.System7.Obiekt.ObiektTrwaly, System.ICloneable
    {

        private string _KodTypu;

        private string _KodTypuMoc;

        private string _KodTypuKonstr;

        private int _Poziom;

        private bool _DoUsuniecia;
        public virtual string KodTypu
        {
            get
            {
                return _KodTypu;
            }
            set
            {
                _KodTypu = value;
            }
        }

        public virtual string KodTypuMoc
        {
            get
            {
                return _KodTypuMoc;
            }
            set
            {
                _KodTypuMoc = value;
            }
        }

        public virtual string KodTypuKonstr
        {
            get
            {
                return _KodTypuKonstr;
            }
            set
            {
                _KodTypuKonstr = value;
            }
        }

        public virtual int Poziom
        {
            get
            {
                return _Poziom;
            }
            set
            {
                _Poziom = value;
            }
        }

        public bool DoUsuniecia
        {
            get
            {
                return _DoUsuniecia;
            }
            set
            {
                _DoUsuniecia = value;
            }
        }

        /// <summary>
        /// Saves the inherited Uid and sets it to 0 so MemberwiseClone copies 0 into the new
        /// object, then restores the saved value. Only the copy ends up with Uid 0. The fields
        /// declared here are strings, an int and a bool, so the shallow copy shares only immutable
        /// strings with the original.
        /// </summary>
        public object Clone()
        {
            long Uid = this.Uid;

            this.Uid = 0;

            object clone = base.MemberwiseClone();

            this.Uid = Uid;

            return clone;
        }
    }
}
