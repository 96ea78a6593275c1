namespace PC_Link
{
    partial class MainForm
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.menuTop_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Import = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ExportImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTop_Exec = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Receive = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_SelectAndSend = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTop_Record = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_NewRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DeleteRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTop_About = new System.Windows.Forms.ToolStripMenuItem();
            this.DeptRecordMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxmenu_DeptNewRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmenu_DeptDeleteRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.PluRecordMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxmenu_PluEanNewResord = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmenu_PluEanDeleteRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmenu_PluEanSend = new System.Windows.Forms.ToolStripMenuItem();
            this.ClerkRecordMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxmenu_ClerkNewRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmenu_ClerkDeleteRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationSelectTabCtrl = new System.Windows.Forms.TabControl();
            this.DeptTab = new System.Windows.Forms.TabPage();
            this.DeptList = new System.Windows.Forms.ListView();
            this.columnHeaderCode = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPrice = new System.Windows.Forms.ColumnHeader();
            this.label10 = new System.Windows.Forms.Label();
            this.DeptCodePrevBtn = new System.Windows.Forms.Button();
            this.DeptCodeSetBtn = new System.Windows.Forms.Button();
            this.DeptCodeNextBtn = new System.Windows.Forms.Button();
            this.DeptTextGBox = new System.Windows.Forms.GroupBox();
            this.DeptTextEdit = new System.Windows.Forms.TextBox();
            this.DeptPriceGBox = new System.Windows.Forms.GroupBox();
            this.DeptPriceEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.DeptSignPresetChkBox = new System.Windows.Forms.CheckBox();
            this.DeptTaxableGBox = new System.Windows.Forms.GroupBox();
            this.DeptTax1ChkBox = new System.Windows.Forms.CheckBox();
            this.DeptTax2ChkBox = new System.Windows.Forms.CheckBox();
            this.DeptTax3ChkBox = new System.Windows.Forms.CheckBox();
            this.DeptTax4ChkBox = new System.Windows.Forms.CheckBox();
            this.DeptProgramGBox = new System.Windows.Forms.GroupBox();
            this.DeptAmountETLabel = new System.Windows.Forms.Label();
            this.DeptAmountETOpenChkBox = new System.Windows.Forms.CheckBox();
            this.DeptAmountETPresetChkBox = new System.Windows.Forms.CheckBox();
            this.DeptSalesTypeLabel = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.DeptSalesTypeNormalBtn = new System.Windows.Forms.RadioButton();
            this.DeptSalesTypeSicsBtn = new System.Windows.Forms.RadioButton();
            this.DeptHaloLabel = new System.Windows.Forms.Label();
            this.DeptHaloColumnEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.DeptProgramGroupGBox = new System.Windows.Forms.Panel();
            this.DeptGroupNoEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.DeptCommissionNoEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.DeptExportBtn = new System.Windows.Forms.Button();
            this.DeptImprotBtn = new System.Windows.Forms.Button();
            this.PluUpcTab = new System.Windows.Forms.TabPage();
            this.PluEanList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.PluEanCodeSetLabel = new System.Windows.Forms.Label();
            this.PluEanCodePrevBtn = new System.Windows.Forms.Button();
            this.PluEanCodeSetBtn = new System.Windows.Forms.Button();
            this.PluEanCodeNextBtn = new System.Windows.Forms.Button();
            this.PluEanTextGBox = new System.Windows.Forms.GroupBox();
            this.PluEanTextEdit = new System.Windows.Forms.TextBox();
            this.PluEanPrice1GBox = new System.Windows.Forms.GroupBox();
            this.PluEanPrice1Edit = new CustomControl.Windows.Forms.CustomTextBox();
            this.PluEanProgramGBox = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.PluEanDeptNoEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.PluEanAmountETOpenChkBox = new System.Windows.Forms.CheckBox();
            this.PluEanAmountETPresetChkBox = new System.Windows.Forms.CheckBox();
            this.PluEanProgramGBox2 = new System.Windows.Forms.Panel();
            this.PluCommissionNoLabel = new System.Windows.Forms.Label();
            this.PluEanCommissionNoEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.PluEanSendBtn = new System.Windows.Forms.Button();
            this.PluEanReceiveBtn = new System.Windows.Forms.Button();
            this.ClerkTab = new System.Windows.Forms.TabPage();
            this.ClerkList = new System.Windows.Forms.ListView();
            this.columnClerkCode = new System.Windows.Forms.ColumnHeader();
            this.columnClerkText = new System.Windows.Forms.ColumnHeader();
            this.label9 = new System.Windows.Forms.Label();
            this.ClerkCodePrevBtn = new System.Windows.Forms.Button();
            this.ClerkCodeSetBtn = new System.Windows.Forms.Button();
            this.ClerkCodeNextBtn = new System.Windows.Forms.Button();
            this.ClerkTextGBox = new System.Windows.Forms.GroupBox();
            this.ClerkTextEdit = new System.Windows.Forms.TextBox();
            this.ClerkProgramGBox = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ClerkPassCodeEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.ClerkAutoKeyEnableChkBox = new System.Windows.Forms.CheckBox();
            this.ClerkSendBtn = new System.Windows.Forms.Button();
            this.ClerkReceiveBtn = new System.Windows.Forms.Button();
            this.LogoTextTab = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.LogoTextBox = new CustomControl.Windows.Forms.CustomMultiTextBox();
            this.LogoTextSendBtn = new System.Windows.Forms.Button();
            this.LogoTextReceiveBtn = new System.Windows.Forms.Button();
            this.LogoTab = new System.Windows.Forms.TabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.LogoImageFile1Edit = new System.Windows.Forms.TextBox();
            this.LogoImageFile1SelectBtn = new System.Windows.Forms.Button();
            this.LogoImage1ImageBox = new System.Windows.Forms.PictureBox();
            this.LogoInfoBox = new System.Windows.Forms.TextBox();
            this.LogoSendBtn = new System.Windows.Forms.Button();
            this.TaxTab = new System.Windows.Forms.TabPage();
            this.TaxList = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.TaxGrid1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label8 = new System.Windows.Forms.Label();
            this.TaxNoBox = new System.Windows.Forms.Label();
            this.TaxPrevBtn = new System.Windows.Forms.Button();
            this.TaxNextBtn = new System.Windows.Forms.Button();
            this.TaxRateGBox = new System.Windows.Forms.GroupBox();
            this.TaxRateEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.TaxLowerLimitGBox = new System.Windows.Forms.GroupBox();
            this.TaxCycleEdit = new CustomControl.Windows.Forms.CustomTextBox();
            this.TypeBox1 = new System.Windows.Forms.GroupBox();
            this.TaxTableBtn = new System.Windows.Forms.RadioButton();
            this.TaxTaxPerBtn = new System.Windows.Forms.RadioButton();
            this.TaxDeleteBtn = new System.Windows.Forms.RadioButton();
            this.TaxAdjustBtn = new System.Windows.Forms.Button();
            this.TaxSendBtn = new System.Windows.Forms.Button();
            this.TaxReceiveBtn = new System.Windows.Forms.Button();
            this.SalesTab = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.QuickBooksBtn = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.LogoFileSelectDialog = new System.Windows.Forms.OpenFileDialog();
            this.MainMenu.SuspendLayout();
            this.DeptRecordMenu.SuspendLayout();
            this.PluRecordMenu.SuspendLayout();
            this.ClerkRecordMenu.SuspendLayout();
            this.OperationSelectTabCtrl.SuspendLayout();
            this.DeptTab.SuspendLayout();
            this.PluUpcTab.SuspendLayout();
            this.ClerkTab.SuspendLayout();
            this.LogoTextTab.SuspendLayout();
            this.LogoTab.SuspendLayout();
            this.TaxTab.SuspendLayout();
            this.SalesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoImage1ImageBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TaxGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTop_File,
            this.menuTop_Exec,
            this.menuTop_Record,
            this.menuTop_About});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(800, 24);
            this.MainMenu.TabIndex = 0;
            // 
            // menuTop_File
            // 
            this.menuTop_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Open,
            this.menu_Setting,
            this.toolStripSeparator2,
            this.menu_Import,
            this.menu_Export,
            this.menu_ExportImport,
            this.toolStripSeparator3,
            this.menu_Exit});
            this.menuTop_File.Name = "menuTop_File";
            this.menuTop_File.Text = "&File";
            this.menuTop_File.DropDownOpening += new System.EventHandler(this.menuTop_File_DropDownOpening);
            // 
            // menu_Open
            // 
            this.menu_Open.Name = "menu_Open";
            this.menu_Open.Text = "&Open...";
            this.menu_Open.Click += new System.EventHandler(this.menu_Open_Click);
            // 
            // menu_Setting
            // 
            this.menu_Setting.Name = "menu_Setting";
            this.menu_Setting.Text = "&Settings...";
            this.menu_Setting.Click += new System.EventHandler(this.menu_Setting_Click);
            // 
            // menu_Import
            // 
            this.menu_Import.Name = "menu_Import";
            this.menu_Import.Text = "&Get from SD...";
            this.menu_Import.Click += new System.EventHandler(this.Import_Btn_Click);
            // 
            // menu_Export
            // 
            this.menu_Export.Name = "menu_Export";
            this.menu_Export.Text = "Se&nd to SD...";
            this.menu_Export.Click += new System.EventHandler(this.Export_Btn_Click);
            // 
            // menu_ExportImport
            // 
            this.menu_ExportImport.Name = "menu_ExportImport";
            this.menu_ExportImport.Text = "&All to/from SD...";
            this.menu_ExportImport.Click += new System.EventHandler(this.menu_ExportImport_Click);
            // 
            // menu_Exit
            // 
            this.menu_Exit.Name = "menu_Exit";
            this.menu_Exit.Text = "E&xit";
            this.menu_Exit.Click += new System.EventHandler(this.menu_Exit_Click);
            // 
            // menuTop_Exec
            // 
            this.menuTop_Exec.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Receive,
            this.menu_SelectAndSend});
            this.menuTop_Exec.Name = "menuTop_Exec";
            this.menuTop_Exec.Text = "&Exec";
            this.menuTop_Exec.DropDownOpening += new System.EventHandler(this.menuTop_Exec_DropDownOpening);
            // 
            // menu_Receive
            // 
            this.menu_Receive.Name = "menu_Receive";
            this.menu_Receive.Text = "&Receive";
            this.menu_Receive.Click += new System.EventHandler(this.menu_Receive_Click);
            // 
            // menu_SelectAndSend
            // 
            this.menu_SelectAndSend.Name = "menu_SelectAndSend";
            this.menu_SelectAndSend.Text = "&Select and Send...";
            this.menu_SelectAndSend.Click += new System.EventHandler(this.menu_SelectAndSend_Click);
            // 
            // menuTop_Record
            // 
            this.menuTop_Record.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_NewRecord,
            this.menu_DeleteRecord});
            this.menuTop_Record.Name = "menuTop_Record";
            this.menuTop_Record.Text = "&Record";
            this.menuTop_Record.DropDownOpening += new System.EventHandler(this.menuTop_Record_DropDownOpening);
            // 
            // menu_NewRecord
            // 
            this.menu_NewRecord.Name = "menu_NewRecord";
            this.menu_NewRecord.Text = "&New record...";
            this.menu_NewRecord.Click += new System.EventHandler(this.menu_NewRecord_Click);
            // 
            // menu_DeleteRecord
            // 
            this.menu_DeleteRecord.Name = "menu_DeleteRecord";
            this.menu_DeleteRecord.Text = "&Delete record";
            this.menu_DeleteRecord.Click += new System.EventHandler(this.menu_DeleteRecord_Click);
            // 
            // menuTop_About
            // 
            this.menuTop_About.Name = "menuTop_About";
            this.menuTop_About.Text = "&About";
            this.menuTop_About.Click += new System.EventHandler(this.menuTop_About_Click);
            // 
            // DeptRecordMenu
            // 
            this.DeptRecordMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxmenu_DeptNewRecord,
            this.ctxmenu_DeptDeleteRecord});
            this.DeptRecordMenu.Name = "DeptRecordMenu";
            this.DeptRecordMenu.Opening += new System.ComponentModel.CancelEventHandler(this.DeptRecordMenu_Opening);
            // 
            // ctxmenu_DeptNewRecord
            // 
            this.ctxmenu_DeptNewRecord.Name = "ctxmenu_DeptNewRecord";
            this.ctxmenu_DeptNewRecord.Text = "&New record...";
            this.ctxmenu_DeptNewRecord.Click += new System.EventHandler(this.ctxmenu_DeptNewRecord_Click);
            // 
            // ctxmenu_DeptDeleteRecord
            // 
            this.ctxmenu_DeptDeleteRecord.Name = "ctxmenu_DeptDeleteRecord";
            this.ctxmenu_DeptDeleteRecord.Text = "&Delete record";
            this.ctxmenu_DeptDeleteRecord.Click += new System.EventHandler(this.ctxmenu_DeptDeleteRecord_Click);
            // 
            // PluRecordMenu
            // 
            this.PluRecordMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxmenu_PluEanNewResord,
            this.ctxmenu_PluEanDeleteRecord,
            this.ctxmenu_PluEanSend});
            this.PluRecordMenu.Name = "PluRecordMenu";
            this.PluRecordMenu.Opening += new System.ComponentModel.CancelEventHandler(this.PluRecordMenu_Opening);
            // 
            // ctxmenu_PluEanNewResord
            // 
            this.ctxmenu_PluEanNewResord.Name = "ctxmenu_PluEanNewResord";
            this.ctxmenu_PluEanNewResord.Text = "&New record...";
            this.ctxmenu_PluEanNewResord.Click += new System.EventHandler(this.ctxmenu_PluEanNewRecord_Click);
            // 
            // ctxmenu_PluEanDeleteRecord
            // 
            this.ctxmenu_PluEanDeleteRecord.Name = "ctxmenu_PluEanDeleteRecord";
            this.ctxmenu_PluEanDeleteRecord.Text = "&Delete record";
            this.ctxmenu_PluEanDeleteRecord.Click += new System.EventHandler(this.ctxmenu_PluEanDeleteRecord_Click);
            // 
            // ctxmenu_PluEanSend
            // 
            this.ctxmenu_PluEanSend.Name = "ctxmenu_PluEanSend";
            this.ctxmenu_PluEanSend.Text = "&Send";
            this.ctxmenu_PluEanSend.Click += new System.EventHandler(this.ctxmenu_PluEanSend_Click);
            // 
            // ClerkRecordMenu
            // 
            this.ClerkRecordMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxmenu_ClerkNewRecord,
            this.ctxmenu_ClerkDeleteRecord});
            this.ClerkRecordMenu.Name = "ClerkRecordMenu";
            this.ClerkRecordMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ClerkRecordMenu_Opening);
            // 
            // ctxmenu_ClerkNewRecord
            // 
            this.ctxmenu_ClerkNewRecord.Name = "ctxmenu_ClerkNewRecord";
            this.ctxmenu_ClerkNewRecord.Text = "&New record...";
            this.ctxmenu_ClerkNewRecord.Click += new System.EventHandler(this.ctxmenu_ClerkNewRecord_Click);
            // 
            // ctxmenu_ClerkDeleteRecord
            // 
            this.ctxmenu_ClerkDeleteRecord.Name = "ctxmenu_ClerkDeleteRecord";
            this.ctxmenu_ClerkDeleteRecord.Text = "&Delete record";
            this.ctxmenu_ClerkDeleteRecord.Click += new System.EventHandler(this.ctxmenu_ClerkDeleteRecord_Click);
            // 
            // OperationSelectTabCtrl
            // 
            this.OperationSelectTabCtrl.Controls.Add(this.DeptTab);
            this.OperationSelectTabCtrl.Controls.Add(this.PluUpcTab);
            this.OperationSelectTabCtrl.Controls.Add(this.ClerkTab);
            this.OperationSelectTabCtrl.Controls.Add(this.LogoTextTab);
            this.OperationSelectTabCtrl.Controls.Add(this.LogoTab);
            this.OperationSelectTabCtrl.Controls.Add(this.TaxTab);
            this.OperationSelectTabCtrl.Controls.Add(this.SalesTab);
            this.OperationSelectTabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OperationSelectTabCtrl.Location = new System.Drawing.Point(0, 24);
            this.OperationSelectTabCtrl.Name = "OperationSelectTabCtrl";
            this.OperationSelectTabCtrl.SelectedIndex = 0;
            this.OperationSelectTabCtrl.Size = new System.Drawing.Size(800, 576);
            this.OperationSelectTabCtrl.TabIndex = 1;
            this.OperationSelectTabCtrl.SelectedIndexChanged += new System.EventHandler(this.OperationSelectTabCtrl_SelectedIndexChanged);
            this.OperationSelectTabCtrl.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.OperationSelectTabCtrl_Deselecting);
            // 
            // DeptTab
            // 
            this.DeptTab.Controls.Add(this.DeptList);
            this.DeptTab.Controls.Add(this.label10);
            this.DeptTab.Controls.Add(this.DeptCodePrevBtn);
            this.DeptTab.Controls.Add(this.DeptCodeSetBtn);
            this.DeptTab.Controls.Add(this.DeptCodeNextBtn);
            this.DeptTab.Controls.Add(this.DeptTextGBox);
            this.DeptTab.Controls.Add(this.DeptPriceGBox);
            this.DeptTab.Controls.Add(this.DeptSignPresetChkBox);
            this.DeptTab.Controls.Add(this.DeptTaxableGBox);
            this.DeptTab.Controls.Add(this.DeptProgramGBox);
            this.DeptTab.Controls.Add(this.DeptProgramGroupGBox);
            this.DeptTab.Controls.Add(this.DeptExportBtn);
            this.DeptTab.Controls.Add(this.DeptImprotBtn);
            this.DeptTab.Location = new System.Drawing.Point(4, 22);
            this.DeptTab.Name = "DeptTab";
            this.DeptTab.Padding = new System.Windows.Forms.Padding(3);
            this.DeptTab.Size = new System.Drawing.Size(792, 550);
            this.DeptTab.TabIndex = 0;
            this.DeptTab.Text = "DEPT";
            this.DeptTab.UseVisualStyleBackColor = true;
            // 
            // DeptList
            // 
            this.DeptList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.DeptList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCode,
            this.columnHeaderText,
            this.columnHeaderPrice});
            this.DeptList.ContextMenuStrip = this.DeptRecordMenu;
            this.DeptList.FullRowSelect = true;
            this.DeptList.HideSelection = false;
            this.DeptList.Location = new System.Drawing.Point(8, 8);
            this.DeptList.MultiSelect = false;
            this.DeptList.Name = "DeptList";
            this.DeptList.Size = new System.Drawing.Size(360, 530);
            this.DeptList.TabIndex = 0;
            this.DeptList.UseCompatibleStateImageBehavior = false;
            this.DeptList.View = System.Windows.Forms.View.Details;
            this.DeptList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.DeptList_ItemSelectionChanged);
            this.DeptList.SelectedIndexChanged += new System.EventHandler(this.DeptList_SelectedIndexChanged);
            // 
            // columnHeaderCode
            // 
            this.columnHeaderCode.Text = "Code";
            this.columnHeaderCode.Width = 60;
            // 
            // columnHeaderText
            // 
            this.columnHeaderText.Text = "Text";
            this.columnHeaderText.Width = 170;
            // 
            // columnHeaderPrice
            // 
            this.columnHeaderPrice.Text = "Price";
            this.columnHeaderPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderPrice.Width = 100;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(380, 14);
            this.label10.Name = "label10";
            this.label10.TabIndex = 1;
            this.label10.Text = "DEPT CODE:";
            // 
            // DeptCodePrevBtn
            // 
            this.DeptCodePrevBtn.Location = new System.Drawing.Point(480, 8);
            this.DeptCodePrevBtn.Name = "DeptCodePrevBtn";
            this.DeptCodePrevBtn.Size = new System.Drawing.Size(36, 26);
            this.DeptCodePrevBtn.TabIndex = 2;
            this.DeptCodePrevBtn.Text = "<";
            this.DeptCodePrevBtn.Click += new System.EventHandler(this.DeptCodePrevBtn_Click);
            // 
            // DeptCodeSetBtn
            // 
            this.DeptCodeSetBtn.Location = new System.Drawing.Point(520, 8);
            this.DeptCodeSetBtn.Name = "DeptCodeSetBtn";
            this.DeptCodeSetBtn.Size = new System.Drawing.Size(120, 26);
            this.DeptCodeSetBtn.TabIndex = 3;
            this.DeptCodeSetBtn.Click += new System.EventHandler(this.DeptCodeSetBtn_Click);
            // 
            // DeptCodeNextBtn
            // 
            this.DeptCodeNextBtn.Location = new System.Drawing.Point(644, 8);
            this.DeptCodeNextBtn.Name = "DeptCodeNextBtn";
            this.DeptCodeNextBtn.Size = new System.Drawing.Size(36, 26);
            this.DeptCodeNextBtn.TabIndex = 4;
            this.DeptCodeNextBtn.Text = ">";
            this.DeptCodeNextBtn.Click += new System.EventHandler(this.DeptCodeNextBtn_Click);
            // 
            // DeptTextGBox
            // 
            this.DeptTextGBox.Controls.Add(this.DeptTextEdit);
            this.DeptTextGBox.Location = new System.Drawing.Point(380, 42);
            this.DeptTextGBox.Name = "DeptTextGBox";
            this.DeptTextGBox.Size = new System.Drawing.Size(404, 50);
            this.DeptTextGBox.TabIndex = 5;
            this.DeptTextGBox.TabStop = false;
            this.DeptTextGBox.Text = "Text";
            // 
            // DeptTextEdit
            // 
            this.DeptTextEdit.Location = new System.Drawing.Point(10, 19);
            this.DeptTextEdit.Name = "DeptTextEdit";
            this.DeptTextEdit.Size = new System.Drawing.Size(384, 20);
            this.DeptTextEdit.TabIndex = 0;
            this.DeptTextEdit.Leave += new System.EventHandler(this.DeptTextEdit_Leave);
            // 
            // DeptPriceGBox
            // 
            this.DeptPriceGBox.Controls.Add(this.DeptPriceEdit);
            this.DeptPriceGBox.Location = new System.Drawing.Point(380, 98);
            this.DeptPriceGBox.Name = "DeptPriceGBox";
            this.DeptPriceGBox.Size = new System.Drawing.Size(280, 50);
            this.DeptPriceGBox.TabIndex = 6;
            this.DeptPriceGBox.TabStop = false;
            this.DeptPriceGBox.Text = "Price";
            // 
            // DeptPriceEdit
            // 
            this.DeptPriceEdit.Location = new System.Drawing.Point(10, 19);
            this.DeptPriceEdit.Name = "DeptPriceEdit";
            this.DeptPriceEdit.Size = new System.Drawing.Size(150, 20);
            this.DeptPriceEdit.TabIndex = 0;
            this.DeptPriceEdit.Text = "0";
            this.DeptPriceEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DeptPriceEdit.UsedLimit = true;
            this.DeptPriceEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DeptPriceEdit_Validating);
            // 
            // DeptSignPresetChkBox
            // 
            this.DeptSignPresetChkBox.AutoSize = true;
            this.DeptSignPresetChkBox.Location = new System.Drawing.Point(672, 118);
            this.DeptSignPresetChkBox.Name = "DeptSignPresetChkBox";
            this.DeptSignPresetChkBox.TabIndex = 7;
            this.DeptSignPresetChkBox.Text = "Minus (-)";
            this.DeptSignPresetChkBox.Click += new System.EventHandler(this.DeptSignPresetChkBox_Click);
            // 
            // DeptTaxableGBox
            // 
            this.DeptTaxableGBox.Controls.Add(this.DeptTax1ChkBox);
            this.DeptTaxableGBox.Controls.Add(this.DeptTax2ChkBox);
            this.DeptTaxableGBox.Controls.Add(this.DeptTax3ChkBox);
            this.DeptTaxableGBox.Controls.Add(this.DeptTax4ChkBox);
            this.DeptTaxableGBox.Location = new System.Drawing.Point(380, 154);
            this.DeptTaxableGBox.Name = "DeptTaxableGBox";
            this.DeptTaxableGBox.Size = new System.Drawing.Size(404, 50);
            this.DeptTaxableGBox.TabIndex = 8;
            this.DeptTaxableGBox.TabStop = false;
            this.DeptTaxableGBox.Text = "Taxable";
            // 
            // DeptTax1ChkBox
            // 
            this.DeptTax1ChkBox.AutoSize = true;
            this.DeptTax1ChkBox.Location = new System.Drawing.Point(10, 20);
            this.DeptTax1ChkBox.Name = "DeptTax1ChkBox";
            this.DeptTax1ChkBox.TabIndex = 0;
            this.DeptTax1ChkBox.Text = "Tax 1";
            // 
            // DeptTax2ChkBox
            // 
            this.DeptTax2ChkBox.AutoSize = true;
            this.DeptTax2ChkBox.Location = new System.Drawing.Point(100, 20);
            this.DeptTax2ChkBox.Name = "DeptTax2ChkBox";
            this.DeptTax2ChkBox.TabIndex = 1;
            this.DeptTax2ChkBox.Text = "Tax 2";
            // 
            // DeptTax3ChkBox
            // 
            this.DeptTax3ChkBox.AutoSize = true;
            this.DeptTax3ChkBox.Location = new System.Drawing.Point(190, 20);
            this.DeptTax3ChkBox.Name = "DeptTax3ChkBox";
            this.DeptTax3ChkBox.TabIndex = 2;
            this.DeptTax3ChkBox.Text = "Tax 3";
            // 
            // DeptTax4ChkBox
            // 
            this.DeptTax4ChkBox.AutoSize = true;
            this.DeptTax4ChkBox.Location = new System.Drawing.Point(280, 20);
            this.DeptTax4ChkBox.Name = "DeptTax4ChkBox";
            this.DeptTax4ChkBox.TabIndex = 3;
            this.DeptTax4ChkBox.Text = "Tax 4";
            // 
            // DeptProgramGBox
            // 
            this.DeptProgramGBox.Controls.Add(this.DeptAmountETLabel);
            this.DeptProgramGBox.Controls.Add(this.DeptAmountETOpenChkBox);
            this.DeptProgramGBox.Controls.Add(this.DeptAmountETPresetChkBox);
            this.DeptProgramGBox.Controls.Add(this.DeptSalesTypeLabel);
            this.DeptProgramGBox.Controls.Add(this.panel5);
            this.DeptProgramGBox.Controls.Add(this.DeptHaloLabel);
            this.DeptProgramGBox.Controls.Add(this.DeptHaloColumnEdit);
            this.DeptProgramGBox.Location = new System.Drawing.Point(380, 210);
            this.DeptProgramGBox.Name = "DeptProgramGBox";
            this.DeptProgramGBox.Size = new System.Drawing.Size(404, 120);
            this.DeptProgramGBox.TabIndex = 9;
            this.DeptProgramGBox.TabStop = false;
            this.DeptProgramGBox.Text = "Program";
            // 
            // DeptAmountETLabel
            // 
            this.DeptAmountETLabel.AutoSize = true;
            this.DeptAmountETLabel.Location = new System.Drawing.Point(10, 24);
            this.DeptAmountETLabel.Name = "DeptAmountETLabel";
            this.DeptAmountETLabel.TabIndex = 0;
            this.DeptAmountETLabel.Text = "Amount entry:";
            // 
            // DeptAmountETOpenChkBox
            // 
            this.DeptAmountETOpenChkBox.AutoSize = true;
            this.DeptAmountETOpenChkBox.Location = new System.Drawing.Point(130, 22);
            this.DeptAmountETOpenChkBox.Name = "DeptAmountETOpenChkBox";
            this.DeptAmountETOpenChkBox.TabIndex = 1;
            this.DeptAmountETOpenChkBox.Text = "Open";
            // 
            // DeptAmountETPresetChkBox
            // 
            this.DeptAmountETPresetChkBox.AutoSize = true;
            this.DeptAmountETPresetChkBox.Location = new System.Drawing.Point(220, 22);
            this.DeptAmountETPresetChkBox.Name = "DeptAmountETPresetChkBox";
            this.DeptAmountETPresetChkBox.TabIndex = 2;
            this.DeptAmountETPresetChkBox.Text = "Preset";
            // 
            // DeptSalesTypeLabel
            // 
            this.DeptSalesTypeLabel.AutoSize = true;
            this.DeptSalesTypeLabel.Location = new System.Drawing.Point(10, 56);
            this.DeptSalesTypeLabel.Name = "DeptSalesTypeLabel";
            this.DeptSalesTypeLabel.TabIndex = 3;
            this.DeptSalesTypeLabel.Text = "Sales type:";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.DeptSalesTypeNormalBtn);
            this.panel5.Controls.Add(this.DeptSalesTypeSicsBtn);
            this.panel5.Location = new System.Drawing.Point(126, 48);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(260, 28);
            this.panel5.TabIndex = 4;
            // 
            // DeptSalesTypeNormalBtn
            // 
            this.DeptSalesTypeNormalBtn.AutoSize = true;
            this.DeptSalesTypeNormalBtn.Location = new System.Drawing.Point(4, 4);
            this.DeptSalesTypeNormalBtn.Name = "DeptSalesTypeNormalBtn";
            this.DeptSalesTypeNormalBtn.TabIndex = 0;
            this.DeptSalesTypeNormalBtn.TabStop = true;
            this.DeptSalesTypeNormalBtn.Text = "Normal";
            // 
            // DeptSalesTypeSicsBtn
            // 
            this.DeptSalesTypeSicsBtn.AutoSize = true;
            this.DeptSalesTypeSicsBtn.Location = new System.Drawing.Point(120, 4);
            this.DeptSalesTypeSicsBtn.Name = "DeptSalesTypeSicsBtn";
            this.DeptSalesTypeSicsBtn.TabIndex = 1;
            this.DeptSalesTypeSicsBtn.Text = "SICS";
            // 
            // DeptHaloLabel
            // 
            this.DeptHaloLabel.AutoSize = true;
            this.DeptHaloLabel.Location = new System.Drawing.Point(10, 90);
            this.DeptHaloLabel.Name = "DeptHaloLabel";
            this.DeptHaloLabel.TabIndex = 5;
            this.DeptHaloLabel.Text = "HALO:";
            // 
            // DeptHaloColumnEdit
            // 
            this.DeptHaloColumnEdit.Location = new System.Drawing.Point(130, 86);
            this.DeptHaloColumnEdit.Name = "DeptHaloColumnEdit";
            this.DeptHaloColumnEdit.Size = new System.Drawing.Size(150, 20);
            this.DeptHaloColumnEdit.TabIndex = 6;
            this.DeptHaloColumnEdit.Text = "0";
            this.DeptHaloColumnEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DeptHaloColumnEdit.UsedLimit = true;
            this.DeptHaloColumnEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DeptHaloColumnEdit_Validating);
            // 
            // DeptProgramGroupGBox
            // 
            this.DeptProgramGroupGBox.Controls.Add(this.DeptGroupNoEdit);
            this.DeptProgramGroupGBox.Controls.Add(this.DeptCommissionNoEdit);
            this.DeptProgramGroupGBox.Location = new System.Drawing.Point(380, 336);
            this.DeptProgramGroupGBox.Name = "DeptProgramGroupGBox";
            this.DeptProgramGroupGBox.Size = new System.Drawing.Size(404, 30);
            this.DeptProgramGroupGBox.TabIndex = 10;
            // 
            // DeptGroupNoEdit
            // 
            this.DeptGroupNoEdit.DecimalPlace = 0;
            this.DeptGroupNoEdit.Location = new System.Drawing.Point(10, 4);
            this.DeptGroupNoEdit.MaxLength = 2;
            this.DeptGroupNoEdit.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.DeptGroupNoEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DeptGroupNoEdit.Name = "DeptGroupNoEdit";
            this.DeptGroupNoEdit.Size = new System.Drawing.Size(60, 20);
            this.DeptGroupNoEdit.TabIndex = 0;
            this.DeptGroupNoEdit.Text = "0";
            this.DeptGroupNoEdit.UsedLimit = true;
            this.DeptGroupNoEdit.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DeptGroupNoEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DeptGroupNoEdit_Validating);
            // 
            // DeptCommissionNoEdit
            // 
            this.DeptCommissionNoEdit.DecimalPlace = 0;
            this.DeptCommissionNoEdit.Location = new System.Drawing.Point(130, 4);
            this.DeptCommissionNoEdit.MaxLength = 2;
            this.DeptCommissionNoEdit.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.DeptCommissionNoEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DeptCommissionNoEdit.Name = "DeptCommissionNoEdit";
            this.DeptCommissionNoEdit.Size = new System.Drawing.Size(60, 20);
            this.DeptCommissionNoEdit.TabIndex = 1;
            this.DeptCommissionNoEdit.Text = "0";
            this.DeptCommissionNoEdit.UsedLimit = true;
            this.DeptCommissionNoEdit.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DeptCommissionNoEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DeptCommissionNoEdit_Validating);
            // 
            // DeptExportBtn
            // 
            this.DeptExportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DeptExportBtn.Location = new System.Drawing.Point(596, 508);
            this.DeptExportBtn.Name = "DeptExportBtn";
            this.DeptExportBtn.Size = new System.Drawing.Size(88, 30);
            this.DeptExportBtn.TabIndex = 11;
            this.DeptExportBtn.Text = "&Send";
            this.DeptExportBtn.Click += new System.EventHandler(this.DeptExportBtn_Click);
            // 
            // DeptImprotBtn
            // 
            this.DeptImprotBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DeptImprotBtn.Location = new System.Drawing.Point(696, 508);
            this.DeptImprotBtn.Name = "DeptImprotBtn";
            this.DeptImprotBtn.Size = new System.Drawing.Size(88, 30);
            this.DeptImprotBtn.TabIndex = 12;
            this.DeptImprotBtn.Text = "&Receive";
            this.DeptImprotBtn.Click += new System.EventHandler(this.DeptImprotBtn_Click);
            // 
            // PluUpcTab
            // 
            this.PluUpcTab.Controls.Add(this.PluEanList);
            this.PluUpcTab.Controls.Add(this.PluEanCodeSetLabel);
            this.PluUpcTab.Controls.Add(this.PluEanCodePrevBtn);
            this.PluUpcTab.Controls.Add(this.PluEanCodeSetBtn);
            this.PluUpcTab.Controls.Add(this.PluEanCodeNextBtn);
            this.PluUpcTab.Controls.Add(this.PluEanTextGBox);
            this.PluUpcTab.Controls.Add(this.PluEanPrice1GBox);
            this.PluUpcTab.Controls.Add(this.PluEanProgramGBox);
            this.PluUpcTab.Controls.Add(this.PluEanSendBtn);
            this.PluUpcTab.Controls.Add(this.PluEanReceiveBtn);
            this.PluUpcTab.Location = new System.Drawing.Point(4, 22);
            this.PluUpcTab.Name = "PluUpcTab";
            this.PluUpcTab.Padding = new System.Windows.Forms.Padding(3);
            this.PluUpcTab.Size = new System.Drawing.Size(792, 550);
            this.PluUpcTab.TabIndex = 1;
            this.PluUpcTab.Text = "PLU";
            this.PluUpcTab.UseVisualStyleBackColor = true;
            // 
            // PluEanList
            // 
            this.PluEanList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.PluEanList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.PluEanList.ContextMenuStrip = this.PluRecordMenu;
            this.PluEanList.FullRowSelect = true;
            this.PluEanList.HideSelection = false;
            this.PluEanList.Location = new System.Drawing.Point(8, 8);
            this.PluEanList.MultiSelect = false;
            this.PluEanList.Name = "PluEanList";
            this.PluEanList.Size = new System.Drawing.Size(360, 530);
            this.PluEanList.TabIndex = 0;
            this.PluEanList.UseCompatibleStateImageBehavior = false;
            this.PluEanList.View = System.Windows.Forms.View.Details;
            this.PluEanList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.PluEanList_ItemSelectionChanged);
            this.PluEanList.SelectedIndexChanged += new System.EventHandler(this.PluEanList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Code";
            this.columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Text";
            this.columnHeader2.Width = 160;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Price";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 100;
            // 
            // PluEanCodeSetLabel
            // 
            this.PluEanCodeSetLabel.AutoSize = true;
            this.PluEanCodeSetLabel.Location = new System.Drawing.Point(380, 14);
            this.PluEanCodeSetLabel.Name = "PluEanCodeSetLabel";
            this.PluEanCodeSetLabel.TabIndex = 1;
            this.PluEanCodeSetLabel.Text = "PLU CODE";
            // 
            // PluEanCodePrevBtn
            // 
            this.PluEanCodePrevBtn.Location = new System.Drawing.Point(480, 8);
            this.PluEanCodePrevBtn.Name = "PluEanCodePrevBtn";
            this.PluEanCodePrevBtn.Size = new System.Drawing.Size(36, 26);
            this.PluEanCodePrevBtn.TabIndex = 2;
            this.PluEanCodePrevBtn.Text = "<";
            this.PluEanCodePrevBtn.Click += new System.EventHandler(this.PluEanCodePrevBtn_Click);
            // 
            // PluEanCodeSetBtn
            // 
            this.PluEanCodeSetBtn.Location = new System.Drawing.Point(520, 8);
            this.PluEanCodeSetBtn.Name = "PluEanCodeSetBtn";
            this.PluEanCodeSetBtn.Size = new System.Drawing.Size(120, 26);
            this.PluEanCodeSetBtn.TabIndex = 3;
            this.PluEanCodeSetBtn.Click += new System.EventHandler(this.PluEanCodeSetBtn_Click);
            // 
            // PluEanCodeNextBtn
            // 
            this.PluEanCodeNextBtn.Location = new System.Drawing.Point(644, 8);
            this.PluEanCodeNextBtn.Name = "PluEanCodeNextBtn";
            this.PluEanCodeNextBtn.Size = new System.Drawing.Size(36, 26);
            this.PluEanCodeNextBtn.TabIndex = 4;
            this.PluEanCodeNextBtn.Text = ">";
            this.PluEanCodeNextBtn.Click += new System.EventHandler(this.PluEanCodeNextBtn_Click);
            // 
            // PluEanTextGBox
            // 
            this.PluEanTextGBox.Controls.Add(this.PluEanTextEdit);
            this.PluEanTextGBox.Location = new System.Drawing.Point(380, 42);
            this.PluEanTextGBox.Name = "PluEanTextGBox";
            this.PluEanTextGBox.Size = new System.Drawing.Size(404, 50);
            this.PluEanTextGBox.TabIndex = 5;
            this.PluEanTextGBox.TabStop = false;
            this.PluEanTextGBox.Text = "Text";
            // 
            // PluEanTextEdit
            // 
            this.PluEanTextEdit.Location = new System.Drawing.Point(10, 19);
            this.PluEanTextEdit.Name = "PluEanTextEdit";
            this.PluEanTextEdit.Size = new System.Drawing.Size(384, 20);
            this.PluEanTextEdit.TabIndex = 0;
            this.PluEanTextEdit.Leave += new System.EventHandler(this.PluEanTextEdit_Leave);
            // 
            // PluEanPrice1GBox
            // 
            this.PluEanPrice1GBox.Controls.Add(this.PluEanPrice1Edit);
            this.PluEanPrice1GBox.Location = new System.Drawing.Point(380, 98);
            this.PluEanPrice1GBox.Name = "PluEanPrice1GBox";
            this.PluEanPrice1GBox.Size = new System.Drawing.Size(404, 50);
            this.PluEanPrice1GBox.TabIndex = 6;
            this.PluEanPrice1GBox.TabStop = false;
            this.PluEanPrice1GBox.Text = "Price";
            // 
            // PluEanPrice1Edit
            // 
            this.PluEanPrice1Edit.Location = new System.Drawing.Point(10, 19);
            this.PluEanPrice1Edit.Name = "PluEanPrice1Edit";
            this.PluEanPrice1Edit.Size = new System.Drawing.Size(150, 20);
            this.PluEanPrice1Edit.TabIndex = 0;
            this.PluEanPrice1Edit.Text = "0";
            this.PluEanPrice1Edit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PluEanPrice1Edit.UsedLimit = true;
            this.PluEanPrice1Edit.Validating += new System.ComponentModel.CancelEventHandler(this.PluEanPrice1Edit_Validating);
            // 
            // PluEanProgramGBox
            // 
            this.PluEanProgramGBox.Controls.Add(this.label15);
            this.PluEanProgramGBox.Controls.Add(this.PluEanDeptNoEdit);
            this.PluEanProgramGBox.Controls.Add(this.label4);
            this.PluEanProgramGBox.Controls.Add(this.PluEanAmountETOpenChkBox);
            this.PluEanProgramGBox.Controls.Add(this.PluEanAmountETPresetChkBox);
            this.PluEanProgramGBox.Controls.Add(this.PluEanProgramGBox2);
            this.PluEanProgramGBox.Location = new System.Drawing.Point(380, 154);
            this.PluEanProgramGBox.Name = "PluEanProgramGBox";
            this.PluEanProgramGBox.Size = new System.Drawing.Size(404, 120);
            this.PluEanProgramGBox.TabIndex = 7;
            this.PluEanProgramGBox.TabStop = false;
            this.PluEanProgramGBox.Text = "Program";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 24);
            this.label15.Name = "label15";
            this.label15.TabIndex = 0;
            this.label15.Text = "Dept no.:";
            // 
            // PluEanDeptNoEdit
            // 
            this.PluEanDeptNoEdit.DecimalPlace = 0;
            this.PluEanDeptNoEdit.Location = new System.Drawing.Point(130, 20);
            this.PluEanDeptNoEdit.MaxLength = 2;
            this.PluEanDeptNoEdit.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.PluEanDeptNoEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PluEanDeptNoEdit.Name = "PluEanDeptNoEdit";
            this.PluEanDeptNoEdit.Size = new System.Drawing.Size(60, 20);
            this.PluEanDeptNoEdit.TabIndex = 1;
            this.PluEanDeptNoEdit.Text = "1";
            this.PluEanDeptNoEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PluEanDeptNoEdit.UsedLimit = true;
            this.PluEanDeptNoEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PluEanDeptNoEdit.Validating += new System.ComponentModel.CancelEventHandler(this.PluEanDeptNoEdit_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 56);
            this.label4.Name = "label4";
            this.label4.TabIndex = 2;
            this.label4.Text = "Amount entry:";
            // 
            // PluEanAmountETOpenChkBox
            // 
            this.PluEanAmountETOpenChkBox.AutoSize = true;
            this.PluEanAmountETOpenChkBox.Location = new System.Drawing.Point(130, 54);
            this.PluEanAmountETOpenChkBox.Name = "PluEanAmountETOpenChkBox";
            this.PluEanAmountETOpenChkBox.TabIndex = 3;
            this.PluEanAmountETOpenChkBox.Text = "Open";
            // 
            // PluEanAmountETPresetChkBox
            // 
            this.PluEanAmountETPresetChkBox.AutoSize = true;
            this.PluEanAmountETPresetChkBox.Location = new System.Drawing.Point(220, 54);
            this.PluEanAmountETPresetChkBox.Name = "PluEanAmountETPresetChkBox";
            this.PluEanAmountETPresetChkBox.TabIndex = 4;
            this.PluEanAmountETPresetChkBox.Text = "Preset";
            // 
            // PluEanProgramGBox2
            // 
            this.PluEanProgramGBox2.Controls.Add(this.PluCommissionNoLabel);
            this.PluEanProgramGBox2.Controls.Add(this.PluEanCommissionNoEdit);
            this.PluEanProgramGBox2.Location = new System.Drawing.Point(6, 80);
            this.PluEanProgramGBox2.Name = "PluEanProgramGBox2";
            this.PluEanProgramGBox2.Size = new System.Drawing.Size(390, 30);
            this.PluEanProgramGBox2.TabIndex = 5;
            // 
            // PluCommissionNoLabel
            // 
            this.PluCommissionNoLabel.AutoSize = true;
            this.PluCommissionNoLabel.Location = new System.Drawing.Point(4, 8);
            this.PluCommissionNoLabel.Name = "PluCommissionNoLabel";
            this.PluCommissionNoLabel.TabIndex = 0;
            this.PluCommissionNoLabel.Text = "Commission no.:";
            // 
            // PluEanCommissionNoEdit
            // 
            this.PluEanCommissionNoEdit.DecimalPlace = 0;
            this.PluEanCommissionNoEdit.Location = new System.Drawing.Point(124, 4);
            this.PluEanCommissionNoEdit.MaxLength = 2;
            this.PluEanCommissionNoEdit.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.PluEanCommissionNoEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.PluEanCommissionNoEdit.Name = "PluEanCommissionNoEdit";
            this.PluEanCommissionNoEdit.Size = new System.Drawing.Size(60, 20);
            this.PluEanCommissionNoEdit.TabIndex = 1;
            this.PluEanCommissionNoEdit.Text = "0";
            this.PluEanCommissionNoEdit.UsedLimit = true;
            this.PluEanCommissionNoEdit.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.PluEanCommissionNoEdit.Validating += new System.ComponentModel.CancelEventHandler(this.PluEanCommissionNoEdit_Validating);
            // 
            // PluEanSendBtn
            // 
            this.PluEanSendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PluEanSendBtn.Location = new System.Drawing.Point(596, 508);
            this.PluEanSendBtn.Name = "PluEanSendBtn";
            this.PluEanSendBtn.Size = new System.Drawing.Size(88, 30);
            this.PluEanSendBtn.TabIndex = 8;
            this.PluEanSendBtn.Text = "&Send";
            this.PluEanSendBtn.Click += new System.EventHandler(this.PluEanSendBtn_Click);
            // 
            // PluEanReceiveBtn
            // 
            this.PluEanReceiveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PluEanReceiveBtn.Location = new System.Drawing.Point(696, 508);
            this.PluEanReceiveBtn.Name = "PluEanReceiveBtn";
            this.PluEanReceiveBtn.Size = new System.Drawing.Size(88, 30);
            this.PluEanReceiveBtn.TabIndex = 9;
            this.PluEanReceiveBtn.Text = "&Receive";
            this.PluEanReceiveBtn.Click += new System.EventHandler(this.PluEanReceiveBtn_Click);
            // 
            // ClerkTab
            // 
            this.ClerkTab.Controls.Add(this.ClerkList);
            this.ClerkTab.Controls.Add(this.label9);
            this.ClerkTab.Controls.Add(this.ClerkCodePrevBtn);
            this.ClerkTab.Controls.Add(this.ClerkCodeSetBtn);
            this.ClerkTab.Controls.Add(this.ClerkCodeNextBtn);
            this.ClerkTab.Controls.Add(this.ClerkTextGBox);
            this.ClerkTab.Controls.Add(this.ClerkProgramGBox);
            this.ClerkTab.Controls.Add(this.ClerkSendBtn);
            this.ClerkTab.Controls.Add(this.ClerkReceiveBtn);
            this.ClerkTab.Location = new System.Drawing.Point(4, 22);
            this.ClerkTab.Name = "ClerkTab";
            this.ClerkTab.Padding = new System.Windows.Forms.Padding(3);
            this.ClerkTab.Size = new System.Drawing.Size(792, 550);
            this.ClerkTab.TabIndex = 2;
            this.ClerkTab.Text = "CLERK";
            this.ClerkTab.UseVisualStyleBackColor = true;
            // 
            // ClerkList
            // 
            this.ClerkList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ClerkList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnClerkCode,
            this.columnClerkText});
            this.ClerkList.ContextMenuStrip = this.ClerkRecordMenu;
            this.ClerkList.FullRowSelect = true;
            this.ClerkList.HideSelection = false;
            this.ClerkList.Location = new System.Drawing.Point(8, 8);
            this.ClerkList.MultiSelect = false;
            this.ClerkList.Name = "ClerkList";
            this.ClerkList.Size = new System.Drawing.Size(360, 530);
            this.ClerkList.TabIndex = 0;
            this.ClerkList.UseCompatibleStateImageBehavior = false;
            this.ClerkList.View = System.Windows.Forms.View.Details;
            this.ClerkList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ClerkList_ItemSelectionChanged);
            this.ClerkList.SelectedIndexChanged += new System.EventHandler(this.ClerkList_SelectedIndexChanged);
            // 
            // columnClerkCode
            // 
            this.columnClerkCode.Text = "Code";
            this.columnClerkCode.Width = 60;
            // 
            // columnClerkText
            // 
            this.columnClerkText.Text = "Text";
            this.columnClerkText.Width = 200;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(380, 14);
            this.label9.Name = "label9";
            this.label9.TabIndex = 1;
            this.label9.Text = "CLERK CODE:";
            // 
            // ClerkCodePrevBtn
            // 
            this.ClerkCodePrevBtn.Location = new System.Drawing.Point(480, 8);
            this.ClerkCodePrevBtn.Name = "ClerkCodePrevBtn";
            this.ClerkCodePrevBtn.Size = new System.Drawing.Size(36, 26);
            this.ClerkCodePrevBtn.TabIndex = 2;
            this.ClerkCodePrevBtn.Text = "<";
            this.ClerkCodePrevBtn.Click += new System.EventHandler(this.ClerkCodePrevBtn_Click);
            // 
            // ClerkCodeSetBtn
            // 
            this.ClerkCodeSetBtn.Location = new System.Drawing.Point(520, 8);
            this.ClerkCodeSetBtn.Name = "ClerkCodeSetBtn";
            this.ClerkCodeSetBtn.Size = new System.Drawing.Size(120, 26);
            this.ClerkCodeSetBtn.TabIndex = 3;
            this.ClerkCodeSetBtn.Click += new System.EventHandler(this.ClerkCodeSetBtn_Click);
            // 
            // ClerkCodeNextBtn
            // 
            this.ClerkCodeNextBtn.Location = new System.Drawing.Point(644, 8);
            this.ClerkCodeNextBtn.Name = "ClerkCodeNextBtn";
            this.ClerkCodeNextBtn.Size = new System.Drawing.Size(36, 26);
            this.ClerkCodeNextBtn.TabIndex = 4;
            this.ClerkCodeNextBtn.Text = ">";
            this.ClerkCodeNextBtn.Click += new System.EventHandler(this.ClerkCodeNextBtn_Click);
            // 
            // ClerkTextGBox
            // 
            this.ClerkTextGBox.Controls.Add(this.ClerkTextEdit);
            this.ClerkTextGBox.Location = new System.Drawing.Point(380, 42);
            this.ClerkTextGBox.Name = "ClerkTextGBox";
            this.ClerkTextGBox.Size = new System.Drawing.Size(404, 50);
            this.ClerkTextGBox.TabIndex = 5;
            this.ClerkTextGBox.TabStop = false;
            this.ClerkTextGBox.Text = "Text";
            // 
            // ClerkTextEdit
            // 
            this.ClerkTextEdit.Location = new System.Drawing.Point(10, 19);
            this.ClerkTextEdit.Name = "ClerkTextEdit";
            this.ClerkTextEdit.Size = new System.Drawing.Size(384, 20);
            this.ClerkTextEdit.TabIndex = 0;
            this.ClerkTextEdit.Leave += new System.EventHandler(this.ClerkTextEdit_Leave);
            // 
            // ClerkProgramGBox
            // 
            this.ClerkProgramGBox.Controls.Add(this.label5);
            this.ClerkProgramGBox.Controls.Add(this.ClerkPassCodeEdit);
            this.ClerkProgramGBox.Controls.Add(this.ClerkAutoKeyEnableChkBox);
            this.ClerkProgramGBox.Location = new System.Drawing.Point(380, 98);
            this.ClerkProgramGBox.Name = "ClerkProgramGBox";
            this.ClerkProgramGBox.Size = new System.Drawing.Size(404, 80);
            this.ClerkProgramGBox.TabIndex = 6;
            this.ClerkProgramGBox.TabStop = false;
            this.ClerkProgramGBox.Text = "Program";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 24);
            this.label5.Name = "label5";
            this.label5.TabIndex = 0;
            this.label5.Text = "Pass code:";
            // 
            // ClerkPassCodeEdit
            // 
            this.ClerkPassCodeEdit.DecimalPlace = 0;
            this.ClerkPassCodeEdit.Location = new System.Drawing.Point(130, 20);
            this.ClerkPassCodeEdit.MaxLength = 4;
            this.ClerkPassCodeEdit.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ClerkPassCodeEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ClerkPassCodeEdit.Name = "ClerkPassCodeEdit";
            this.ClerkPassCodeEdit.Size = new System.Drawing.Size(60, 20);
            this.ClerkPassCodeEdit.TabIndex = 1;
            this.ClerkPassCodeEdit.Text = "0";
            this.ClerkPassCodeEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ClerkPassCodeEdit.UsedLimit = true;
            this.ClerkPassCodeEdit.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ClerkPassCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ClerkPassCodeEdit_Validating);
            // 
            // ClerkAutoKeyEnableChkBox
            // 
            this.ClerkAutoKeyEnableChkBox.AutoSize = true;
            this.ClerkAutoKeyEnableChkBox.Location = new System.Drawing.Point(10, 50);
            this.ClerkAutoKeyEnableChkBox.Name = "ClerkAutoKeyEnableChkBox";
            this.ClerkAutoKeyEnableChkBox.TabIndex = 2;
            this.ClerkAutoKeyEnableChkBox.Text = "Auto key";
            // 
            // ClerkSendBtn
            // 
            this.ClerkSendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClerkSendBtn.Location = new System.Drawing.Point(596, 508);
            this.ClerkSendBtn.Name = "ClerkSendBtn";
            this.ClerkSendBtn.Size = new System.Drawing.Size(88, 30);
            this.ClerkSendBtn.TabIndex = 7;
            this.ClerkSendBtn.Text = "&Send";
            this.ClerkSendBtn.Click += new System.EventHandler(this.ClerkSendBtn_Click);
            // 
            // ClerkReceiveBtn
            // 
            this.ClerkReceiveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClerkReceiveBtn.Location = new System.Drawing.Point(696, 508);
            this.ClerkReceiveBtn.Name = "ClerkReceiveBtn";
            this.ClerkReceiveBtn.Size = new System.Drawing.Size(88, 30);
            this.ClerkReceiveBtn.TabIndex = 8;
            this.ClerkReceiveBtn.Text = "&Receive";
            this.ClerkReceiveBtn.Click += new System.EventHandler(this.ClerkReceiveBtn_Click);
            // 
            // LogoTextTab
            // 
            this.LogoTextTab.Controls.Add(this.label2);
            this.LogoTextTab.Controls.Add(this.LogoTextBox);
            this.LogoTextTab.Controls.Add(this.LogoTextSendBtn);
            this.LogoTextTab.Controls.Add(this.LogoTextReceiveBtn);
            this.LogoTextTab.Location = new System.Drawing.Point(4, 22);
            this.LogoTextTab.Name = "LogoTextTab";
            this.LogoTextTab.Padding = new System.Windows.Forms.Padding(3);
            this.LogoTextTab.Size = new System.Drawing.Size(792, 550);
            this.LogoTextTab.TabIndex = 3;
            this.LogoTextTab.Text = "LOGO TEXT";
            this.LogoTextTab.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 12);
            this.label2.Name = "label2";
            this.label2.TabIndex = 0;
            this.label2.Text = "Logo text (6 lines of up to 30 characters):";
            // 
            // LogoTextBox
            // 
            this.LogoTextBox.AcceptsReturn = true;
            this.LogoTextBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F);
            this.LogoTextBox.Location = new System.Drawing.Point(8, 32);
            this.LogoTextBox.MaxColumn = 30;
            this.LogoTextBox.MaxLine = 6;
            this.LogoTextBox.Multiline = true;
            this.LogoTextBox.Name = "LogoTextBox";
            this.LogoTextBox.Size = new System.Drawing.Size(320, 120);
            this.LogoTextBox.TabIndex = 1;
            this.LogoTextBox.WordWrap = false;
            this.LogoTextBox.TextChanged += new System.EventHandler(this.LogoTextBox_TextChanged);
            // 
            // LogoTextSendBtn
            // 
            this.LogoTextSendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoTextSendBtn.Location = new System.Drawing.Point(596, 508);
            this.LogoTextSendBtn.Name = "LogoTextSendBtn";
            this.LogoTextSendBtn.Size = new System.Drawing.Size(88, 30);
            this.LogoTextSendBtn.TabIndex = 2;
            this.LogoTextSendBtn.Text = "&Send";
            this.LogoTextSendBtn.Click += new System.EventHandler(this.LogoTextSendBtn_Click);
            // 
            // LogoTextReceiveBtn
            // 
            this.LogoTextReceiveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoTextReceiveBtn.Location = new System.Drawing.Point(696, 508);
            this.LogoTextReceiveBtn.Name = "LogoTextReceiveBtn";
            this.LogoTextReceiveBtn.Size = new System.Drawing.Size(88, 30);
            this.LogoTextReceiveBtn.TabIndex = 3;
            this.LogoTextReceiveBtn.Text = "&Receive";
            this.LogoTextReceiveBtn.Click += new System.EventHandler(this.LogoTextReceiveBtn_Click);
            // 
            // LogoTab
            // 
            this.LogoTab.Controls.Add(this.label19);
            this.LogoTab.Controls.Add(this.LogoImageFile1Edit);
            this.LogoTab.Controls.Add(this.LogoImageFile1SelectBtn);
            this.LogoTab.Controls.Add(this.LogoImage1ImageBox);
            this.LogoTab.Controls.Add(this.LogoInfoBox);
            this.LogoTab.Controls.Add(this.LogoSendBtn);
            this.LogoTab.Location = new System.Drawing.Point(4, 22);
            this.LogoTab.Name = "LogoTab";
            this.LogoTab.Padding = new System.Windows.Forms.Padding(3);
            this.LogoTab.Size = new System.Drawing.Size(792, 550);
            this.LogoTab.TabIndex = 4;
            this.LogoTab.Text = "LOGO";
            this.LogoTab.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 14);
            this.label19.Name = "label19";
            this.label19.TabIndex = 0;
            this.label19.Text = "Image file:";
            // 
            // LogoImageFile1Edit
            // 
            this.LogoImageFile1Edit.AllowDrop = true;
            this.LogoImageFile1Edit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoImageFile1Edit.Location = new System.Drawing.Point(80, 10);
            this.LogoImageFile1Edit.Name = "LogoImageFile1Edit";
            this.LogoImageFile1Edit.Size = new System.Drawing.Size(600, 20);
            this.LogoImageFile1Edit.TabIndex = 1;
            this.LogoImageFile1Edit.TextChanged += new System.EventHandler(this.LogoImageFile1Edit_TextChanged);
            this.LogoImageFile1Edit.DragDrop += new System.Windows.Forms.DragEventHandler(this.LogoImageFile1Edit_DragDrop);
            this.LogoImageFile1Edit.DragEnter += new System.Windows.Forms.DragEventHandler(this.LogoImageFile1Edit_DragEnter);
            // 
            // LogoImageFile1SelectBtn
            // 
            this.LogoImageFile1SelectBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoImageFile1SelectBtn.Location = new System.Drawing.Point(688, 8);
            this.LogoImageFile1SelectBtn.Name = "LogoImageFile1SelectBtn";
            this.LogoImageFile1SelectBtn.Size = new System.Drawing.Size(96, 24);
            this.LogoImageFile1SelectBtn.TabIndex = 2;
            this.LogoImageFile1SelectBtn.Text = "&Browse...";
            this.LogoImageFile1SelectBtn.Click += new System.EventHandler(this.LogoImageFile1SelectBtn_Click);
            // 
            // LogoImage1ImageBox
            // 
            this.LogoImage1ImageBox.AllowDrop = true;
            this.LogoImage1ImageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LogoImage1ImageBox.Location = new System.Drawing.Point(8, 40);
            this.LogoImage1ImageBox.Name = "LogoImage1ImageBox";
            this.LogoImage1ImageBox.Size = new System.Drawing.Size(362, 132);
            this.LogoImage1ImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LogoImage1ImageBox.TabIndex = 3;
            this.LogoImage1ImageBox.TabStop = false;
            this.LogoImage1ImageBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.LogoImageFile1Edit_DragDrop);
            this.LogoImage1ImageBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.LogoImageFile1Edit_DragEnter);
            // 
            // LogoInfoBox
            // 
            this.LogoInfoBox.Location = new System.Drawing.Point(380, 40);
            this.LogoInfoBox.Multiline = true;
            this.LogoInfoBox.Name = "LogoInfoBox";
            this.LogoInfoBox.ReadOnly = true;
            this.LogoInfoBox.Size = new System.Drawing.Size(404, 132);
            this.LogoInfoBox.TabIndex = 4;
            this.LogoInfoBox.TabStop = false;
            this.LogoInfoBox.Text = "Choose an image file or drop one here. It is scaled to 360 x 130 dots and sent in black and white.";
            // 
            // LogoSendBtn
            // 
            this.LogoSendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoSendBtn.Location = new System.Drawing.Point(696, 508);
            this.LogoSendBtn.Name = "LogoSendBtn";
            this.LogoSendBtn.Size = new System.Drawing.Size(88, 30);
            this.LogoSendBtn.TabIndex = 5;
            this.LogoSendBtn.Text = "&Send";
            this.LogoSendBtn.Click += new System.EventHandler(this.LogoSendBtn_Click);
            // 
            // TaxTab
            // 
            this.TaxTab.Controls.Add(this.TaxList);
            this.TaxTab.Controls.Add(this.label3);
            this.TaxTab.Controls.Add(this.TaxGrid1);
            this.TaxTab.Controls.Add(this.label8);
            this.TaxTab.Controls.Add(this.TaxNoBox);
            this.TaxTab.Controls.Add(this.TaxPrevBtn);
            this.TaxTab.Controls.Add(this.TaxNextBtn);
            this.TaxTab.Controls.Add(this.TaxRateGBox);
            this.TaxTab.Controls.Add(this.TaxLowerLimitGBox);
            this.TaxTab.Controls.Add(this.TypeBox1);
            this.TaxTab.Controls.Add(this.TaxAdjustBtn);
            this.TaxTab.Controls.Add(this.TaxSendBtn);
            this.TaxTab.Controls.Add(this.TaxReceiveBtn);
            this.TaxTab.Location = new System.Drawing.Point(4, 22);
            this.TaxTab.Name = "TaxTab";
            this.TaxTab.Padding = new System.Windows.Forms.Padding(3);
            this.TaxTab.Size = new System.Drawing.Size(792, 550);
            this.TaxTab.TabIndex = 5;
            this.TaxTab.Text = "TAX";
            this.TaxTab.UseVisualStyleBackColor = true;
            // 
            // TaxList
            // 
            this.TaxList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.TaxList.FullRowSelect = true;
            this.TaxList.HideSelection = false;
            this.TaxList.Location = new System.Drawing.Point(8, 8);
            this.TaxList.MultiSelect = false;
            this.TaxList.Name = "TaxList";
            this.TaxList.Size = new System.Drawing.Size(330, 100);
            this.TaxList.TabIndex = 0;
            this.TaxList.UseCompatibleStateImageBehavior = false;
            this.TaxList.View = System.Windows.Forms.View.Details;
            this.TaxList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.TaxList_ItemSelectionChanged);
            this.TaxList.SelectedIndexChanged += new System.EventHandler(this.TaxList_SelectedIndexChanged);
            this.TaxList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TaxList_MouseDown);
            this.TaxList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TaxList_MouseUp);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "No.";
            this.columnHeader5.Width = 40;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Rate (%)";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader6.Width = 130;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Lower limit";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader7.Width = 130;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 114);
            this.label3.Name = "label3";
            this.label3.TabIndex = 1;
            this.label3.Text = "Amount table:";
            // 
            // TaxGrid1
            // 
            this.TaxGrid1.AllowUserToAddRows = false;
            this.TaxGrid1.AllowUserToDeleteRows = false;
            this.TaxGrid1.AllowUserToResizeRows = false;
            this.TaxGrid1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.TaxGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.TaxGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TaxGrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.TaxGrid1.Location = new System.Drawing.Point(8, 132);
            this.TaxGrid1.Name = "TaxGrid1";
            this.TaxGrid1.RowHeadersVisible = false;
            this.TaxGrid1.Size = new System.Drawing.Size(330, 406);
            this.TaxGrid1.TabIndex = 2;
            this.TaxGrid1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.TaxGrid1_CellEndEdit);
            this.TaxGrid1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.TaxGrid1_CellValidating);
            this.TaxGrid1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.TaxGrid1_EditingControlShowing);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Tax";
            this.Column1.MaxInputLength = 6;
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Amount";
            this.Column2.MaxInputLength = 9;
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(352, 14);
            this.label8.Name = "label8";
            this.label8.TabIndex = 3;
            this.label8.Text = "Tax no.:";
            // 
            // TaxNoBox
            // 
            this.TaxNoBox.Location = new System.Drawing.Point(412, 14);
            this.TaxNoBox.Name = "TaxNoBox";
            this.TaxNoBox.Size = new System.Drawing.Size(40, 16);
            this.TaxNoBox.TabIndex = 4;
            // 
            // TaxPrevBtn
            // 
            this.TaxPrevBtn.Location = new System.Drawing.Point(460, 8);
            this.TaxPrevBtn.Name = "TaxPrevBtn";
            this.TaxPrevBtn.Size = new System.Drawing.Size(36, 26);
            this.TaxPrevBtn.TabIndex = 5;
            this.TaxPrevBtn.Text = "<";
            this.TaxPrevBtn.Click += new System.EventHandler(this.TaxPrevBtn_Click);
            // 
            // TaxNextBtn
            // 
            this.TaxNextBtn.Location = new System.Drawing.Point(500, 8);
            this.TaxNextBtn.Name = "TaxNextBtn";
            this.TaxNextBtn.Size = new System.Drawing.Size(36, 26);
            this.TaxNextBtn.TabIndex = 6;
            this.TaxNextBtn.Text = ">";
            this.TaxNextBtn.Click += new System.EventHandler(this.TaxNextBtn_Click);
            // 
            // TaxRateGBox
            // 
            this.TaxRateGBox.Controls.Add(this.TaxRateEdit);
            this.TaxRateGBox.Location = new System.Drawing.Point(352, 42);
            this.TaxRateGBox.Name = "TaxRateGBox";
            this.TaxRateGBox.Size = new System.Drawing.Size(200, 50);
            this.TaxRateGBox.TabIndex = 7;
            this.TaxRateGBox.TabStop = false;
            this.TaxRateGBox.Text = "Rate (%)";
            // 
            // TaxRateEdit
            // 
            this.TaxRateEdit.DecimalPlace = 4;
            this.TaxRateEdit.Location = new System.Drawing.Point(10, 19);
            this.TaxRateEdit.MaxLength = 8;
            this.TaxRateEdit.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            262144});
            this.TaxRateEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TaxRateEdit.Name = "TaxRateEdit";
            this.TaxRateEdit.Size = new System.Drawing.Size(120, 20);
            this.TaxRateEdit.TabIndex = 0;
            this.TaxRateEdit.Text = "0.0000";
            this.TaxRateEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TaxRateEdit.UsedLimit = true;
            this.TaxRateEdit.Value = new decimal(new int[] {
            0,
            0,
            0,
            262144});
            this.TaxRateEdit.Validating += new System.ComponentModel.CancelEventHandler(this.TaxRateEdit_Validating);
            // 
            // TaxLowerLimitGBox
            // 
            this.TaxLowerLimitGBox.Controls.Add(this.TaxCycleEdit);
            this.TaxLowerLimitGBox.Location = new System.Drawing.Point(352, 98);
            this.TaxLowerLimitGBox.Name = "TaxLowerLimitGBox";
            this.TaxLowerLimitGBox.Size = new System.Drawing.Size(200, 50);
            this.TaxLowerLimitGBox.TabIndex = 8;
            this.TaxLowerLimitGBox.TabStop = false;
            this.TaxLowerLimitGBox.Text = "Cycle";
            // 
            // TaxCycleEdit
            // 
            this.TaxCycleEdit.Location = new System.Drawing.Point(10, 19);
            this.TaxCycleEdit.Name = "TaxCycleEdit";
            this.TaxCycleEdit.Size = new System.Drawing.Size(120, 20);
            this.TaxCycleEdit.TabIndex = 0;
            this.TaxCycleEdit.Text = "0";
            this.TaxCycleEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TaxCycleEdit.UsedLimit = true;
            this.TaxCycleEdit.Validating += new System.ComponentModel.CancelEventHandler(this.TaxCycleEdit_Validating);
            // 
            // TypeBox1
            // 
            this.TypeBox1.Controls.Add(this.TaxTableBtn);
            this.TypeBox1.Controls.Add(this.TaxTaxPerBtn);
            this.TypeBox1.Controls.Add(this.TaxDeleteBtn);
            this.TypeBox1.Location = new System.Drawing.Point(352, 154);
            this.TypeBox1.Name = "TypeBox1";
            this.TypeBox1.Size = new System.Drawing.Size(200, 96);
            this.TypeBox1.TabIndex = 9;
            this.TypeBox1.TabStop = false;
            this.TypeBox1.Text = "Type";
            // 
            // TaxTableBtn
            // 
            this.TaxTableBtn.AutoSize = true;
            this.TaxTableBtn.Location = new System.Drawing.Point(10, 20);
            this.TaxTableBtn.Name = "TaxTableBtn";
            this.TaxTableBtn.TabIndex = 0;
            this.TaxTableBtn.TabStop = true;
            this.TaxTableBtn.Text = "Table";
            this.TaxTableBtn.Click += new System.EventHandler(this.TaxTableBtn_Click);
            // 
            // TaxTaxPerBtn
            // 
            this.TaxTaxPerBtn.AutoSize = true;
            this.TaxTaxPerBtn.Location = new System.Drawing.Point(10, 44);
            this.TaxTaxPerBtn.Name = "TaxTaxPerBtn";
            this.TaxTaxPerBtn.TabIndex = 1;
            this.TaxTaxPerBtn.Text = "Fixed rate";
            this.TaxTaxPerBtn.Click += new System.EventHandler(this.TaxTaxPerBtn_Click);
            // 
            // TaxDeleteBtn
            // 
            this.TaxDeleteBtn.AutoSize = true;
            this.TaxDeleteBtn.Location = new System.Drawing.Point(10, 68);
            this.TaxDeleteBtn.Name = "TaxDeleteBtn";
            this.TaxDeleteBtn.TabIndex = 2;
            this.TaxDeleteBtn.Text = "Delete";
            this.TaxDeleteBtn.Click += new System.EventHandler(this.TaxDeleteBtn_Click);
            // 
            // TaxAdjustBtn
            // 
            this.TaxAdjustBtn.Location = new System.Drawing.Point(352, 258);
            this.TaxAdjustBtn.Name = "TaxAdjustBtn";
            this.TaxAdjustBtn.Size = new System.Drawing.Size(100, 30);
            this.TaxAdjustBtn.TabIndex = 10;
            this.TaxAdjustBtn.Text = "&Adjust";
            this.TaxAdjustBtn.Click += new System.EventHandler(this.TaxAdjustBtn_Click);
            // 
            // TaxSendBtn
            // 
            this.TaxSendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TaxSendBtn.Location = new System.Drawing.Point(596, 508);
            this.TaxSendBtn.Name = "TaxSendBtn";
            this.TaxSendBtn.Size = new System.Drawing.Size(88, 30);
            this.TaxSendBtn.TabIndex = 11;
            this.TaxSendBtn.Text = "&Send";
            this.TaxSendBtn.Click += new System.EventHandler(this.TaxSendBtn_Click);
            // 
            // TaxReceiveBtn
            // 
            this.TaxReceiveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TaxReceiveBtn.Location = new System.Drawing.Point(696, 508);
            this.TaxReceiveBtn.Name = "TaxReceiveBtn";
            this.TaxReceiveBtn.Size = new System.Drawing.Size(88, 30);
            this.TaxReceiveBtn.TabIndex = 12;
            this.TaxReceiveBtn.Text = "&Receive";
            this.TaxReceiveBtn.Click += new System.EventHandler(this.TaxReceiveBtn_Click);
            // 
            // SalesTab
            // 
            this.SalesTab.Controls.Add(this.label1);
            this.SalesTab.Controls.Add(this.QuickBooksBtn);
            this.SalesTab.Location = new System.Drawing.Point(4, 22);
            this.SalesTab.Name = "SalesTab";
            this.SalesTab.Padding = new System.Windows.Forms.Padding(3);
            this.SalesTab.Size = new System.Drawing.Size(792, 550);
            this.SalesTab.TabIndex = 6;
            this.SalesTab.Text = "SALES";
            this.SalesTab.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 14);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Post the register\'s sales from the SD card to QuickBooks, one sales receipt per sales folder.";
            // 
            // QuickBooksBtn
            // 
            this.QuickBooksBtn.Location = new System.Drawing.Point(8, 40);
            this.QuickBooksBtn.Name = "QuickBooksBtn";
            this.QuickBooksBtn.Size = new System.Drawing.Size(200, 30);
            this.QuickBooksBtn.TabIndex = 1;
            this.QuickBooksBtn.Text = "Export to &QuickBooks...";
            this.QuickBooksBtn.Click += new System.EventHandler(this.QuickBooksBtn_Click);
            // 
            // LogoFileSelectDialog
            // 
            this.LogoFileSelectDialog.Filter = "Image files (*.bmp;*.png;*.jpg;*.gif)|*.bmp;*.png;*.jpg;*.jpeg;*.gif|All files (*.*)|*.*";
            this.LogoFileSelectDialog.Title = "Select logo image";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.OperationSelectTabCtrl);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
            this.Text = "PC_Link";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.DeptRecordMenu.ResumeLayout(false);
            this.PluRecordMenu.ResumeLayout(false);
            this.ClerkRecordMenu.ResumeLayout(false);
            this.OperationSelectTabCtrl.ResumeLayout(false);
            this.DeptTab.ResumeLayout(false);
            this.DeptTab.PerformLayout();
            this.PluUpcTab.ResumeLayout(false);
            this.PluUpcTab.PerformLayout();
            this.ClerkTab.ResumeLayout(false);
            this.ClerkTab.PerformLayout();
            this.LogoTextTab.ResumeLayout(false);
            this.LogoTextTab.PerformLayout();
            this.LogoTab.ResumeLayout(false);
            this.LogoTab.PerformLayout();
            this.TaxTab.ResumeLayout(false);
            this.TaxTab.PerformLayout();
            this.SalesTab.ResumeLayout(false);
            this.SalesTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoImage1ImageBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TaxGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem menu_Import;
        private System.Windows.Forms.ToolStripMenuItem menu_Export;
        private System.Windows.Forms.ToolStripMenuItem ctxmenu_PluEanSend;
    }
}
