/*
 * Runs a multi-step wizard for installing an S7 database, hosting one step editor at a time inside
 * the form. The constructor builds the `Edytory` set from the given `System7` and shows the
 * installation-type step first. Next asks the current step to validate and then to pick the
 * following step; Back asks it for the previous one. Each switch goes through `UstawEdytor`, which
 * also sets the title, the button states and, on the final step, the dialog result taken from the
 * two error flags.
 */
#region using

using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

using com.qualelix.KUpdate.Plugin;
using com.qualelix.System7.IntegratorUslug.Funkcje;

#endregion

namespace com.qualelix.KUpdate.System7Plugin
{

public class InstalatorBazyDanychS7Form: XtraForm    
{
private System.ComponentModel.IContainer components;

private DevExpress.XtraEditors.XtraUserControl _Edytor;
/// <summary>
/// Holds every step editor; steps compare against its members to decide whether Back is allowed and
/// whether the finish layout applies.
/// </summary>
private Edytory                                _Edytory;

              /// <summary>
              /// Passed to each step's `WykonajDalej` and `WykonajWstecz` together with `_Edytory`.
              /// </summary>
              private System7                                _System7;

private DevExpress.XtraEditors.SimpleButton btnDalej;
private DevExpress.XtraEditors.SimpleButton btnAnuluj;
private DevExpress.XtraEditors.SimpleButton btnWstecz;

/// <summary>
/// Read only when the final step is shown, so they must be set before the step transition that
/// reaches `ZakonczenieInstalacji`.
/// </summary>
public              bool              BladTworzeniaBazy{ get; set; }
public              bool              BladAktualizacjiBazy{ get; set; }
public              string            OpisBledu{ get; set; }


