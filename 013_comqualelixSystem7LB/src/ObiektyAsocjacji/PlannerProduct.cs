/*
 * Plain data holder for one planner product: numeric id and version, text for every other scalar,
 * and its features as a PlannerCecha array, each with its own PlannerWariant array.
 */
namespace com.qualelix.System7.LB.ObiektyAsocjacji
{
    public class PlannerProduct
    {
        public long id_produktu { get; set; }
        public string nazwa { get; set; }
        public string nazwa_ang { get; set; }
        public long wersja_produktu { get; set; }
        public string element_id { get; set; }
        public string id_kategorii { get; set; }
        public string id_kolekcji { get; set; }
        public string id_rodzica { get; set; }
        public string id_partnera { get; set; }
        /// <summary>
        /// Price, date and status values are held as strings, so arithmetic or comparison on them
        /// needs parsing first.
        /// </summary>
        public string cena_bazowa { get; set; }
        public string opis { get; set; }
        public string id_firmy { get; set; }
        public string miniaturka { get; set; }
        public string model { get; set; }
        public string id_status { get; set; }
        public string import { get; set; }
        public string notatka { get; set; }
        public string data_modyfikacji { get; set; }
        public string slug { get; set; }
        public string unikalny_slug { get; set; }
        public string opis_bledu { get; set; }
        public string blad_importu { get; set; }
        public string metadane { get; set; }
        public PlannerCecha[] cechy { get; set; }
    }
}
