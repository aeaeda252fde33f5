/*
 * Turns a string into UTF-8 bytes and back, XOR-ing each byte with its position plus each entry of
 * _KodTab in turn. Dekoduj applies the same XORs in reverse order, which undoes Koduj because XOR
 * is its own inverse. Dekoduj overwrites the array it is given.
 */
using System.Text;

namespace com.qualelix.KUpdate.Plugin
{
    public class Kodek
    {
        // placeholder key
        int[] _KodTab = new int[] { 0, 0, 0, 0, 0 };

        public byte[] Koduj(string tekst)
        {
            byte[] bajty = Encoding.UTF8.GetBytes(tekst);
            for (int j = 0; j < bajty.Length; j++)
            {
                for (int i = 0; i < _KodTab.Length; i++)
                {
                    // The cast keeps only the low 8 bits, so positions above 255 wrap around.
                    bajty[j] ^= (byte)(j + _KodTab[i]);
                }
            }
            return bajty;
        }

        public string Dekoduj(byte[] bajty)
        {
            for (int j = 0; j < bajty.Length; j++)
            {
                for (int i = _KodTab.Length - 1; i >= 0; i--)
                {
                    bajty[j] ^= (byte)(j + _KodTab[i]);
                }
            }
            return Encoding.UTF8.GetString(bajty);
        }
    }
}