  public InstalatorBazyDanychS7Form(
                                       System7 system7)
  : base()
  {
      InitializeComponent();

                 this._System7             = system7;

      this._Edytory = new Edytory(
                                  system7);
                                 
                          // Starts empty so that `UstawKomunikat` gets a non-null description when
                          // no error was recorded.
                          this.OpisBledu= string.Empty;

                                                                       // Replaces the fixed designer texts with translated
                                                                       // ones.
                                                                       btnAnuluj.Text = Tlumacz.DajTekst(
                                                                                                         Teksty.Anuluj);
                                                                       btnDalej.Text = Tlumacz.DajTekst(
                                                                                                         Teksty.Dalej);
                                                                       btnWstecz.Text = Tlumacz.DajTekst(
                                                                                                         Teksty.Wstecz);



      // This must run after `_Edytory` exists, because `UstawEdytor` compares against its members.
      this.UstawEdytor(this._Edytory.WyborRodzajuInstalacjiBazyDanych);
  }

private void UstawEdytor(DevExpress.XtraEditors.XtraUserControl edytor)
{
    // Clearing the old editor's parent removes it from the form, so only one step is shown at a
    // time.
    if(this._Edytor != null)
        this._Edytor.Parent = null;

    this._Edytor = edytor;

    edytor.Parent = this;     
    // Editors that do not implement `IEdytor` keep the previous window title.
    if(edytor is IEdytor)    
        this.Text = ((IEdytor)edytor).Nazwa();

    // Back is disabled only on the first step.
    this.btnWstecz.Enabled = this._Edytor != this._Edytory.WyborRodzajuInstalacjiBazyDanych;
     
    if(this._Edytor == this._Edytory.ZakonczenieInstalacji)
    {
        // For example, if only the update failed, the flags are false and true, so Next closes the
        // modal form with Cancel; if both are false, it closes with OK.
        this.btnDalej.DialogResult =    (this.BladTworzeniaBazy | this.BladAktualizacjiBazy) 
                                         ? DialogResult.Cancel
                                         : DialogResult.OK;


                                           (this._Edytor as ZakonczenieInstalacji).UstawKomunikat(  
                                                                                                      this.BladTworzeniaBazy,																
                                                                                                      this.BladAktualizacjiBazy, 
                                                                                                      this.OpisBledu);

        // Next moves into Cancel's slot because Cancel and Back are hidden just below, leaving
        // Finish as the only button.
        this.btnDalej.Left  = this.btnAnuluj.Left;
        this.btnDalej.Text  = Tlumacz.DajTekst(Teksty.Zakoncz);


        this.btnAnuluj.Visible =
        this.btnWstecz.Visible = false;
    }
}

////////////////////////////////////////////////////////////////////////////////
    

#region btnDalej_Click

private void btnDalej_Click(object sender, EventArgs ea)
{

                                 try
                                 {            
     // A step that fails validation stays on screen; the step itself decides how to report the
     // problem.
     if(((IEdytor)this._Edytor).Waliduj())
                {
    // The current step decides which editor follows, which keeps the transition logic inside each
    // step rather than in the form.
    XtraUserControl edytor =
                                   ((IStanInstalatoraBazyDanychS7)this._Edytor).WykonajDalej(
                                                                                             this._System7,
                                                                                             this._Edytory);

    this.UstawEdytor(edytor);
                 }




                                 }
                                 catch(Exception e)
                                 {
                                                      // Any failure, including a failed cast of a step to
                                                      // the expected interface, is shown with its full
                                                      // exception text, and the wizard stays on the
                                                      // current step.
                                                      String S7_Error= Tlumacz.DajTekst(Teksty.S7_Blad);

                                                     MessageBox.Show(
                                                                     e.ToString(),
                                                                     S7_Error,
                                                                     MessageBoxButtons.OK, 
                                                                     MessageBoxIcon.Warning);
                                 }
}

#endregion btnDalej_Click

////////////////////////////////////////////////////////////////////////////////

#region btnWstecz_Click

private void btnWstecz_Click(object sender, EventArgs ea)
{

                                 try
                                 {  
    XtraUserControl edytor =
                                   ((IStanInstalatoraBazyDanychS7)this._Edytor).WykonajWstecz(
                                                                                                  this._System7,
                                                                                                  this._Edytory);

                                   // A null result means there is no previous step, so the current
                                   // editor stays.
                                   if(edytor != null)
                                    this.UstawEdytor(edytor);




                               }
                               catch(Exception e)
                               {
                                                     String S7_Error= Tlumacz.DajTekst(Teksty.S7_Blad);


                                                     MessageBox.Show(
                                                                     e.ToString(),
                                                                     S7_Error,
                                                                     MessageBoxButtons.OK, 
                                                                     MessageBoxIcon.Warning);
                               }

}

#endregion btnWstecz_Click

////////////////////////////////////////////////////////////////////////////////
    
////////////////////////////////////////////////////////////////////////////////

#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()] 
        protected override void Dispose(bool disposing)
        {
            // `components` stays null unless the designer adds components that need it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
         System.ComponentModel.ComponentResourceManager resources =
             new System.ComponentModel.ComponentResourceManager(typeof(InstalatorBazyDanychS7Form));
         this.btnDalej = new DevExpress.XtraEditors.SimpleButton();
         this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
         this.btnWstecz = new DevExpress.XtraEditors.SimpleButton();
         this.SuspendLayout();

         this.btnDalej.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom |
                                                                            System.Windows.Forms.AnchorStyles.Right))));
         this.btnDalej.Location = new System.Drawing.Point(427, 387);
         this.btnDalej.Name = "btnDalej";
         this.btnDalej.Size = new System.Drawing.Size(75, 23);
         this.btnDalej.TabIndex = 12;
         this.btnDalej.Text = "Dalej >";
         this.btnDalej.Click += new EventHandler(this.btnDalej_Click);

         this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom |
                                                                            System.Windows.Forms.AnchorStyles.Right))));
         this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnAnuluj.Location = new System.Drawing.Point(508, 387);
         this.btnAnuluj.Name = "btnAnuluj";
         this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
         this.btnAnuluj.TabIndex = 13;
         this.btnAnuluj.Text = "Anuluj";

         this.btnWstecz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom |
                                                                            System.Windows.Forms.AnchorStyles.Right))));
         this.btnWstecz.Location = new System.Drawing.Point(346, 387);
         this.btnWstecz.Name = "btnWstecz";
         this.btnWstecz.Size = new System.Drawing.Size(75, 23);
         this.btnWstecz.TabIndex = 14;
         this.btnWstecz.Text = "< Wstecz";
         this.btnWstecz.Click += new EventHandler(this.btnWstecz_Click);
         
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ClientSize = new System.Drawing.Size(595, 422);
         this.Controls.Add(this.btnWstecz);
         this.Controls.Add(this.btnDalej);
         this.Controls.Add(this.btnAnuluj);
         this.FormBorderStyle = FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.Name = "InstalatorBazyDanychS7Form";
         this.ShowIcon = false;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "InstalacjaSerwersSQLForm";         
         this.ResumeLayout(false);

    }

#endregion

} // End InstalatorBazyDanychS7Form

} // End NS
