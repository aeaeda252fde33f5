using System.Reflection;

[assembly: AssemblyTitle("KUpdate")]
// Kontroler.SprawdzCzyJestNowszaWersjaKUpdateNaSerwerze compares the fourth part with the
// version of the installer on the CR server.
[assembly: AssemblyVersion("1.0.0.1")]
