using System;

namespace com.qualelix.System7.DAO
{
  /// <summary>
  /// Sesja warstwy DAO (jedna transakcja bazy danych); zamknięcie przez Dispose.
  /// </summary>
  public interface ISesjaDAO : IDisposable
  {
    void Zachowaj(object obiekt);

    void ZatwierdzTransakcje();
  }
}
