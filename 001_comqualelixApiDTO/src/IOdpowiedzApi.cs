namespace com.qualelix.Api.DTO
{
    /// <summary>
    /// An API reply: whether it succeeded and the error text when not.
    /// </summary>
    public interface IOdpowiedzApi
    {
        bool OK { get; set; }
        string Blad { get; set; }
    }

    /// <summary>
    /// Status of the task behind an API reply; Sukces marks it done.
    /// </summary>
    public interface IStatusZadaniaApi
    {
        StatusOperacji StatusOperacji { get; set; }
        void Sukces();
    }
}
