using System;
using System.Linq;
using com.qualelix.tools.Komunikaty;
using System.Data.SqlClient;
using com.qualelix.tools.MSSqlHelper.Definicje;
using Microsoft.SqlServer.Management.Smo;
using com.qualelix.System7.IntegratorSystemu;

namespace S7DBBHelper
{
    /// <summary>
    /// Parametr, odpowiedzialny za logowanie w systemie. Dostęp do aplikacji 
    /// prezentacyjnej
    /// </summary>
    public class LoginSystem7App : ParametrKonfiguracyjnySerwera
    {
        
        /// <summary>
        /// Nazwa loginu
        /// </summary>
        const string _System7AppLogin = IntegratorSystemu.DB_UserID;
        /// <summary>
        /// Hasło używane do logowania z poziomu System7App
        /// </summary>
        const string _System7AppPassword = IntegratorSystemu.DB_Password;
        /// <summary>
        /// Konstruktor
        /// </summary>
        public LoginSystem7App(KontekstSerwera _pfSK)
            : base(_pfSK)
        {
        }

        /// <summary>
        /// Procedura testujaca obecność loginu w instancji
        /// </summary>
        protected override bool TestujImpl()
        {
            // The lookup is by name only. The login's type and password are not checked.
            if (_KontekstSerwera.Serwer.Logins.Contains(_System7AppLogin))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Procedura dodania loginu do instancji
        /// </summary>
        protected override bool WlaczImpl()
        {
            try
            {
                Microsoft.SqlServer.Management.Smo.Login _NowyLogin = new Microsoft.SqlServer.Management.Smo.Login(_KontekstSerwera.Serwer, _System7AppLogin );
                if (_NowyLogin == null)
                {
                    return false;
                }
                _NowyLogin.LoginType = LoginType.SqlLogin;
                _NowyLogin.PasswordPolicyEnforced = false;
                // Create sends the login to the server with this password. LoginType and
                // PasswordPolicyEnforced must be set before this call to take effect.
                _NowyLogin.Create(_System7AppPassword);
                return true;
            }
            catch (Exception _ExLogowania)
            {
                // Any failure, including a login that already exists, is published and reported as
                // false instead of being thrown.
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(_ExLogowania);
            }
            return false;
        }

        /// <summary>
        /// Procedura do usunięcia loginu z instancji
        /// </summary>
        protected override bool WylaczImpl()
        {
            // An absent login returns false. Unlike WlaczImpl, exceptions from Drop are not caught
            // here.
            if (this._KontekstSerwera.Serwer.Logins.Contains(_System7AppLogin))
            {
                Microsoft.SqlServer.Management.Smo.Login _UserToDrop = _KontekstSerwera.Serwer.Logins[_System7AppLogin];
                _UserToDrop.Drop();
                return true;
            }
            return false;
        }
    }
}
