namespace PC_Link
{
    partial class Form_msg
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
            this.MsgLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MsgLabel
            // 
            this.MsgLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MsgLabel.Name = "MsgLabel";
            this.MsgLabel.TabIndex = 0;
            this.MsgLabel.Text = "Posting the sales data to QuickBooks. Please wait...";
            this.MsgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form_msg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.ControlBox = false;
            this.Controls.Add(this.MsgLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form_msg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Sales Data";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label MsgLabel;
    }
}
