namespace PC_Link
{
    partial class PluCodeInputForm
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
            this.CodeEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.TextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CodeEdit
            // 
            this.CodeEdit.DecimalPlace = 0;
            this.CodeEdit.Location = new System.Drawing.Point(14, 34);
            this.CodeEdit.MaxLength = 5;
            this.CodeEdit.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.CodeEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CodeEdit.Name = "CodeEdit";
            this.CodeEdit.Size = new System.Drawing.Size(218, 19);
            this.CodeEdit.TabIndex = 5;
            this.CodeEdit.Text = "1";
            this.CodeEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CodeEdit.UsedLimit = true;
            this.CodeEdit.TextChanged += new System.EventHandler(this.CodeEdit_TextChanged);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(132, 59);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(100, 40);
            this.CancelBtn.TabIndex = 7;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(12, 59);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(100, 40);
            this.OKBtn.TabIndex = 6;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // TextLabel
            // 
            this.TextLabel.AutoSize = true;
            this.TextLabel.Location = new System.Drawing.Point(12, 19);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(89, 12);
            this.TextLabel.TabIndex = 4;
            this.TextLabel.Text = "PLU Code(&C):";
            // 
            // PluCodeInputForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(242, 106);
            this.Controls.Add(this.CodeEdit);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.TextLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PluCodeInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter PLU code";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CustomControl.Windows.Forms.CustomTextBox CodeEdit;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Label TextLabel;
    }
}
