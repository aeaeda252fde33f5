/*
 * Stores a database id, a login and a creation date and time, persisted through ObiektTrwaly;
 * fresh instances hold 0, null and DateTime.MinValue until these are set.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.SIA
{
		public class IdentyfikatorBazy : ObiektTrwaly
		{
        public Int64 IDBazy
		    {
            get { return _IDBazy; }
            set { _IDBazy = value; }
        }        
        public string Login
        {
            get { return _Login; }
            set { _Login = value; }
        }
        public DateTime DataICzasUtworzenia
        {
            get { return _DataICzasUtworzenia; }
            set { _DataICzasUtworzenia = value;}
        }

        private Int64 _IDBazy;
        private string _Login;
        private DateTime _DataICzasUtworzenia;
		}
}
