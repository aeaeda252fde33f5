/*
 * Starts an external program from a ProcessParameters object and, if asked, blocks until it exits.
 * ProcessParameters has no setters, and it keeps redirect flags only when shell execute is off,
 * because ProcessStartInfo rejects redirection while UseShellExecute is true. WaitForExit has no
 * constructor argument and stays true, so Start always waits.
 */
using System.Diagnostics;

namespace com.qualelix.tools.Procesy
{
    public class ProcessStarter
    {
        public class ProcessParameters
        {
            private bool _RedirectStandardError;
            private bool _RedirectStandardInput;
            private bool _RedirectStandardOutput;
            private bool _UseShellExecute = true;
            private bool _WaitForExit = true;
            private ProcessWindowStyle _WindowStyle;
            private string _Arguments = "";
            protected string _Program = "";

            public string Program
            {
                get { return _Program; }
            }

            public string Arguments
            {
                get { return _Arguments; }
            }

            public bool UseShellExecute
            {
                get { return _UseShellExecute; }
            }

            public bool RedirectStandardInput
            {
                get { return _RedirectStandardInput; }
            }

            public bool RedirectStandardOutput
            {
                get { return _RedirectStandardOutput; }
            }

            public bool RedirectStandardError
            {
                get { return _RedirectStandardError; }
            }

            public bool WaitForExit
            {
                get { return _WaitForExit; }
            }

            public ProcessWindowStyle WindowStyle
            {
                get { return _WindowStyle; }
            }

            public ProcessParameters(string _pfProgram, string _pfArguments, bool _pfUseShell, 
                bool _pfRedirectInput, bool _pfRedirectOutput, bool _pfRedirectError, ProcessWindowStyle _pfWinStyle)
            {
                _Program = _pfProgram;
                _Arguments = _pfArguments;
                _WindowStyle = _pfWinStyle;

                _UseShellExecute = _pfUseShell;
                
                // When shell execute is on, the redirect flags stay false whatever was passed in.
                if (!_UseShellExecute)
                {
                    _RedirectStandardError = _pfRedirectError;
                    _RedirectStandardInput = _pfRedirectInput;
                    _RedirectStandardOutput = _pfRedirectOutput;
                }
            }
        }

        public static Process Start(ProcessParameters _pfparam)
        {
            // Null parameters return null without starting anything.
            if (_pfparam == null) return null;

            var fStarter = new ProcessStartInfo(_pfparam.Program, _pfparam.Arguments);
            fStarter.WindowStyle = _pfparam.WindowStyle;
            fStarter.UseShellExecute = _pfparam.UseShellExecute;
            fStarter.RedirectStandardError = _pfparam.RedirectStandardError;
            fStarter.RedirectStandardInput = _pfparam.RedirectStandardInput;
            fStarter.RedirectStandardOutput = _pfparam.RedirectStandardOutput;

            var fProces = Process.Start(fStarter);

            if (_pfparam.WaitForExit){
                // Polls HasExited in a tight loop with no sleep until the process ends, so the
                // returned Process has already exited and its ExitCode can be read.
                while (!fProces.HasExited){
                    // Czekam na zakończenie procesu ...
                }
            }

            return fProces;
        }
    }
}
