using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Runs a window's operation as a user would: the window is shown, the operation runs on its
/// message loop, and a timer answers the dialogs the operation opens. A message box is read and
/// answered Yes or OK; any other dialog goes to the test's own answer.
/// </summary>
public static class Okna
{
    public static List<string> Wykonaj(Form okno, Action operacja, Action<Form> odpowiedz = null)
    {
        var komunikaty = new List<string>();
        var zegar = new Timer { Interval = 200 };
        zegar.Tick += (s, e) =>
        {
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f != okno && f.Visible).ToArray())
            {
                // Mono's message box draws its text itself and keeps it in msgbox_text.
                var tekst = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (tekst != null)
                {
                    komunikaty.Add((string)tekst.GetValue(dialog));
                    var przycisk = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "OK");
                    if (przycisk != null) przycisk.PerformClick(); else dialog.Close();
                }
                else if (odpowiedz != null)
                {
                    odpowiedz(dialog);
                }
            }
        };
        okno.Shown += (s, e) =>
        {
            zegar.Start();
            try
            {
                operacja();
            }
            finally
            {
                zegar.Stop();
                okno.Close();
            }
        };
        Application.Run(okno);
        return komunikaty;
    }

    public static T Pole<T>(object obiekt, string nazwa)
    {
        return (T)obiekt.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(obiekt);
    }

    public static void Kliknij(object obiekt, string nazwaPrzycisku)
    {
        Pole<Button>(obiekt, nazwaPrzycisku).PerformClick();
    }
}
