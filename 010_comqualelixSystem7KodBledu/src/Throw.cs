using System;

namespace com.qualelix.krk.Contracts
{
    /// <summary>
    /// Warunki wejścia: Throw.If.ArgumentIsNull(x, "x"). Rozszerzenia dopisują się do IfExtensionBaseClass.
    /// </summary>
    public static class Throw
    {
        private static readonly IfExtensionBaseClass _If = new IfExtensionBaseClass();

        public static IfExtensionBaseClass If
        {
            get { return _If; }
        }

        public class IfExtensionBaseClass
        {
            public IfExtensionBaseClass ArgumentIsNull(object argument, string nazwa)
            {
                if (argument == null)
                {
                    throw new ArgumentNullException(nazwa);
                }
                return this;
            }

            /// <summary>
            /// Dla wartości, które nie są argumentem metody (np. nieutworzona instancja).
            /// </summary>
            public IfExtensionBaseClass IsNull(object wartosc, string nazwa)
            {
                if (wartosc == null)
                {
                    throw new InvalidOperationException(nazwa + " jest null.");
                }
                return this;
            }
        }
    }
}
