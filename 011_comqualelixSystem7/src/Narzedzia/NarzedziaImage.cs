using System.Drawing;

namespace com.qualelix.System7.Narzedzia
{
    /// <summary>
    /// Operacje na obrazach.
    /// </summary>
    public static class NarzedziaImage
    {
        /// <summary>
        /// Nowy obraz: obraz położony na tle w kolorze tlo i przykryty kolorem kolor z jego
        /// przezroczystością (alfa 0 zostawia obraz bez zmian, 255 daje sam kolor).
        /// </summary>
        public static Image BlendImage(Image obraz, Color kolor, Color tlo)
        {
            var wynik = new Bitmap(obraz.Width, obraz.Height);
            using (var g = Graphics.FromImage(wynik))
            using (var pedzel = new SolidBrush(kolor))
            {
                g.Clear(tlo);
                g.DrawImage(obraz, 0, 0, obraz.Width, obraz.Height);
                g.FillRectangle(pedzel, 0, 0, obraz.Width, obraz.Height);
            }
            return wynik;
        }
    }
}
