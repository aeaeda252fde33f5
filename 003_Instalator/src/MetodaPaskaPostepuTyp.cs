namespace Instalator
{
    /// <summary>
    /// Metoda wykonywana w osobnym wątku okna paska postępu.
    /// </summary>
    public delegate void MetodaPaskaPostepuTyp(PasekPostepuForm pasekPostepu);
}
