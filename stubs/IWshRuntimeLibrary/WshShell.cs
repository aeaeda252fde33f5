// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary, a COM library of
// Windows): CreateShortcut and Save write the shortcut file as plain "Name=value" lines with the
// target, its arguments and its icon, since Windows' binary .lnk format has no use here.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string sciezka)
        {
            return new WshShortcut(sciezka);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string _Sciezka;

        public WshShortcut(string sciezka)
        {
            _Sciezka = sciezka;
        }

        public string TargetPath { get; set; }
        public string Arguments { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            File.WriteAllLines(_Sciezka, new[] { "TargetPath=" + TargetPath, "Arguments=" + Arguments, "IconLocation=" + IconLocation });
        }
    }
}
