using System.Collections.Generic;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.System7.IntegratorUslug.Interfejsy
{
    /// <summary>
    /// Moduł usług: inicjowany po zalogowaniu, udostępnia swoje funkcje (procesy) po nazwie.
    /// </summary>
    public interface IKontrolerUslug
    {
        string Nazwa { get; }

        void Inicjuj(KontekstProcesu kontekstProcesu);

        IEnumerable<IFunkcja> DajProcesy();
    }
}
