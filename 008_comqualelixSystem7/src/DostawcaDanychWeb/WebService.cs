// Klient usługi WebService.asmx serwera CR, w postaci pośrednika generowanego przez "Add Web
// Reference" (SoapHttpClientProtocol, SOAP document/literal); po jednej metodzie na każde
// wywołanie w kodzie. Adres domyślny z ustawień, zwykle nadpisywany przez Url.
using System;
using System.ComponentModel;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace com.qualelix.System7.DostawcaDanychWeb
{
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "WebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class WebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Reads the service address from the application settings at construction, so setting Url
        /// afterwards redirects every later call made through this instance.
        /// </summary>
        public WebService()
        {
            this.Url = global::com.qualelix.System7.DostawcaDanychWeb.Properties.Settings.Default.com_qualelix_System7_DostawcaDanychWeb_softwareQualelix_WebService;
        }

        /// <summary>
        /// The first attribute argument is the SOAPAction header; Wrapped style puts the parameters
        /// inside one request element named after the method, in the tempuri.org namespace, as
        /// literal XML.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DajNumerWersjiKUpdate2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DajNumerWersjiKUpdate2()
        {
            // Invoke serializes the arguments, sends the request and returns the response parts in
            // order; with no parameters the array holds only the return value at index 0.
            object[] results = this.Invoke("DajNumerWersjiKUpdate2", new object[0]);
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/DajIdentyfikatorBazy", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool DajIdentyfikatorBazy(string login, DateTime znacznikCzasu, string hasloJednorazowe, ref string kod, ref string kodBledu, ref string wiadomoscDluga, out long identyfikatorBazy)
        {
            // Only the inputs and the ref parameters are sent, in declaration order; the out
            // parameter identyfikatorBazy has no request slot and is filled only from the
            // response.
            object[] results = this.Invoke("DajIdentyfikatorBazy", new object[] {
                        login,
                        znacznikCzasu,
                        hasloJednorazowe,
                        kod,
                        kodBledu,
                        wiadomoscDluga});
            // Index 0 is the return value, so the ref and out values follow from index 1 in
            // declaration order: kod 1, kodBledu 2, wiadomoscDluga 3, identyfikatorBazy 4.
            kod = ((string)(results[1]));
            kodBledu = ((string)(results[2]));
            wiadomoscDluga = ((string)(results[3]));
            // This is an unboxing cast, so the response value must arrive as a long; a value of
            // another type throws InvalidCastException.
            identyfikatorBazy = ((long)(results[4]));
            // The return value is read only after every out parameter has been assigned, because
            // C# requires each out parameter to be set before the method returns.
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/DajUzytkownikaDlaIdentyfikatoraBazy", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool DajUzytkownikaDlaIdentyfikatoraBazy(string login, DateTime znacznikCzasu, string hasloJednorazowe, long identyfikatorBazy, ref string kod, ref string kodBledu, ref string wiadomoscDluga, out string loginWlascicielaBazy, out string imieWlascicielaBazy, out string nazwaWlascicielaBazy, out string nazwaFirmyWlascicielaBazy)
        {
            // identyfikatorBazy is sent as an input between the credentials and the ref strings;
            // the four owner values are out parameters and are not sent.
            object[] results = this.Invoke("DajUzytkownikaDlaIdentyfikatoraBazy", new object[] {
                        login,
                        znacznikCzasu,
                        hasloJednorazowe,
                        identyfikatorBazy,
                        kod,
                        kodBledu,
                        wiadomoscDluga});
            kod = ((string)(results[1]));
            kodBledu = ((string)(results[2]));
            wiadomoscDluga = ((string)(results[3]));
            // Indexes 4 to 7 fill loginWlascicielaBazy, imieWlascicielaBazy, nazwaWlascicielaBazy
            // and nazwaFirmyWlascicielaBazy, in the order the out parameters are declared.
            loginWlascicielaBazy = ((string)(results[4]));
            imieWlascicielaBazy = ((string)(results[5]));
            nazwaWlascicielaBazy = ((string)(results[6]));
            nazwaFirmyWlascicielaBazy = ((string)(results[7]));
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/PobierzLoginyDlaRodzica", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool PobierzLoginyDlaRodzica(string login, DateTime znacznikCzasu, string hasloJednorazowe, string loginRodzica, ref string kod, ref string kodBledu, ref string wiadomoscDluga, out string[] loginyUzytkownikow)
        {
            // The request uses the same three leading inputs as the other calls, followed by
            // loginRodzica and the three ref strings.
            object[] results = this.Invoke("PobierzLoginyDlaRodzica", new object[] {
                        login,
                        znacznikCzasu,
                        hasloJednorazowe,
                        loginRodzica,
                        kod,
                        kodBledu,
                        wiadomoscDluga});
            kod = ((string)(results[1]));
            kodBledu = ((string)(results[2]));
            wiadomoscDluga = ((string)(results[3]));
            // The logins come back as a single array at index 4, after the three ref strings.
            loginyUzytkownikow = ((string[])(results[4]));
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/DajRoleDlaLoginu", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool DajRoleDlaLoginu(string login, DateTime znacznikCzasu, string hasloJednorazowe, string loginUzytkownika, ref string kod, ref string kodBledu, ref string wiadomoscDluga, out DataSet roleUzytkownika)
        {
            // The request has the same layout as PobierzLoginyDlaRodzica, with loginUzytkownika as
            // the call-specific input.
            object[] results = this.Invoke("DajRoleDlaLoginu", new object[] {
                        login,
                        znacznikCzasu,
                        hasloJednorazowe,
                        loginUzytkownika,
                        kod,
                        kodBledu,
                        wiadomoscDluga});
            kod = ((string)(results[1]));
            kodBledu = ((string)(results[2]));
            wiadomoscDluga = ((string)(results[3]));
            // The roles arrive as a DataSet rebuilt from the response XML, so its tables and
            // columns are those the service sent.
            roleUzytkownika = ((DataSet)(results[4]));
            return ((bool)(results[0]));
        }
    }
}
