using System;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

using com.qualelix.tools.MSSqlHelper.Definicje;
using com.qualelix.tools.Komunikaty;

namespace com.qualelix.tools.MSSqlHelper
{
    public static class SerwerHelper
    {
        /// <summary>
        /// Tworzy kontekst serwera, na którym bedzie pracował program
        /// </summary>
        /// <param name="_PP">Parametry połączenia</param>
        /// <param name="_pfKS">zawiera referencje do serwera</param>
        /// <returns>true jesli udało sie utworzyć kontekst serwera, w przeciwnym razie false</returns>
        public static bool UtworzKontekstSerwera(ParametryPolaczenia _PP, out KontekstSerwera _pfKS)
        {
            _pfKS = null;

            try
            {
                if (_PP != null)
                {
                    ServerConnection sc = new ServerConnection();

                    sc.ServerInstance = _PP.Nazwa;
                    // SQL authentication is forced; Windows credentials are never used.
                    sc.LoginSecure = false;
                    sc.Login = _PP.Uzytkownik;
                    sc.Password = _PP.Haslo;
                    // Waits up to 300 seconds to connect and 10800 seconds (3 hours) per
                    // statement, long enough for large backups and restores.
                    sc.ConnectTimeout = 300;

                    sc.StatementTimeout = 10800;

                    _pfKS = new KontekstSerwera(new Server(sc), _PP);

                    return true;
                }
                else
                {
                    DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters", null));
                }
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat(ex.Message, ex));
            }

            return false;
        }

        /// <summary>
        /// Metoda szuka bazy danych na serwerze, o ile istnieje baza zwraca TRUE i referencje do bazy w kontekscie serwera
        /// </summary>
        /// <param name="_SK">Referencja do kontekstu serwera w którym ma byc szukana baza</param>
        /// <param name="_B">nazwa bazy</param>
        /// <param name="_pfKB">referencja do połączenia z baza</param>
        /// <returns>true jesli baza istnieje false - jesli nie istnieje</returns>
        public static bool UtworzKontekstBazy(KontekstSerwera _SK, string _B, out KontekstBazy _pfKB)
        {
            _pfKB = null;
            try
            {
                if (_SK == null || _B == null || _B.Length == 0)
                {
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }
                // A missing database gives null rather than an exception, reported below as
                // "Database not found".
                Database sd = _SK.Serwer.Databases[_B];
                if (sd != null)
                {
                    _pfKB = new KontekstBazy(_SK, sd);
                    return true;
                }
                else
                {
                    DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Database not found", null));
                }
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(ex);
            }
            return false;
        }

        /// <summary>
        /// Usuwa bazę danych o podanej nazwie na podanym serwerze
        /// </summary>
        /// <param name="_KB">kontekst bazy danych, która ma byc usunięta</param>
        /// <returns>true - o ile udało sie usunąć baze, false - o ile nie udało sie usunąc bazy</returns>
        public static bool UsunBaze(KontekstBazy _KB)
        {
            try
            {
                if (_KB == null)
                {
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }
                if (_KB.DB != null)
                {
                    // KillDatabase drops the database and also ends open connections to it, so any
                    // user still attached loses their session.
                    _KB.SK.Serwer.KillDatabase(_KB.DB.Name);
                    return true;
                }
                else
                {
                    DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Database not found", null));
                }
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat(ex.Message, ex));
            }
            return false;
        }

        /// <summary>
        /// Tworzy bazę danych na podanym serwerze
        /// </summary>
        /// <param name="_pfK">Kontekst serwera</param>
        /// <param name="_pfB">Nazwa bazy danych do utworzenia</param>
        /// <returns>true - o ile baza została poprawnie utworzona, false - o ile utworzenie bazy nie powiodło sie</returns>
        public static bool UtworzBaze(KontekstSerwera _pfK, string _pfB)
        {
            try
            {
                if (_pfK == null || _pfB == null || _pfB.Length == 0)
                {
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }
                Database sd = _pfK.Serwer.Databases[_pfB];
                // An existing database is never overwritten; the call reports it and returns
                // false.
                if (sd != null)
                {
                    DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Database exists", null));
                    return false;
                }
                sd = new Database(_pfK.Serwer, _pfB);
                sd.Create();
                return true;
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(ex);
            }
            return false;
        }

        /// <summary>
        /// Zwraca connection string na podstawie przekazanego kontekstu bazy
        /// </summary>
        /// <param name="_K">kontekst bazy</param>
        /// <param name="_pfCS">string </param>
        /// <returns>true o ile udało sie wygenerować string połaczenia, false - o ile tworzenie nie powiodło sie</returns>
        public static bool ZbudujConnectionString(KontekstBazy _K, out string _pfCS)
        {
            _pfCS = null;

            try
            {
                if (_K == null)
                {
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }

                SqlConnectionStringBuilder src = new SqlConnectionStringBuilder();

                // Assumes that the context and its database are set; a null member throws and is
                // reported by the catch below.
                src.UserID = _K.SK.ParametryPolaczenia.Uzytkownik;
                src.Password = _K.SK.ParametryPolaczenia.Haslo;
                src.DataSource = _K.SK.ParametryPolaczenia.Nazwa;
                src.InitialCatalog = _K.DB.Name;
                src.Pooling = true;
                src.ConnectTimeout = 15;
                src.MultipleActiveResultSets = true;
                // The application name carries the login, e.g. user "jan" shows as "S7DBB.jan" in
                // server session lists.
                src.ApplicationName = "S7DBB." + _K.SK.ParametryPolaczenia.Uzytkownik;

                _pfCS = src.ConnectionString;
                return true;
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(ex);
            }
            return false;
        }

        /// <summary>
        /// Sprawdza czy login istnieje na podanym serwerze
        /// </summary>
        /// <param name="_pfSK">kontekst serwera</param>
        /// <param name="_pfL">Login do sprawdzenia</param>
        /// <returns>true o ile login istnieje</returns>
        public static bool CzyIstniejeLogin(KontekstSerwera _pfSK, string _pfL)
        {
            try
            {
                if (_pfSK == null)
                {
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }
                // A null or unknown login name gives false; a false result can therefore mean an
                // error as well as absence.
                if (_pfSK.Serwer.Logins.Contains(_pfL))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(ex);
            }
            return false;
        }


        /// <summary>
        /// Próbuje utworzyc nowy login SQL na serwerze
        /// </summary>
        /// <param name="_pfSK">kontekst serwera</param>
        /// <param name="_pfL">nazwa loginu bez DOMAIN\ na poczatku</param>
        /// <param name="_pfPass">hasło, do bazy danych</param>
        /// <returns>true - jesli udało sie utworzyc nowe konto, false - jesli utworzenie konta sie nie powiodło</returns>
        public static bool UtworzLogin(KontekstSerwera _pfSK, string _pfL, string _pfPass)
        {
            try
            {
                if (_pfSK == null || _pfL == null || _pfL.Length == 0)
                {
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }
                // A failed existence check also gives false here, so creation is still attempted
                // and the server reports any duplicate.
                if (CzyIstniejeLogin(_pfSK, _pfL))
                {
                    DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Login exists", null, Komunikat.enPoziomKomunikatu.NIE_UDALO_SIE));
                    return false;
                }
                Login l = new Login(_pfSK.Serwer, _pfL);
                if (l == null)
                {
                    return false;
                }
                l.LoginType = LoginType.SqlLogin;
                // The server password policy is switched off, so any password, including an empty
                // one, is accepted.
                l.PasswordPolicyEnforced = false;
                l.Create(_pfPass);
                return true;
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(ex);
            }
            return false;
        }

    }
}
