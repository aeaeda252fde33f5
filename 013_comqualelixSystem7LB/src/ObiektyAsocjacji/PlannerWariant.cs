/*
 * One variant of a PlannerCecha feature: numeric id, names, value and a price kept as text.
 */
namespace com.qualelix.System7.LB.ObiektyAsocjacji
{
    public class PlannerWariant
    {
        public long id_wariantu { get; set; } //long
        public string nazwa_wariantu { get; set; }
        public string nazwa_wariantu_ang { get; set; }
        public string wartosc { get; set; }
        public string cena { get; set; }
    }
}
