namespace com.qualelix.System7.IntegratorUslug.SerializacjaXML
{
    /// <summary>
    /// Kontroler serializacji obiektów do XML, udostępniany przez IntegratorUslug.
    /// </summary>
    public class KontrolerSerializacjiXML
    {
    }
}
