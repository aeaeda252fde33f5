using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.System7.IntegratorUslug.Interfejsy
{
    /// <summary>
    /// Kontroler interfejsu użytkownika: tworzy, pokazuje i zwalnia interfejsy funkcji wizualnych.
    /// </summary>
    public interface IKontrolerUI
    {
        void UstawAktywnyInterfejs(IKontekstUI kontekstUI, KontekstProcesu kontekstProcesu);

        IKontekstUI DajAktywnyInterfejs(KontekstProcesu kontekstProcesu);

        IKontekstUI UtworzInterfejs(IFunkcjaWizualna funkcja, KontekstProcesu kontekstProcesu);

        void ZwolnijInterfejs(IKontekstUI kontekstUI);
    }
}
