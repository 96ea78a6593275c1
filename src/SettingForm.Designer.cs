namespace PC_Link
{
    partial class SettingForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ComPortLabel = new System.Windows.Forms.Label();
            this.ComPortEdit = new System.Windows.Forms.NumericUpDown();
            this.BaudRateLabel = new System.Windows.Forms.Label();
            this.BaudRateCombo = new System.Windows.Forms.ComboBox();
            this.DuplexLabel = new System.Windows.Forms.Label();
            this.DuplexCombo = new System.Windows.Forms.ComboBox();
            this.TerminalNoLabel = new System.Windows.Forms.Label();
            this.TerminalNoEdit = new System.Windows.Forms.NumericUpDown();
            this.DataFolderLabel = new System.Windows.Forms.Label();
            this.DataFolderEdit = new System.Windows.Forms.TextBox();
            this.DataFolderBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ComPortEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalNoEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // ComPortLabel
            // 
            this.ComPortLabel.AutoSize = true;
            this.ComPortLabel.Location = new System.Drawing.Point(12, 17);
            this.ComPortLabel.Name = "ComPortLabel";
            this.ComPortLabel.TabIndex = 0;
            this.ComPortLabel.Text = "COM port:";
            // 
            // ComPortEdit
            // 
            this.ComPortEdit.Location = new System.Drawing.Point(120, 14);
            this.ComPortEdit.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.ComPortEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ComPortEdit.Name = "ComPortEdit";
            this.ComPortEdit.Size = new System.Drawing.Size(80, 20);
            this.ComPortEdit.TabIndex = 1;
            this.ComPortEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // BaudRateLabel
            // 
            this.BaudRateLabel.AutoSize = true;
            this.BaudRateLabel.Location = new System.Drawing.Point(12, 47);
            this.BaudRateLabel.Name = "BaudRateLabel";
            this.BaudRateLabel.TabIndex = 2;
            this.BaudRateLabel.Text = "Baud rate:";
            // 
            // BaudRateCombo
            // 
            this.BaudRateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BaudRateCombo.Location = new System.Drawing.Point(120, 44);
            this.BaudRateCombo.Name = "BaudRateCombo";
            this.BaudRateCombo.Size = new System.Drawing.Size(80, 21);
            this.BaudRateCombo.TabIndex = 3;
            // 
            // DuplexLabel
            // 
            this.DuplexLabel.AutoSize = true;
            this.DuplexLabel.Location = new System.Drawing.Point(12, 77);
            this.DuplexLabel.Name = "DuplexLabel";
            this.DuplexLabel.TabIndex = 4;
            this.DuplexLabel.Text = "Duplex:";
            // 
            // DuplexCombo
            // 
            this.DuplexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DuplexCombo.Location = new System.Drawing.Point(120, 74);
            this.DuplexCombo.Name = "DuplexCombo";
            this.DuplexCombo.Size = new System.Drawing.Size(80, 21);
            this.DuplexCombo.TabIndex = 5;
            // 
            // TerminalNoLabel
            // 
            this.TerminalNoLabel.AutoSize = true;
            this.TerminalNoLabel.Location = new System.Drawing.Point(12, 107);
            this.TerminalNoLabel.Name = "TerminalNoLabel";
            this.TerminalNoLabel.TabIndex = 6;
            this.TerminalNoLabel.Text = "Terminal no.:";
            // 
            // TerminalNoEdit
            // 
            this.TerminalNoEdit.Location = new System.Drawing.Point(120, 104);
            this.TerminalNoEdit.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.TerminalNoEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TerminalNoEdit.Name = "TerminalNoEdit";
            this.TerminalNoEdit.Size = new System.Drawing.Size(80, 20);
            this.TerminalNoEdit.TabIndex = 7;
            this.TerminalNoEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // DataFolderLabel
            // 
            this.DataFolderLabel.AutoSize = true;
            this.DataFolderLabel.Location = new System.Drawing.Point(12, 137);
            this.DataFolderLabel.Name = "DataFolderLabel";
            this.DataFolderLabel.TabIndex = 8;
            this.DataFolderLabel.Text = "Data folder:";
            // 
            // DataFolderEdit
            // 
            this.DataFolderEdit.Location = new System.Drawing.Point(120, 134);
            this.DataFolderEdit.Name = "DataFolderEdit";
            this.DataFolderEdit.Size = new System.Drawing.Size(250, 20);
            this.DataFolderEdit.TabIndex = 9;
            // 
            // DataFolderBtn
            // 
            this.DataFolderBtn.Location = new System.Drawing.Point(376, 132);
            this.DataFolderBtn.Name = "DataFolderBtn";
            this.DataFolderBtn.Size = new System.Drawing.Size(30, 23);
            this.DataFolderBtn.TabIndex = 10;
            this.DataFolderBtn.Text = "...";
            this.DataFolderBtn.UseVisualStyleBackColor = true;
            this.DataFolderBtn.Click += new System.EventHandler(this.DataFolderBtn_Click);
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(220, 172);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(90, 30);
            this.OKBtn.TabIndex = 11;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(316, 172);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(90, 30);
            this.CancelBtn.TabIndex = 12;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // SettingForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(418, 214);
            this.Controls.Add(this.ComPortLabel);
            this.Controls.Add(this.ComPortEdit);
            this.Controls.Add(this.BaudRateLabel);
            this.Controls.Add(this.BaudRateCombo);
            this.Controls.Add(this.DuplexLabel);
            this.Controls.Add(this.DuplexCombo);
            this.Controls.Add(this.TerminalNoLabel);
            this.Controls.Add(this.TerminalNoEdit);
            this.Controls.Add(this.DataFolderLabel);
            this.Controls.Add(this.DataFolderEdit);
            this.Controls.Add(this.DataFolderBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.ComPortEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalNoEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ComPortLabel;
        private System.Windows.Forms.NumericUpDown ComPortEdit;
        private System.Windows.Forms.Label BaudRateLabel;
        private System.Windows.Forms.ComboBox BaudRateCombo;
        private System.Windows.Forms.Label DuplexLabel;
        private System.Windows.Forms.ComboBox DuplexCombo;
        private System.Windows.Forms.Label TerminalNoLabel;
        private System.Windows.Forms.NumericUpDown TerminalNoEdit;
        private System.Windows.Forms.Label DataFolderLabel;
        private System.Windows.Forms.TextBox DataFolderEdit;
        private System.Windows.Forms.Button DataFolderBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
