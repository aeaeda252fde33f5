using System;

namespace com.qualelix.System7.Interfejsy.Wyjatki
{
    /// <summary>
    /// Zgłaszany, gdy atrybut (np. kod typu surowca) ma wartość niedozwoloną, np. pustą.
    /// </summary>
    public class NiedozwolonaWartoscAtrybutu : Exception
    {
        public NiedozwolonaWartoscAtrybutu()
            : base("Niedozwolona wartość atrybutu.")
        {
        }
    }
}
