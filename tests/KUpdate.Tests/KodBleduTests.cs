/*
 * Checks the Throw.If helpers, which run a call that reports failure through a ref error code and
 * message and turn a false result, or a null result from a function, into a KodWiadomoscException
 * that carries that code and message. It also checks that exception's constructors and the texts
 * it takes from a bare code. Nieudane and Udane are the failing and the succeeding calls.
 */
using System;
using com.qualelix.krk.Contracts;
using com.qualelix.System7.KodBledu;
using Xunit;

public class KodBleduTests
{
    /// <summary>
    /// Fails by filling both ref outputs and returning false. The short text carries the argument,
    /// so 5 gives "krótka 5" and shows that the argument was passed through.
    /// </summary>
    private static bool Nieudane(int liczba, ref string kod, ref Wiadomosc wiadomosc)
    {
        kod = "BL00000827";
        wiadomosc = new Wiadomosc("krótka " + liczba, "długa");
        return false;
    }

    /// <summary>
    /// Succeeds without touching the code or the message; only its out value should come back from
    /// OutFunctionCallFailed.
    /// </summary>
    private static bool Udane(int liczba, out string wynik, ref string kod, ref Wiadomosc wiadomosc)
    {
        wynik = "wynik " + liczba;
        return true;
    }

    [Fact]
    public void AFailedCallBecomesAnExceptionWithItsCodeAndMessage()
    {
        var wyjatek = Assert.Throws<KodWiadomoscException>(() => Throw.If.ActionCallFailed<int>(Nieudane, 5));

        Assert.Equal("BL00000827", wyjatek.KodBledu);
        Assert.Equal("krótka 5", wyjatek.WiadomoscKrotka);
        // Message joins the short text, the long text and the code, each labelled and ended with
        // Environment.NewLine, so its exact form follows the platform's line ending.
        Assert.Equal("Wiadomość Krótka: krótka 5" + Environment.NewLine + "Wiadomość Długa: długa" + Environment.NewLine
            + "Kod błędu: BL00000827" + Environment.NewLine, wyjatek.Message);
        Assert.Equal("krótka 5", wyjatek.ToWiadomosc().Krotka);
    }

    [Fact]
    public void ASuccessfulCallReturnsItsValue()
    {
        Assert.Equal("wynik 3", Throw.If.OutFunctionCallFailed<int, string>(Udane, 3));
        Assert.Equal("x", Throw.If.FunctionCallFailed(kw => "x"));
        Throw.If.ActionCallFailed(kw => true);
    }

    [Fact]
    public void ANullResultOrAFalseFlagWithNoCodeStillThrows()
    {
        // A null result counts as a failure even though the code was set on kw by the lambda and
        // not through a ref parameter.
        var zNulla = Assert.Throws<KodWiadomoscException>(() => Throw.If.FunctionCallFailed<string>(kw => { kw.Code = "BL00000827"; return null; }));
        Assert.Equal("BL00000827", zNulla.KodBledu);

        // Returning false without setting anything still throws; the code and Message then both
        // come out empty.
        var bezKodu = Assert.Throws<KodWiadomoscException>(() => Throw.If.ActionCallFailed((ref string kod, ref Wiadomosc w) => false));
        Assert.Equal("", bezKodu.KodBledu);
        Assert.Equal("", bezKodu.Message);
    }

    [Fact]
    public void NullArgumentsAreRefused()
    {
        Assert.Equal("kodBledu", Assert.Throws<ArgumentNullException>(() => new KodWiadomoscException(null, new Wiadomosc())).ParamName);
        Assert.Equal("wiadomosc", Assert.Throws<ArgumentNullException>(() => new KodWiadomoscException("BL00000827", null)).ParamName);
    }

    [Fact]
    public void TextsComeFromTheCode()
    {
        var wyjatek = new KodWiadomoscException("BL00000827");
        // Built from a code alone, the short text is that code's Polish description, and the long
        // text prefixes it with the code and a colon.
        Assert.Equal(KodyBledow.PobierzPLOpisKodu("BL00000827"), wyjatek.WiadomoscKrotka);
        Assert.Equal("BL00000827: " + wyjatek.WiadomoscKrotka, wyjatek.WiadomoscDluga);

        var s7 = new WyjatekS7("OK00000000");
        Assert.Equal(KodyBledow.PobierzPLOpisKoduZKodem("OK00000000"), s7.Message);
        Assert.Equal(s7.Message, s7.OpisKoduBledu);
        // Two different codes must give different descriptions, so the lookup depends on the code
        // and does not return one fixed text.
        Assert.NotEqual(KodyBledow.PobierzPLOpisKodu("OK00000000"), KodyBledow.PobierzPLOpisKodu("XX99999999"));
        // This variant reports an empty string for StackTrace, not null.
        Assert.Equal("", new KodWiadomoscExceptionNoStackTrace("tylko tekst").StackTrace);
    }
}
