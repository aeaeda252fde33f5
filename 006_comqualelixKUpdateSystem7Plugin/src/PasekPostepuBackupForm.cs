/*
 * Shows a modal-style progress bar for SQL Server SMO backup and restore operations. It has no
 * close box and is closed only by code. Its public handlers take SMO events, which may arrive on
 * another thread, and pass the UI updates to the form's thread with `Invoke`. An error message
 * with a nonzero class records the first error and closes the form. A completion from a `Backup`
 * or `Restore` sender also closes it, while percent events move the bar. Callers read the three
 * public properties afterwards to learn how the operation ended.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.qualelix.KUpdate.System7Plugin
{
public class PasekPostepuBackupForm : Form
{
private System.ComponentModel.IContainer components;

/// <summary>
/// Once set, it blocks every further progress update, completion close and error capture, so only
/// the first error is kept.
/// </summary>
public Boolean WystapilBlad { get; private set; }

public String KomunikatBledu { get; private set; }

public Boolean WystapilBladBrakMiejscaNaDysku { get; private set; }

public void BackupInfoHandler(object sender, Microsoft.SqlServer.Management.Common.ServerMessageEventArgs args) 
{
// Messages with class 0 are ignored; only a nonzero class counts as an error.
if(args.Error.Class != 0 && !this.WystapilBlad)
    this.ZakonczZBledem(args);        
} 


public void BackupCompleteHandler(object sender, Microsoft.SqlServer.Management.Common.ServerMessageEventArgs args)
{
  MethodInvoker methodInvoker= null;

// After an error the form is already closing, so a late completion event must not close it again.
if(!this.WystapilBlad)
if(sender is Microsoft.SqlServer.Management.Smo.Backup || sender is Microsoft.SqlServer.Management.Smo.Restore)
{
if(methodInvoker == null)
    methodInvoker= delegate()
                       {
                           this.Cursor    = Cursors.Default;
                           this.Close();
                       };

    // `Invoke` blocks the calling thread until the cursor reset and close have run on the form's
    // thread.
    this.Invoke(methodInvoker);
}
}

public void PercentCompleteEventHandler(object sender, Microsoft.SqlServer.Management.Smo.PercentCompleteEventArgs args)
{
MethodInvoker methodInvoker= null;

// The visibility check skips updates that arrive before the form is shown or after it has closed.
if(!this.WystapilBlad)
if(this.Visible)
{
if(methodInvoker == null)
    methodInvoker=
                   delegate()
                   {
                       // `progressBar` keeps the default range of 0 to 100, so `args.Percent` maps
                       // directly to its value.
                       this.progressBar.Value = args.Percent;
                   };

    this.Invoke(methodInvoker);
}
}

public PasekPostepuBackupForm(String tytulOkna)
{
this.InitializeComponent();
this.Text=  tytulOkna;
}

private void PasekPostepuSVNForm_Shown(object sender, EventArgs e)
{
// The wait cursor stays until one of the closing paths resets it to the default.
this.Cursor = Cursors.WaitCursor;
}

private void ZakonczZBledem(Microsoft.SqlServer.Management.Common.ServerMessageEventArgs args)
  {
    MethodInvoker methodInvoker= null;

if(!this.WystapilBlad)
{
  this.WystapilBlad       = true;
  this.KomunikatBledu     = args.Error.Message;

// Error number 3271 is flagged separately so that callers can tell this case apart from other
// failures.
if(args.Error.Number == 3271)
  this.WystapilBladBrakMiejscaNaDysku = true;

if(methodInvoker == null)
    methodInvoker= delegate()
                       {
                           this.Cursor    = Cursors.Default;
                           this.Close();
                       };

    this.Invoke(methodInvoker);
}
}

#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        private void InitializeComponent()
        {
this.panelGlowny= new DevExpress.XtraEditors.PanelControl();
this.progressBar= new System.Windows.Forms.ProgressBar();

((System.ComponentModel.ISupportInitialize)(this.panelGlowny)).BeginInit();
panelGlowny.SuspendLayout();
this.SuspendLayout();

panelGlowny.Controls.Add(progressBar);

panelGlowny.Dock= DockStyle.Fill;
panelGlowny.Location= new System.Drawing.Point(0, 0);
panelGlowny.Name= "panelGlowny";
this.panelGlowny.Size = new System.Drawing.Size(424, 72);

panelGlowny.TabIndex= 3;

this.progressBar.Anchor         = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
this.progressBar.Location       = new System.Drawing.Point(12, 26);
this.progressBar.Name           = "progressBar";
this.progressBar.Size           = new System.Drawing.Size(400, 23);
this.progressBar.Step           = 1;
this.progressBar.Style          = ProgressBarStyle.Continuous;
this.progressBar.TabIndex       = 6;

this.AutoScaleDimensions=  new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode      =  System.Windows.Forms.AutoScaleMode.Font;
this.ClientSize         =  new System.Drawing.Size(424, 72);
this.ControlBox         = false;
this.Controls.Add(panelGlowny);
this.FormBorderStyle    = FormBorderStyle.FixedDialog;

this.Name               = "PasekPostepuBackupForm";
this.ShowIcon           = false;
this.SizeGripStyle      = System.Windows.Forms.SizeGripStyle.Hide;
this.StartPosition      = FormStartPosition.CenterScreen;
this.Text               = "PasekPostepuForm";
this.Shown+=
             new EventHandler(this.PasekPostepuSVNForm_Shown);
((System.ComponentModel.ISupportInitialize)
(this.panelGlowny)).EndInit();
panelGlowny.ResumeLayout(false);
this.ResumeLayout(false);
        }

#endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private DevExpress.XtraEditors.PanelControl panelGlowny;



/////////////////////////////////////////////////////////////////////////



} // End PasekPostepuBackupForm

} // End NS
