namespace fileManager
{
    partial class NowaWersja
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
            this.labelNazwaWersji = new System.Windows.Forms.Label();
            this.textBoxNazwaWersji = new System.Windows.Forms.TextBox();
            this.listBoxWybor = new DevExpress.XtraEditors.ListBoxControl();
            this.labelWyborWersji = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.labelWyborRewizji = new System.Windows.Forms.Label();
            this.listBoxControlRewizje = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxWybor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlRewizje)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNazwaWersji
            // 
            this.labelNazwaWersji.AutoSize = true;
            this.labelNazwaWersji.Location = new System.Drawing.Point(12, 19);
            this.labelNazwaWersji.Name = "labelNazwaWersji";
            this.labelNazwaWersji.Size = new System.Drawing.Size(70, 13);
            this.labelNazwaWersji.TabIndex = 0;
            this.labelNazwaWersji.Text = "Nazwa wersji";
            // 
            // textBoxNazwaWersji
            // 
            this.textBoxNazwaWersji.Location = new System.Drawing.Point(15, 35);
            this.textBoxNazwaWersji.Name = "textBoxNazwaWersji";
            this.textBoxNazwaWersji.Size = new System.Drawing.Size(416, 20);
            this.textBoxNazwaWersji.TabIndex = 1;
            // 
            // listBoxWybor
            // 
            this.listBoxWybor.Location = new System.Drawing.Point(15, 82);
            this.listBoxWybor.Name = "listBoxWybor";
            this.listBoxWybor.Size = new System.Drawing.Size(416, 109);
            this.listBoxWybor.TabIndex = 53;
            this.listBoxWybor.SelectedIndexChanged += new System.EventHandler(this.listBoxWybor_SelectedIndexChanged);
            // 
            // labelWyborWersji
            // 
            this.labelWyborWersji.AutoSize = true;
            this.labelWyborWersji.Location = new System.Drawing.Point(12, 66);
            this.labelWyborWersji.Name = "labelWyborWersji";
            this.labelWyborWersji.Size = new System.Drawing.Size(70, 13);
            this.labelWyborWersji.TabIndex = 54;
            this.labelWyborWersji.Text = "Wybór wersji";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(130, 352);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 22);
            this.buttonOk.TabIndex = 55;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.Location = new System.Drawing.Point(232, 352);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(75, 22);
            this.buttonAnuluj.TabIndex = 56;
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.UseVisualStyleBackColor = true;
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            // 
            // labelWyborRewizji
            // 
            this.labelWyborRewizji.AutoSize = true;
            this.labelWyborRewizji.Location = new System.Drawing.Point(12, 202);
            this.labelWyborRewizji.Name = "labelWyborRewizji";
            this.labelWyborRewizji.Size = new System.Drawing.Size(72, 13);
            this.labelWyborRewizji.TabIndex = 58;
            this.labelWyborRewizji.Text = "Wybór rewizji";
            // 
            // listBoxControlRewizje
            // 
            this.listBoxControlRewizje.Location = new System.Drawing.Point(15, 218);
            this.listBoxControlRewizje.Name = "listBoxControlRewizje";
            this.listBoxControlRewizje.Size = new System.Drawing.Size(416, 109);
            this.listBoxControlRewizje.TabIndex = 57;
            this.listBoxControlRewizje.SelectedIndexChanged += new System.EventHandler(this.listBoxControlRewizje_SelectedIndexChanged);
            // 
            // NowaWersja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 411);
            this.Controls.Add(this.labelWyborRewizji);
            this.Controls.Add(this.listBoxControlRewizje);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelWyborWersji);
            this.Controls.Add(this.listBoxWybor);
            this.Controls.Add(this.textBoxNazwaWersji);
            this.Controls.Add(this.labelNazwaWersji);
            this.Name = "NowaWersja";
            this.Text = "NowaWersja";
            this.Load += new System.EventHandler(this.NowaWersja_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxWybor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlRewizje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
