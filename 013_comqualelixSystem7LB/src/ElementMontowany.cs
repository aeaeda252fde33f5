/*
 * ProduktOperacji subtype carrying one SpecyfikacjaMontazu reference, null until set, with no
 * checks.
 */
namespace com.qualelix.System7.LB
{
    public class ElementMontowany : ProduktOperacji
    {
        private SpecyfikacjaMontazu _SpecyfikacjaMontazu;
        public SpecyfikacjaMontazu SpecyfikacjaMontazu { get { return _SpecyfikacjaMontazu; } set { _SpecyfikacjaMontazu = value; } }
    }
}
