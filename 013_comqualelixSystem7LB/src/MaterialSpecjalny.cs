/*
 * Public-field data holder for a name (empty) and a decimal price (0).
 */
namespace com.qualelix.System7.LB
{
    public class MaterialSpecjalny
    {
        public string Nazwa = string.Empty;
        public decimal Cena = 0;
    }
}
