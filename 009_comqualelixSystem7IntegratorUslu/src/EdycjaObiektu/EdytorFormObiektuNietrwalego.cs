/*
 * Form that hosts an EdytorObiektuNietrwalego docked to fill its client area, with the window
 * title taken from the constructor argument.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.IntegratorUslug.EdycjaObiektu
{
  public class EdytorFormObiektuNietrwalego : XtraForm
  {
    public EdytorObiektuNietrwalego Edytor;

    private System.ComponentModel.IContainer components;

    public EdytorFormObiektuNietrwalego() {}

    public EdytorFormObiektuNietrwalego(EdytorObiektuNietrwalego _edytor,string   _tytulOkna)
    {
      InitializeComponent();
      Edytor = _edytor;
      // Setting Parent adds the editor to this form's controls; the parameterless constructor
      // skips this and leaves Edytor null.
      Edytor.Parent = this;
      Edytor.Dock = DockStyle.Fill;
      Text = _tytulOkna;      
    }

    private void EdytorForm_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
    
		private void InitializeComponent()
		{
      this.SuspendLayout();
      // 
      // EdytorFormObiektuNietrwalego
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(699, 450);
      this.Name = "EdytorFormObiektuNietrwalego";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "EdytorFormObiektuNietrwalego";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EdytorForm_FormClosing);
      this.ResumeLayout(false);
		}
  }
}
