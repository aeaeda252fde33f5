using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace Instalator
{
    public partial class PasekPostepuForm : Form
    {
        private bool _TworzWatekWTrybieDebug = false;
        private Thread watekFunkcji;
        private Dictionary<string, Object> _SlownikDanych = new Dictionary<string, object>();


        public Dictionary<string, Object> SlownikDanych
        {
            get { return _SlownikDanych; }
            set { _SlownikDanych = value; }
        }
        private Mutex _Mutex = new Mutex();
        private String _TekstPostepu = "Postęp wykonania";

        private MetodaPaskaPostepuTyp _UruchomienieWatku;
        public event MetodaPaskaPostepuTyp OnUruchonienieWatku
        {
            add
            {
                MetodaPaskaPostepuTyp nowaMetoda;
                MetodaPaskaPostepuTyp metodaStary;
                do
                {
                    metodaStary = _UruchomienieWatku;
                    nowaMetoda = (MetodaPaskaPostepuTyp)Delegate.Combine(metodaStary, value);
                } while (!object.ReferenceEquals(System.Threading.Interlocked.CompareExchange<MetodaPaskaPostepuTyp>(ref _UruchomienieWatku, nowaMetoda, metodaStary), metodaStary));
            }
            remove
            {
                MetodaPaskaPostepuTyp nowaMetoda;
                MetodaPaskaPostepuTyp metodaStary;
                do
                {
                    metodaStary = _UruchomienieWatku;
                    nowaMetoda = (MetodaPaskaPostepuTyp)Delegate.Remove(metodaStary, value);
                } while (!object.ReferenceEquals(System.Threading.Interlocked.CompareExchange<MetodaPaskaPostepuTyp>(ref _UruchomienieWatku, nowaMetoda, metodaStary), metodaStary));
            }
        }
        /// <summary>
        /// Metoda uruchamiana w wątku po wyświetleniu okna (to samo co OnUruchonienieWatku).
        /// </summary>
        public MetodaPaskaPostepuTyp MetodaWykonywanaWWatku
        {
            get { return _UruchomienieWatku; }
            set { _UruchomienieWatku = value; }
        }

        /// <summary>
        /// Bieżący krok wykonywanej operacji.
        /// </summary>
        public void WyswietlKomunikat(string komunikat)
        {
            TekstPostepu = komunikat;
        }

        /// <summary>
        /// Oznacza bieżący krok jako wykonany.
        /// </summary>
        public void WyswietlKomunikatWykonano()
        {
            TekstPostepu = TekstPostepu + " - " + Tlumacz.DajTekst(Teksty.Wykonano);
        }

        bool FunkcjaWykonana = false;
        DateTime _Start = new DateTime();

        public PasekPostepuForm(String nazwaOkna)
        {
            InitializeComponent();
            this.Text = nazwaOkna;
            this.btnAnuluj.Text = Tlumacz.DajTekst(Teksty.Anuluj);
        }
        public PasekPostepuForm(String nazwaOkna, bool tworzWatekWTrybieDebug, bool pozwalajAnulowac = false)
            : this(nazwaOkna)
        {
            _TworzWatekWTrybieDebug = tworzWatekWTrybieDebug;
            if (!pozwalajAnulowac)
            {
                this.btnAnuluj.Visible = false;
                this.ClientSize = new Size(this.ClientSize.Width, this.btnAnuluj.Location.Y);
            }
        }
        new public void ShowDialog()
        {
            bool trybDebug = false;
#if (DEBUG)
            trybDebug = true;
#endif
            Cursor.Current = Cursors.WaitCursor;
            if (trybDebug && !_TworzWatekWTrybieDebug)
            {
                if (_UruchomienieWatku != null)
                {
                    _UruchomienieWatku(this);
                    this.Close();
                }
            }
            else
            {
                watekFunkcji = new Thread(PrzetwarzajFunkcjeWOsobnymWatku);
                watekFunkcji.Start();
                _Start = DateTime.Now;
                timer.Enabled = true;
                base.ShowDialog();
            }
        }
        new public void Show()
        {
            bool trybDebug = false;
#if (DEBUG)
            trybDebug = true;
#endif
            Cursor.Current = Cursors.WaitCursor;
            if (trybDebug && !_TworzWatekWTrybieDebug)
            {
                if (_UruchomienieWatku != null)
                {
                    _UruchomienieWatku(this);
                    this.Close();
                }
            }
            else
            {
                watekFunkcji = new Thread(PrzetwarzajFunkcjeWOsobnymWatku);
                watekFunkcji.Start();
                _Start = DateTime.Now;
                timer.Enabled = true;
                base.ShowDialog();
            }
        }

        private void PrzetwarzajFunkcjeWOsobnymWatku()
        {
            MetodaPaskaPostepuTyp evnt = this._UruchomienieWatku;
            if (evnt != null)
            {
                evnt(this);
            }
            FunkcjaWykonana = true;
            while (!this.IsHandleCreated)
            {
                Application.DoEvents();
            }
            this.Invoke(new EventHandler(ZakonczonoWatek));
        }

        private void ZakonczonoWatek(Object s, EventArgs a)
        {
            watekFunkcji = null;
            timer.Enabled = false;
            this.Close();
        }

        public String TekstPostepu
        {
            get
            {
                try
                {
                    _Mutex.WaitOne();
                    return _TekstPostepu;
                }
                finally
                {
                    _Mutex.ReleaseMutex();
                }
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        value = String.Empty;
                    }
                    _Mutex.WaitOne();
                    _TekstPostepu = value;
                }
                finally
                {
                    _Mutex.ReleaseMutex();
                }
                try
                {
                    this.Invoke(new EventHandler(this._UstawTekstPostepu));
                }
                catch (Exception)
                {
                }
            }
        }

        public TimeSpan CzasWykonywania
        {
            get
            {
                try
                {
                    _Mutex.WaitOne();
                    if (watekFunkcji != null)
                    {
                        return DateTime.Now - _Start;
                    }
                    else
                    {
                        return new TimeSpan();
                    }
                }
                finally
                {
                    _Mutex.ReleaseMutex();
                }
            }
        }


        private void _UstawTekstPostepu(Object sender, EventArgs e)
        {
            try
            {
                _Mutex.WaitOne();
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            long ticks = this.CzasWykonywania.Ticks;
            long massTick = (long)10000000;
            System.TimeSpan ts = new System.TimeSpan(ticks / massTick * massTick);
            labelControl1.Text = Tlumacz.DajTekst(Teksty.CzasWykonywania).Replace("{time}", ts.ToString());
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            if (watekFunkcji != null)
            {
                _SlownikDanych["Anuluj"] = true;
                watekFunkcji.Abort();
                watekFunkcji = null;
                timer.Enabled = false;
            }
        }
    }
}
