namespace Instalator
{
    /// <summary>
    /// Obiekt przechowujący związek produktów i wydań
    /// </summary>
    public class Produkt
    {
        /// <summary>
        /// Numer ID 
        /// </summary>
        public long IdProduktu { get; set; }
        /// <summary>
        /// ID is kept separately from IdProduktu; the constructor fills them from different
        /// parameters, id and idProduktu.
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// Nazwa produktu
        /// </summary>
        public string Nazwa { get; set; }
        /// <summary>
        /// Numer rewizji dla wdania
        /// </summary>
        public long Rewizja { get; set; }
        /// <summary>
        /// Serwer dla bazy danych produktu lub wydania
        /// </summary>
        public string Serwer { get; set; }
        /// <summary>
        /// Baza danych
        /// </summary>
        public string Baza { get; set; }
        /// <summary>
        /// Folder do jakiego ma posłużyć aplikacja dl abazy danych oznaczonej jak w sprawdzIGenerujRejestrInicjalizacyjnyBD
        /// </summary>
        public string FolderAplikacji { get; set; }

        /// <summary>
        /// Nazwa użytkownika pod jaką ma działać program (Windows)
        /// </summary>
        public string UzytkownikWindows { get; set; }
        /// <summary>
        /// Czy jest to domyślna baza dla produktu
        /// </summary>
        public bool Domyslny { get; set; }
        /// <summary>
        /// Numer bazy "0","1","2" itd.
        /// </summary>
        public string NumerBazy { get; set; }
        /// <summary>
        /// Adres SVN do uaktualnienia produktu
        /// </summary>
        public string AdresSVN { get; set; }
        public Produkt() { }
        /// <summary>
        /// AdresSVN, UzytkownikWindows and Domyslny are not set by this constructor and keep their
        /// defaults.
        /// </summary>
        public Produkt(string nazwa, long rewizja, string serwer, string baza, string folderAplikacji, long id, string numerBazy, long idProduktu)
        {
            Serwer = serwer;
            Baza = baza;
            Nazwa = nazwa;
            Rewizja = rewizja;
            FolderAplikacji = folderAplikacji;
            ID = id;
            NumerBazy = numerBazy;
            IdProduktu = idProduktu;
        }
    }

    
}
