/*
 * Base user control for editing a plain object. The constructor rejects a null object, and through
 * an overridable type check an unsupported one, then points the validation provider at the
 * object's runtime type. Subclasses redraw in OdswiezCore, reached through the reentrancy-guarded
 * _Odswiez, and raise ZmianaWObiekcie when the object changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;

namespace com.qualelix.System7.IntegratorUslug.EdycjaObiektu
{
  public class EdytorObiektuNietrwalego : XtraUserControl
  {
    #region Właściwości

    protected object    _Obiekt = null;
    public object       Obiekt { get { return _Obiekt; } }

    protected bool      _OdswiezanieMutex = false;
    protected KontekstProcesu _KP;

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
    protected virtual bool CzyObiektWymaganegoTypu(object _Obiekt)
    {
      // The base check accepts nothing, so the public constructor throws unless a subclass
      // overrides this; the override runs before the subclass's own constructor body.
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
        // Handlers receive null event arguments.
        ZmianaWObiekcie(this, null);
      }
    }

    #endregion

    #endregion

    #region Konstruktory

    protected EdytorObiektuNietrwalego()
    {
      InitializeComponent();
    }

    public EdytorObiektuNietrwalego(KontekstProcesu _KP, object _obiekt)
    {
      if (_obiekt == null) throw new Exception("Próba przypisania do edytora obiektu null!");
      if (!CzyObiektWymaganegoTypu(_obiekt)) throw new Exception("Próba przypisania do Edytora obiektu niewłaściwego typu ");

      InitializeComponent();
      this._KP = _KP;
      _Obiekt = _obiekt;

      // Potrzebne do walidacji
      if (_Obiekt != null)
      {
        // A SourceTypeName that is already set is kept; otherwise validation rules come from the
        // object's actual type.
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
    /// Ustawiam pilnowanie mutexa, i dopiero po tym wywołuję faktyczne odświeżanie kontrolki.
    /// </summary>
    public void _Odswiez()
    {
      // A call made while OdswiezCore is running, for example from a change event it triggers,
      // returns at once instead of refreshing again.
      if (_OdswiezanieMutex) return;
      _OdswiezanieMutex = true;
      OdswiezCore();
      _OdswiezanieMutex = false;
    }

    protected virtual void OdswiezCore()
    {}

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
      // EdytorObiektuNietrwalego
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "EdytorObiektuNietrwalego";
      this.Size = new System.Drawing.Size(522, 418);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
    }
  }
 }
