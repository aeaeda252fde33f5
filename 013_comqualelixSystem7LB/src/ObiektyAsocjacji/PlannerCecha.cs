/*
 * Carries one planner product feature: id, names, type and an array of PlannerWariant options.
 */
namespace com.qualelix.System7.LB.ObiektyAsocjacji
{
    public class PlannerCecha
    {
        public long id_cechy { get; set; }
        public string nazwa_cechy { get; set; }
        public string nazwa_cechy_ang { get; set; }
        public string typ { get; set; }
        public PlannerWariant[] warianty { get; set; }
    }
}
