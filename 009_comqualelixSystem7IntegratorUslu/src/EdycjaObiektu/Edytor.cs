using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;

namespace com.qualelix.System7.IntegratorUslug.EdycjaObiektu
{
  /// <summary>
  /// Base control for editing one persistent object. Subclasses override CzyObiektWymaganegoTypu,
  /// OdswiezCore and Zatwierdz.
  /// </summary>
  public class Edytor : XtraUserControl
  {
    #region Właściwości

    protected IObiektTrwaly _Obiekt = null;
    public IObiektTrwaly Obiekt { get { return _Obiekt; } }

    /// <summary>
    /// A plain UI-thread flag, not a lock. A call to _Odswiez made from inside OdswiezCore returns
    /// at once.
    /// </summary>
    protected bool      _OdswiezanieMutex = false;

    protected bool _WlaczonaEdycja;
    protected bool _OgraniczonaEdycja;

    public Control kontrolkaFocusowana;

    private System.ComponentModel.IContainer components;
    protected ErrorProvider errorProvider;
    protected ValidationProvider validationProvider;

    #endregion


    #region Funkcje wirtualne

    /// <summary>
    /// Sprawdza czy obiekt jest odpowiedniego typu.
    /// </summary>
    /// <param name="_Obiekt">Badany obiekt.</param>
    /// <returns>bool</returns>
    protected virtual bool CzyObiektWymaganegoTypu(IObiektTrwaly _Obiekt)
    {
      return false;
    }
    #endregion

    #region Zdarzenia wiązane wewnątrz klasy

    #region ZmianaWObiekcie

    public event EventHandler ZmianaWObiekcie;

    protected void GenerujZdarzenieZmianaWObiekcie()
    {
      if (ZmianaWObiekcie != null)
      {
        // The event is raised with null EventArgs, so handlers must not read e.
        ZmianaWObiekcie(this, null);
      }
    }

    #endregion

    #endregion

    #region Konstruktory

    protected Edytor()
    {
      InitializeComponent();
    }


    protected KontekstProcesu _KP;
    /// <summary>
    /// The type check runs before any derived constructor body, so the override must not rely on
    /// fields set there. The base version always returns false, so a subclass must override it to
    /// use this constructor.
    /// </summary>
    protected Edytor(KontekstProcesu _KP, IObiektTrwaly _obiekt)
    {
      if (_obiekt == null) throw new Exception("Próba przypisania do edytora obiektu null!");
      if (!CzyObiektWymaganegoTypu(_obiekt)) throw new Exception("Próba przypisania do Edytora obiektu niewłaściwego typu ");

      InitializeComponent();

      this._KP = _KP;
      _Obiekt = _obiekt;

      // Potrzebne do walidacji
      if (_Obiekt != null)
      {
        // InitializeComponent sets SourceTypeName to null, so validation rules are taken from the
        // object's runtime type.
        if (validationProvider.SourceTypeName == null ||
            validationProvider.SourceTypeName.Length == 0)
        {
          validationProvider.SourceTypeName = _Obiekt.GetType().AssemblyQualifiedName;
        }
      }
    }
    #endregion

    #region Funkcje

    /// <summary>
    /// Funkcja odświeżająca kontrolkę.
    /// Ustawiam pilnowanie mutexa, i dopiero po tym wywołuję faktyczne odświeżanie kontrolki.
    /// </summary>
    public void _Odswiez()
    {
      if (_OdswiezanieMutex) return;
      _OdswiezanieMutex = true;
      OdswiezCore();
      _OdswiezanieMutex = false;
    }

    protected virtual void OdswiezCore()
    { }

    /// <summary>
    /// Zatwierdzenie wprowadzonych informacji
    /// </summary>
    public virtual void Zatwierdz()
    {}

    /// <summary>
    /// Dodatkowa walidacja
    /// </summary>
    public virtual bool DodatkowaWalidacja(out string info)
    {
      info = string.Empty;
      return true;
    }

    /// <summary>
    /// Funkcja włączająca lub wyłączająca edycję.
    /// </summary>
    /// <param name="wlacz">Wartość bool, true to włącz edycję, false to wyłącz.</param>
    /// <param name="ograniczonaEdycja">Gdy pozwalamy na edycję to ustawiamy ten parametr
    /// zgodnie z zakresem edycji. Jak false to edycja bez ograniczeń, jak true to 
    /// przy zmianach absolutnie unikamy wprowadzania własnych uid-ów lub identyfikatorów 
    /// tekstowych, unikamy zmian w sterujących tabelach. np. Ogranicz edycję jak twórca grupy 
    /// szkoleń walidatora chce coś zmienić w grupie znajdującej się w walidacji.</param>
    public virtual void WlaczEdycje(bool wlacz, bool ograniczonaEdycja)
    {
      // The flags are only stored here. Subclasses read them to decide which fields may change.
      _WlaczonaEdycja = wlacz;
      _OgraniczonaEdycja = ograniczonaEdycja;

      // Disabling the control also disables every child control.
      Enabled = wlacz;
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.validationProvider = new Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms.ValidationProvider();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // validationProvider
      // 
      this.validationProvider.ErrorProvider = this.errorProvider;
      this.validationProvider.RulesetName = "";
      this.validationProvider.SourceTypeName = null;
      // 
      // Edytor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "Edytor";
      this.Size = new System.Drawing.Size(522, 418);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
