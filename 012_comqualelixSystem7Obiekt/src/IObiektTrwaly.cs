namespace com.qualelix.System7.Obiekt
{
    /// <summary>
    /// Wspólny typ obiektów trwałych (ObiektTrwalySpecjalizowany, IdentyfikatorObiektu).
    /// </summary>
    public interface IObiektTrwaly
    {
    }
}
