using System.Collections.Generic;
using com.qualelix.System7.Interfejsy;
using com.qualelix.System7.LB;

namespace com.qualelix.System7.DAO
{
  /// <summary>
  /// Dostęp do bazy danych Systemu 7; implementację przekazuje ten, kto tworzy IntegratorUslug.
  /// </summary>
  public interface IKontrolerDAO
  {
    void Konfiguruj(string connectionString);

    ISesjaDAO DajSesjeDAO();

    string DajZaszyfrowaneHasloDlaLoginu(ISesjaDAO sesja, string login);

    IUzytkownik ZalogujUzytkownika(ISesjaDAO sesja, string login, string haslo, bool hasloZaszyfrowane);

    List<Jezyk> DajJezyki(ISesjaDAO sesja);

    ParametryBazy DajParametryBazy(ISesjaDAO sesja);

    List<TlumaczenieTekstu> DajTlumaczeniaTekstow(ISesjaDAO sesja, long uidJezyka);

    /// <summary>
    /// Kody tekstów przetłumaczonych na język o podanym Uid, z ich tekstami.
    /// </summary>
    Dictionary<string, string> DajKodyTlumaczen(ISesjaDAO sesja, long uidJezyka);
  }
}
