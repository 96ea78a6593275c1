namespace PC_Link
{
    partial class SendSelectForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SendItemList = new System.Windows.Forms.ListView();
            this.columnHeaderCode = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPrice = new System.Windows.Forms.ColumnHeader();
            this.SendItemAllSelectBtn = new System.Windows.Forms.Button();
            this.SendItemAllClearBtn = new System.Windows.Forms.Button();
            this.SendSelectItemBtn = new System.Windows.Forms.Button();
            this.SendSelectDlgCancelBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SendItemList
            // 
            this.SendItemList.AutoArrange = false;
            this.SendItemList.CheckBoxes = true;
            this.SendItemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCode,
            this.columnHeaderText,
            this.columnHeaderPrice});
            this.SendItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SendItemList.FullRowSelect = true;
            this.SendItemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.SendItemList.HideSelection = false;
            this.SendItemList.LabelWrap = false;
            this.SendItemList.Location = new System.Drawing.Point(0, 0);
            this.SendItemList.Name = "SendItemList";
            this.SendItemList.Size = new System.Drawing.Size(376, 272);
            this.SendItemList.TabIndex = 0;
            this.SendItemList.UseCompatibleStateImageBehavior = false;
            this.SendItemList.View = System.Windows.Forms.View.Details;
            this.SendItemList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.SendItemList_ItemChecked);
            // 
            // columnHeaderCode
            // 
            this.columnHeaderCode.Text = "CODE";
            // 
            // columnHeaderText
            // 
            this.columnHeaderText.Text = "TEXT";
            this.columnHeaderText.Width = 180;
            // 
            // columnHeaderPrice
            // 
            this.columnHeaderPrice.Text = "PRICE";
            this.columnHeaderPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderPrice.Width = 90;
            // 
            // SendItemAllSelectBtn
            // 
            this.SendItemAllSelectBtn.Location = new System.Drawing.Point(12, 18);
            this.SendItemAllSelectBtn.Name = "SendItemAllSelectBtn";
            this.SendItemAllSelectBtn.Size = new System.Drawing.Size(75, 30);
            this.SendItemAllSelectBtn.TabIndex = 0;
            this.SendItemAllSelectBtn.Text = "All Select";
            this.SendItemAllSelectBtn.UseVisualStyleBackColor = true;
            this.SendItemAllSelectBtn.Click += new System.EventHandler(this.SendItemAllSelectBtn_Click);
            // 
            // SendItemAllClearBtn
            // 
            this.SendItemAllClearBtn.Location = new System.Drawing.Point(12, 54);
            this.SendItemAllClearBtn.Name = "SendItemAllClearBtn";
            this.SendItemAllClearBtn.Size = new System.Drawing.Size(75, 30);
            this.SendItemAllClearBtn.TabIndex = 1;
            this.SendItemAllClearBtn.Text = "All Clear";
            this.SendItemAllClearBtn.UseVisualStyleBackColor = true;
            this.SendItemAllClearBtn.Click += new System.EventHandler(this.SendItemAllClearBtn_Click);
            // 
            // SendSelectItemBtn
            // 
            this.SendSelectItemBtn.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SendSelectItemBtn.Location = new System.Drawing.Point(136, 54);
            this.SendSelectItemBtn.Name = "SendSelectItemBtn";
            this.SendSelectItemBtn.Size = new System.Drawing.Size(138, 34);
            this.SendSelectItemBtn.TabIndex = 2;
            this.SendSelectItemBtn.Text = "SEND";
            this.SendSelectItemBtn.UseVisualStyleBackColor = true;
            this.SendSelectItemBtn.Click += new System.EventHandler(this.SendSelectItemBtn_Click);
            // 
            // SendSelectDlgCancelBtn
            // 
            this.SendSelectDlgCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SendSelectDlgCancelBtn.Location = new System.Drawing.Point(280, 54);
            this.SendSelectDlgCancelBtn.Name = "SendSelectDlgCancelBtn";
            this.SendSelectDlgCancelBtn.Size = new System.Drawing.Size(84, 34);
            this.SendSelectDlgCancelBtn.TabIndex = 3;
            this.SendSelectDlgCancelBtn.Text = "Cancel";
            this.SendSelectDlgCancelBtn.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SendSelectDlgCancelBtn);
            this.panel1.Controls.Add(this.SendSelectItemBtn);
            this.panel1.Controls.Add(this.SendItemAllClearBtn);
            this.panel1.Controls.Add(this.SendItemAllSelectBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 272);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(376, 94);
            this.panel1.TabIndex = 1;
            // 
            // SendSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 366);
            this.Controls.Add(this.SendItemList);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select item";
            this.Load += new System.EventHandler(this.SendSelectForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView SendItemList;
        private System.Windows.Forms.ColumnHeader columnHeaderCode;
        private System.Windows.Forms.ColumnHeader columnHeaderText;
        private System.Windows.Forms.ColumnHeader columnHeaderPrice;
        private System.Windows.Forms.Button SendItemAllSelectBtn;
        private System.Windows.Forms.Button SendItemAllClearBtn;
        private System.Windows.Forms.Button SendSelectItemBtn;
        private System.Windows.Forms.Button SendSelectDlgCancelBtn;
        private System.Windows.Forms.Panel panel1;
    }
}
