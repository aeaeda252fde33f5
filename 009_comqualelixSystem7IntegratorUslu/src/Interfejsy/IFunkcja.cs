using System;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.System7.IntegratorUslug.Interfejsy
{
    /// <summary>
    /// Funkcja (proces) udostępniana przez kontroler usług i uruchamiana przez KontekstFunkcji.
    /// </summary>
    public interface IFunkcja
    {
        string Nazwa { get; }

        /// <summary>
        /// Czy funkcja kończy się akceptacją (OK), a nie anulowaniem.
        /// </summary>
        bool StanAkceptujacy { get; }

        StanFunkcji Stan { get; }

        /// <summary>
        /// Zgłaszane przy każdej zmianie stanu funkcji.
        /// </summary>
        event EventHandler OnZmiana;

        bool Wykonaj(KontekstProcesu kontekstProcesu);

        bool Zakoncz(bool ok);
    }
}
