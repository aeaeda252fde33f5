/*
 * Persisted record with a single name, which starts empty and is also what ToString returns, so
 * the name appears wherever the object is turned into text.
 */
namespace com.qualelix.System7.LB
{
    public class GniazdoProdukcyjne : Obiekt.ObiektTrwaly
    {
        public GniazdoProdukcyjne()
            : base()
        {
        }

        public string Nazwa
        {
            get
            {
                return _Nazwa;
            }
            set
            {
                _Nazwa = value;
            }
        }
        private string _Nazwa = string.Empty;

        public override string ToString()
        {
            return _Nazwa;
        }
    }
}
