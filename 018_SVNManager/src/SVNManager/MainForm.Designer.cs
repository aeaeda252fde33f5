namespace SVNManager
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SVNManager.MainForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.labelAdresSVN = new System.Windows.Forms.Label();
            this.textEditAdresSVN = new DevExpress.XtraEditors.TextEdit();
            this.buttonCheckOut = new System.Windows.Forms.Button();
            this.buttonPobierz = new System.Windows.Forms.Button();
            this.buttonWrzuc = new System.Windows.Forms.Button();
            this.buttonPrzygotujInstalacje = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresSVN.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // labelAdresSVN
            // 
            this.labelAdresSVN.AutoSize = true;
            this.labelAdresSVN.BackColor = System.Drawing.Color.Transparent;
            this.labelAdresSVN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelAdresSVN.Location = new System.Drawing.Point(9, 20);
            this.labelAdresSVN.Name = "labelAdresSVN";
            this.labelAdresSVN.Size = new System.Drawing.Size(62, 13);
            this.labelAdresSVN.TabIndex = 39;
            this.labelAdresSVN.Text = "Adres SVN:";
            // 
            // textEditAdresSVN
            // 
            this.textEditAdresSVN.EditValue = "http://svn.example/APP_UPDATE/Testing/D69";
            this.textEditAdresSVN.Location = new System.Drawing.Point(76, 18);
            this.textEditAdresSVN.Margin = new System.Windows.Forms.Padding(2);
            this.textEditAdresSVN.Name = "textEditAdresSVN";
            this.textEditAdresSVN.Size = new System.Drawing.Size(329, 20);
            this.textEditAdresSVN.TabIndex = 38;
            // 
            // buttonCheckOut
            // 
            this.buttonCheckOut.BackgroundImage = global::SVNManager.Properties.Resources.svncomit;
            this.buttonCheckOut.Location = new System.Drawing.Point(12, 56);
            this.buttonCheckOut.Name = "buttonCheckOut";
            this.buttonCheckOut.Size = new System.Drawing.Size(90, 26);
            this.buttonCheckOut.TabIndex = 2;
            this.buttonCheckOut.UseVisualStyleBackColor = true;
            this.buttonCheckOut.Click += new System.EventHandler(this.buttonCheckOut_Click);
            // 
            // buttonPobierz
            // 
            this.buttonPobierz.BackgroundImage = global::SVNManager.Properties.Resources.svnupdate;
            this.buttonPobierz.Location = new System.Drawing.Point(12, 88);
            this.buttonPobierz.Name = "buttonPobierz";
            this.buttonPobierz.Size = new System.Drawing.Size(90, 24);
            this.buttonPobierz.TabIndex = 1;
            this.buttonPobierz.UseVisualStyleBackColor = true;
            this.buttonPobierz.Click += new System.EventHandler(this.buttonPobierz_Click);
            // 
            // buttonWrzuc
            // 
            this.buttonWrzuc.Image = global::SVNManager.Properties.Resources.scnmerge;
            this.buttonWrzuc.Location = new System.Drawing.Point(419, 15);
            this.buttonWrzuc.Name = "buttonWrzuc";
            this.buttonWrzuc.Size = new System.Drawing.Size(64, 24);
            this.buttonWrzuc.TabIndex = 0;
            this.buttonWrzuc.UseVisualStyleBackColor = true;
            this.buttonWrzuc.Click += new System.EventHandler(this.buttonWrzuc_Click);
            // 
            // buttonPrzygotujInstalacje
            // 
            this.buttonPrzygotujInstalacje.Location = new System.Drawing.Point(108, 56);
            this.buttonPrzygotujInstalacje.Name = "buttonPrzygotujInstalacje";
            this.buttonPrzygotujInstalacje.Size = new System.Drawing.Size(150, 26);
            this.buttonPrzygotujInstalacje.TabIndex = 3;
            this.buttonPrzygotujInstalacje.Text = "Przygotuj instalacje";
            this.buttonPrzygotujInstalacje.UseVisualStyleBackColor = true;
            this.buttonPrzygotujInstalacje.Click += new System.EventHandler(this.buttonPrzygotujInstalacje_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 121);
            this.Controls.Add(this.labelAdresSVN);
            this.Controls.Add(this.textEditAdresSVN);
            this.Controls.Add(this.buttonCheckOut);
            this.Controls.Add(this.buttonPobierz);
            this.Controls.Add(this.buttonWrzuc);
            this.Controls.Add(this.buttonPrzygotujInstalacje);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "Publikuj";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresSVN.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
