namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Odwiedzający specyfikacje pozycji zamówienia; każda specyfikacja w Accept wywołuje swoje Visit.
    /// </summary>
    public interface ISpecyfikacjaPozycjiZamowieniaVisitor
    {
        void Visit(SpecyfikacjaPozycjiZamowienia specyfikacja);
        void Visit(SpecyfikacjaDoplat specyfikacja);
        void Visit(SpecyfikacjaMaterialow specyfikacja);
        void Visit(SpecyfikacjaUslug specyfikacja);
    }
}
