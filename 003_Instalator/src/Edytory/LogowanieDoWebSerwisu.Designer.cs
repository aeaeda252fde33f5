namespace Instalator.Edytory
{
    partial class LogowanieDoWebSerwisu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelUzytkownik = new System.Windows.Forms.Label();
            this.labelHasloUzytkownika = new System.Windows.Forms.Label();
            this.EditHaslo = new DevExpress.XtraEditors.TextEdit();
            this.EditLogin = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.EditHaslo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditLogin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelUzytkownik
            // 
            this.labelUzytkownik.AutoSize = true;
            this.labelUzytkownik.BackColor = System.Drawing.Color.Transparent;
            this.labelUzytkownik.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelUzytkownik.Location = new System.Drawing.Point(29, 71);
            this.labelUzytkownik.Name = "labelUzytkownik";
            this.labelUzytkownik.Size = new System.Drawing.Size(65, 13);
            this.labelUzytkownik.TabIndex = 33;
            this.labelUzytkownik.Text = "Użytkownik:";
            // 
            // labelHasloUzytkownika
            // 
            this.labelHasloUzytkownika.AutoSize = true;
            this.labelHasloUzytkownika.BackColor = System.Drawing.Color.Transparent;
            this.labelHasloUzytkownika.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelHasloUzytkownika.Location = new System.Drawing.Point(29, 95);
            this.labelHasloUzytkownika.Name = "labelHasloUzytkownika";
            this.labelHasloUzytkownika.Size = new System.Drawing.Size(39, 13);
            this.labelHasloUzytkownika.TabIndex = 34;
            this.labelHasloUzytkownika.Text = "Hasło:";
            // 
            // EditHaslo
            // 
            this.EditHaslo.AllowDrop = true;
            this.EditHaslo.EditValue = "";
            this.EditHaslo.Location = new System.Drawing.Point(108, 92);
            this.EditHaslo.Margin = new System.Windows.Forms.Padding(2);
            this.EditHaslo.Name = "EditHaslo";
            this.EditHaslo.Properties.PasswordChar = '*';
            this.EditHaslo.Size = new System.Drawing.Size(200, 20);
            this.EditHaslo.TabIndex = 32;
            // 
            // EditLogin
            // 
            this.EditLogin.EditValue = "";
            this.EditLogin.Location = new System.Drawing.Point(108, 68);
            this.EditLogin.Margin = new System.Windows.Forms.Padding(2);
            this.EditLogin.Name = "EditLogin";
            this.EditLogin.Size = new System.Drawing.Size(200, 20);
            this.EditLogin.TabIndex = 31;
            // 
            // LogowanieDoWebSerwisu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelUzytkownik);
            this.Controls.Add(this.labelHasloUzytkownika);
            this.Controls.Add(this.EditHaslo);
            this.Controls.Add(this.EditLogin);
            this.Name = "LogowanieDoWebSerwisu";
            this.Size = new System.Drawing.Size(345, 175);
            ((System.ComponentModel.ISupportInitialize)(this.EditHaslo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditLogin.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelUzytkownik;
        private System.Windows.Forms.Label labelHasloUzytkownika;
        private DevExpress.XtraEditors.TextEdit EditHaslo;
        private DevExpress.XtraEditors.TextEdit EditLogin;
    }
}
