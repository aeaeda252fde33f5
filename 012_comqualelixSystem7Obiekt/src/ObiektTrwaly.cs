using com.qualelix.System7.Obiekt.Statusy;
using System;
using Newtonsoft.Json;

namespace com.qualelix.System7.Obiekt
{
    /// <summary>
    ///     <para>
    ///         
    ///          Klasa bazowa obiektu trwałego, ułatwia ona wywoływanie
    ///          obiektów trwałych jak i manipulację nimi
    ///          
    ///          Typy statusów Edycji - jest nieedytowalny
    ///          
    ///          Lokalizacja, wysłany, odebrany, nowy
    ///          
    ///          synchonizacja -> powiadomić, odebrany, wysłany 
    ///
    ///     </para>
    /// </summary>
    /// <remarks>
    ///     Wszystkie obiekty trwałe dziedziczą wprost po ObiektTrwalym i ObiektTrwalySpecjalizowanym
    /// </remarks>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ObiektTrwaly : ObiektTrwalySpecjalizowany
    {
        public ObiektTrwaly()
        {
        }
    }
}
