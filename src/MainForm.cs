/*
 * Part of the main window: declares the form's constants, shared record state, flags and designer
 * controls, and implements the tax table tab. prepareTaxData loads TAX.xml from the data folder
 * with loadXmlTable and drops the result if it fails to load or fails checkTaxData. It then calls
 * TaxDataIni, which builds a default table through setInitialTaxData for every entry whenever
 * m_table_TAX is still null, and finally resets the 73-row pitch grid. setInitialTaxList turns
 * m_table_TAX into TaxList rows, and saveTaxData writes m_table_TAX back to the same path. The two
 * TaxList mouse handlers read the flags TaxGridErr and TaxAmountGridErr, set ClikListFlg when a
 * click lands outside the data rows, and on release move the selection back to
 * _nCurrentTaxListIndex while the current entry is not valid.
 */
using System;
using System.IO;
using System.Diagnostics; //for Process
using System.Globalization;//for Convert.
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EcrDataCtrl;

namespace PC_Link
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// StateVariabe
        /// </summary>
        #region StateVariabe
        private const int MAX_RATE = 9999999;        //UI 最大入力可能値(税率) 
        private const int MAX_LOW_TAX = 99999;       //UI 最大入力可能値(下限値)  
        private const int MAX_INIT_TAX = 999;        //UI 最大入力可能値(初期値)  
        private const int MAX_BREAK_PT = 99999;      //UI 最大入力可能値(ブレークポイント) 
        /// <summary>
        /// setInitialTaxGrid adds exactly this many rows to TaxGrid1 and walks indexes 0 to 72, so
        /// changing this value changes the grid length and the loop bound together.
        /// </summary>
        private const int PITCHSIZE1 = 73;           //UI ピッチ印刷行(72行)+最終行
        #endregion

        /// <summary>
        /// NoCommunicationNo
        /// </summary>
        #region NoCommunicationNo
        private const int CLERK_CODE_MAX_PLUS_1 = 25;
        private const int DEPT_CODE_MAX_PLUS_1 = 100;
        #endregion

        // PLU/EAN番号入力画面のラベル部分には以下のラベルが表示される
        // ITF-14コード
        private const string L_LABEL_ITF_14 = "70";
        // EAN-13コード
        private const string L_LABEL_EAN_13 = "10";
        // UPC-Aコード
        private const string L_LABEL_UPC_A = "50";
        // EAN-8コード
        private const string L_LABEL_EAN_8 = "20";
        // UPC-Eコード
        private const string L_LABEL_UPC_E = "60";
        // PLUコード
        private const string L_LABEL_PLU = "00";
        // ラベル無しコード
        private const string L_LABEL_UNDEFINED = "FF";

        // PLU/EAN番号の最大値+1
        private const long PLUEAN_CODE_MAX_PLUS_1 = 10000000000000000; //1京

        #region UI 描画抑止とキーアクセシ
        /// <summary>
        /// Raw Win32 SendMessage import used with WM_SETREDRAW below: sending it with a zero wParam
        /// stops a control from repainting and a non-zero wParam lets it repaint again, so bulk
        /// list or grid updates can be done without flicker.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern int SendMessage(
            IntPtr hWnd,      // コントロールのウィンドウ・ハンドル
            uint Msg,         // メッセージ
            IntPtr wParam,    // 第１メッセージ パラメータ
            IntPtr lParam     // 第２メッセージ パラメータ
        );
        /// <summary>
        /// Standard Win32 message identifier for switching a window's redraw on or off; it is
        /// passed as Msg to the SendMessage import above.
        /// </summary>
        private const uint WM_SETREDRAW = 0x000B;
        #endregion UI
        //Export Importファイル名
        private const string L_Dept_FileName = "\\DEPT.xml";
        /// <summary>
        /// Each name begins with a backslash because it is appended directly to
        /// _ecrSettingData.DataFolder, as prepareTaxData and saveTaxData do with L_Tax_FileName.
        /// </summary>
        private const string L_PluEan_FileName = "\\PLU.xml";
        private const string L_LogoText_FileName = "\\LOGOTEXT.xml";
        /// <summary>
        /// Used both for loading in prepareTaxData and for saving in saveTaxData, so the tax table
        /// is read from and written to the same file.
        /// </summary>
        private const string L_Tax_FileName = "\\TAX.xml";
        private const string L_Clerk_FileName = "\\CLERK.xml";
        private const string L_Logo1_FileName = "\\LOGO1.xml";
        private const string L_Logo2_FileName = "\\LOGO2.xml";
        //更新をかける場合はEcrSettingFileクラスも変更すること
        private const int DEFAULT_DEPT_COUNT = 12;//100はPC-Linkの上限値だがコンボボックスがスクロールしてしまうので12個設定
        private const int DEFAULT_CLERK_RECORD_COUNT = 25;
        private const int DEFAULT_CLERK_RECORD_LENGTH = 8;
        private const int DEFAULT_LOGOTEXT_RECORD_COUNT = 6;
        /// <summary>
        /// L_LOGOTEXT_EMPTY_DATA is meant to hold one blank record of this length, so the two
        /// values have to be changed together.
        /// </summary>
        private const int DEFAULT_LOGOTEXT_RECORD_LENGTH = 30;

        // ロゴ テキストファイル
        private const string L_LOGOTEXT_EMPTY_DATA = "                              ";//LOGOTEXT_RECORD_LENGTH分のデータ
        // ロゴ イメージ
        private const int LOGO_BITMAP_HEIGHT = 130;
        private const int LOGO_BITMAP_WIDTH = 360;
        // マイナスの表示
        private const string L_MINUS = "-";

        //ロゴ変換Config
        private const string L_LogoConvert_IniFileName = "\\logoconv.ini";

        //タブページIndex
        private const int TAB_DEPT = 0;
        /// <summary>
        /// Zero-based tab page positions, with Dept first and Sales last; they are plain integers,
        /// so reordering the tab pages shifts the meaning of each one.
        /// </summary>
        private const int TAB_PLUEAN = 1;
        private const int TAB_CLERK = 2;
        private const int TAB_LOGO_TEXT = 3;
        private const int TAB_LOGO = 4;
        private const int TAB_TAX = 5;
        private const int TAB_SALES = 6;

        /// <summary>
        /// LOGO_TABLE_NUM has the same value as LOGO_BITMAP_HEIGHT.
        /// </summary>
        private const int LOGO_TABLE_SIZE = 48;
        private const int LOGO_TABLE_NUM = 130;

        //ロゴフォルダ
        private const string LOGO_FOLDER_DEFAULT = "\\logo";

        /// <summary>
        /// Remembered selection positions let handlers put the selection back on the row being
        /// edited. TaxList_MouseUp does this with _nCurrentTaxListIndex when the current tax entry
        /// is not valid.
        /// </summary>
        private int _nCurrentTabPageIndex;	// 現在開いているタブページ ProductMode以外で使用
        private int _nCurrentDeptListIndex;
        private int _nCurrentPluEanListIndex;
        private int _nCurrentClerkListIndex;

        public int DspCnt;//debug用

        #region RS-232Cドライバのインスタンス作成
        // RS-232Cドライバのインスタンス作成
        public EcrDataCtrl.EcrDataCtrl m_ecrDataCtrl = new EcrDataCtrl.EcrDataCtrl();
        /// <summary>
        /// Holds DataFolder, the directory that every XML export/import file name above is appended
        /// to.
        /// </summary>
        public SettingData _ecrSettingData = new SettingData();

        // 各データ格納変数
        public EcrDataCtrl.Format.FILE m_file_DEPT = null;
        public EcrDataCtrl.Format.FILE m_file_PLUEAN = null;
        public EcrDataCtrl.Format.FILE m_file_CLERK = null;
        public EcrDataCtrl.Format.FILE m_file_LOGOTEXT = null;
        /// <summary>
        /// Stays null until prepareTaxData runs. After TaxDataIni returns normally it is never
        /// null, either the loaded table or a freshly built default one.
        /// </summary>
        public EcrDataCtrl.Format.TABLE m_table_TAX = null;
        public EcrDataCtrl.Format.TABLE m_table_LOGO1 = null;
        public EcrDataCtrl.Format.TABLE m_table_LOGO2 = null;

        #endregion RS-232Cドライバのインスタンス作成

        #region フラグ
        // バックアップファイルパス記入エラーフラグ
        private bool _bLogoHeaderFilePathError = false;
        /// <summary>
        /// Per-field path error flags, one each for the header logo, footer logo, backup and
        /// restore file paths.
        /// </summary>
        private bool _bLogoFooterFilePathError = false;
        private bool _bBackupFilePathError = false;
        private bool _bRestoreFilePathError = false;
        // 強制終了フラグ
        private bool _forceExit = false;
        // 終了フラグ
        private bool _exitFlag = false;
        //ヘッダーロゴ非対応機種はタブを非表示に
        private bool _headerLogoEnable = true;

        //MD Text Mode
        public int ClikListFlg;		// List Focus flag        
        /// <summary>
        /// Read by TaxList_MouseDown and TaxList_MouseUp. While either grid flag is true, a click
        /// in the blank area of TaxList shows no tax-table message and, on release, forces the
        /// selection back to the current tax row. ClikListFlg is set to 1 whenever such a click
        /// lands outside the data rows, and to 0 otherwise.
        /// </summary>
        public bool TaxGridErr;     // TaxGrid validate flag
        public bool TaxAmountGridErr; // TaxGridAmount validate flag
        #endregion //フラグ


        #region デザイナで生成された変数
        /// <summary>
        /// Controls created and laid out by the Windows Forms designer in the other part of this
        /// partial class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl OperationSelectTabCtrl;
        private System.Windows.Forms.TabPage DeptTab;
        private System.Windows.Forms.TabPage PluUpcTab;
        private System.Windows.Forms.TabPage LogoTab;
        private System.Windows.Forms.TabPage LogoTextTab;
        private System.Windows.Forms.GroupBox DeptTextGBox;
        private System.Windows.Forms.TextBox DeptTextEdit;
        private System.Windows.Forms.GroupBox DeptProgramGBox;
        private System.Windows.Forms.GroupBox DeptTaxableGBox;
        private System.Windows.Forms.GroupBox DeptPriceGBox;
        private System.Windows.Forms.Label DeptHaloLabel;
        private System.Windows.Forms.Button DeptExportBtn;
        private System.Windows.Forms.Button DeptImprotBtn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox PluEanProgramGBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox PluEanPrice1GBox;
        private System.Windows.Forms.Label PluEanPrice1Label;
        private System.Windows.Forms.Button PluEanSendBtn;
        private System.Windows.Forms.Button PluEanReceiveBtn;
        private System.Windows.Forms.Label PluEanCodeSetLabel;
        private System.Windows.Forms.ContextMenuStrip PluRecordMenu;
        private System.Windows.Forms.ToolStripMenuItem ctxmenu_PluEanNewResord;
        private System.Windows.Forms.ToolStripMenuItem ctxmenu_PluEanDeleteRecord;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem menuTop_Record;
        private System.Windows.Forms.ToolStripMenuItem menu_NewRecord;
        private System.Windows.Forms.ToolStripMenuItem menu_DeleteRecord;
        private System.Windows.Forms.ToolStripMenuItem menuTop_About;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button LogoImageFile1SelectBtn;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox LogoImageFile1Edit;
        private System.Windows.Forms.PictureBox LogoImage1ImageBox;
        private System.Windows.Forms.Button LogoSendBtn;
        private System.Windows.Forms.TextBox LogoInfoBox;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Button LogoTextSendBtn;
        private System.Windows.Forms.Button LogoTextReceiveBtn;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.MaskedTextBox maskedTextBox3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.RadioButton radioButton12;
        private System.Windows.Forms.RadioButton radioButton13;
        private System.Windows.Forms.RadioButton radioButton14;
        private System.Windows.Forms.RadioButton radioButton15;
        private System.Windows.Forms.RadioButton radioButton16;
        private System.Windows.Forms.RadioButton radioButton17;
        private System.Windows.Forms.RadioButton radioButton18;
        private System.Windows.Forms.RadioButton radioButton19;
        private System.Windows.Forms.RadioButton radioButton20;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.MaskedTextBox maskedTextBox4;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.NumericUpDown numericUpDown4;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.MaskedTextBox maskedTextBox5;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.RadioButton radioButton25;
        private System.Windows.Forms.RadioButton radioButton26;
        private System.Windows.Forms.RadioButton radioButton27;
        private System.Windows.Forms.RadioButton radioButton28;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.RadioButton radioButton29;
        private System.Windows.Forms.RadioButton radioButton30;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.RadioButton radioButton31;
        private System.Windows.Forms.NumericUpDown numericUpDown5;
        private System.Windows.Forms.MaskedTextBox maskedTextBox6;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.RadioButton radioButton32;
        private System.Windows.Forms.RadioButton radioButton33;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.CheckedListBox checkedListBox2;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.RadioButton radioButton34;
        private System.Windows.Forms.RadioButton radioButton35;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.RadioButton radioButton36;
        private System.Windows.Forms.RadioButton radioButton37;
        private System.Windows.Forms.RadioButton radioButton38;
        private System.Windows.Forms.RadioButton radioButton39;
        private System.Windows.Forms.RadioButton radioButton40;
        private System.Windows.Forms.RadioButton radioButton41;
        private System.Windows.Forms.RadioButton radioButton42;
        private System.Windows.Forms.RadioButton radioButton43;
        private System.Windows.Forms.RadioButton radioButton44;
        private System.Windows.Forms.RadioButton radioButton45;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.MaskedTextBox maskedTextBox7;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.NumericUpDown numericUpDown6;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.MaskedTextBox maskedTextBox8;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.RadioButton radioButton46;
        private System.Windows.Forms.RadioButton radioButton47;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.RadioButton radioButton48;
        private System.Windows.Forms.RadioButton radioButton49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.MaskedTextBox maskedTextBox9;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.ListBox listBox3;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.GroupBox groupBox26;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.GroupBox groupBox27;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox28;
        private System.Windows.Forms.MaskedTextBox maskedTextBox10;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.GroupBox groupBox29;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.TextBox textBox16;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.GroupBox groupBox30;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel PluEanPanel;
        private System.Windows.Forms.ToolStripMenuItem menu_Receive;
        private System.Windows.Forms.CheckBox DeptAmountETOpenChkBox;
        private System.Windows.Forms.CheckBox DeptAmountETPresetChkBox;
        private System.Windows.Forms.Label DeptAmountETLabel;
        private System.Windows.Forms.CheckBox DeptTax4ChkBox;
        private System.Windows.Forms.CheckBox DeptTax3ChkBox;
        private System.Windows.Forms.CheckBox DeptTax2ChkBox;
        private System.Windows.Forms.CheckBox DeptTax1ChkBox;
        private System.Windows.Forms.Label DeptSalesTypeLabel;
        private System.Windows.Forms.Button DeptCodeSetBtn;
        private System.Windows.Forms.Button PluEanCodeSetBtn;
        private System.Windows.Forms.CheckBox PluEanAmountETOpenChkBox;
        private System.Windows.Forms.CheckBox PluEanAmountETPresetChkBox;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// EventHandle
        /// </summary>
        #region EventHandle
        private System.Windows.Forms.ToolStripMenuItem menu_Setting;
        private System.Windows.Forms.ToolStripMenuItem menu_Open;
        private System.Windows.Forms.ToolStripMenuItem menu_ExportImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menu_Exit;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton DeptSalesTypeNormalBtn;
        private System.Windows.Forms.RadioButton DeptSalesTypeSicsBtn;
        private System.Windows.Forms.TextBox PluEanTextEdit;
        private System.Windows.Forms.ListView DeptList;
        private System.Windows.Forms.ColumnHeader columnHeaderCode;
        private System.Windows.Forms.ColumnHeader columnHeaderText;
        private System.Windows.Forms.ColumnHeader columnHeaderPrice;
        private System.Windows.Forms.Button PluEanCodeNextBtn;
        private System.Windows.Forms.Button PluEanCodePrevBtn;
        private System.Windows.Forms.ListView PluEanList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private CustomControl.Windows.Forms.CustomMultiTextBox LogoTextBox;
        private System.Windows.Forms.ToolStripMenuItem menu_SelectAndSend;
        private CustomControl.Windows.Forms.CustomTextBox DeptPriceEdit;
        private CustomControl.Windows.Forms.CustomTextBox DeptHaloColumnEdit;
        private CustomControl.Windows.Forms.CustomTextBox PluEanDeptNoEdit;
        private System.Windows.Forms.Button DeptCodeNextBtn;
        private System.Windows.Forms.Button DeptCodePrevBtn;
        private CustomControl.Windows.Forms.CustomTextBox PluEanPrice1Edit;
        private System.Windows.Forms.TabPage TaxTab;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button TaxSendBtn;
        private System.Windows.Forms.Button TaxNextBtn;
        private System.Windows.Forms.Button TaxPrevBtn;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox TaxLowerLimitGBox;
        private System.Windows.Forms.GroupBox TaxRateGBox;
        private CustomControl.Windows.Forms.CustomTextBox TaxRateEdit;
        private System.Windows.Forms.ListView TaxList;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private CustomControl.Windows.Forms.CustomTextBox TaxCycleEdit;
        private System.Windows.Forms.Label TaxNoBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog LogoFileSelectDialog;
        private System.Windows.Forms.OpenFileDialog BackupFileSelectDialog;
        private System.Windows.Forms.OpenFileDialog RestoreFileSelectDialog;
        private System.Windows.Forms.ContextMenuStrip DeptRecordMenu;
        private System.Windows.Forms.ToolStripMenuItem ctxmenu_DeptNewRecord;
        private System.Windows.Forms.ToolStripMenuItem ctxmenu_DeptDeleteRecord;
        private System.Windows.Forms.ToolStripMenuItem menuTop_File;
        private System.Windows.Forms.ToolStripMenuItem menuTop_Exec;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.GroupBox PluEanTextGBox;
        private System.Windows.Forms.Button TaxReceiveBtn;
        private System.Windows.Forms.Panel DeptProgramGroupGBox;
        private CustomControl.Windows.Forms.CustomTextBox DeptGroupNoEdit;
        private System.Windows.Forms.Label DeptGroupNoLabel;
        private System.Windows.Forms.Label DeptBottleRetLabel;
        private System.Windows.Forms.CheckBox DeptBottlecheckBox;
        private CustomControl.Windows.Forms.CustomTextBox DeptCommissionNoEdit;
        private System.Windows.Forms.Label DeptCommissionNoLabel;
        private System.Windows.Forms.Panel PluEanProgramGBox2;
        private System.Windows.Forms.Label PluCommissionNoLabel;
        private System.Windows.Forms.TabPage ClerkTab;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button ClerkCodeNextBtn;
        private System.Windows.Forms.Button ClerkCodePrevBtn;
        private System.Windows.Forms.Button ClerkCodeSetBtn;
        private System.Windows.Forms.GroupBox ClerkProgramGBox;
        private CustomControl.Windows.Forms.CustomTextBox ClerkPassCodeEdit;
        private System.Windows.Forms.CheckBox ClerkAutoKeyEnableChkBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox ClerkTextGBox;
        private System.Windows.Forms.TextBox ClerkTextEdit;
        private System.Windows.Forms.Button ClerkSendBtn;
        private System.Windows.Forms.Button ClerkReceiveBtn;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListView ClerkList;
        private System.Windows.Forms.ColumnHeader columnClerkCode;
        private System.Windows.Forms.ColumnHeader columnClerkText;
        private System.Windows.Forms.ContextMenuStrip ClerkRecordMenu;
        private System.Windows.Forms.ToolStripMenuItem ctxmenu_ClerkNewRecord;
        private System.Windows.Forms.ToolStripMenuItem ctxmenu_ClerkDeleteRecord;
        private System.Windows.Forms.TabPage SalesTab;
        private System.Windows.Forms.Panel panel4;
        private CustomControl.Windows.Forms.CustomTextBox PluEanCommissionNoEdit;
        private System.Windows.Forms.CheckBox DeptSignPresetChkBox;
        private System.Windows.Forms.Button TaxAdjustBtn;
        private System.Windows.Forms.GroupBox TypeBox1;
        private System.Windows.Forms.RadioButton TaxTableBtn;
        private System.Windows.Forms.RadioButton TaxTaxPerBtn;
        private System.Windows.Forms.RadioButton TaxDeleteBtn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.BindingSource tTaxBindingSource;
        private System.Windows.Forms.DataGridView TaxGrid1;
        private System.Windows.Forms.Button QuickBooksBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Label label12;
        #endregion //EventHandle
        #endregion//デザイナで生成された変数

        private Button button3;

        /// <summary>
        /// On a press, works out whether the pointer is below the fourth row or right of the three
        /// columns of TaxList. The rows are taken to be evenly spaced, so the row height is the Y
        /// distance between items 2 and 3. TaxList must hold at least four items, otherwise
        /// indexing Items[3] throws.
        /// </summary>
        private void TaxList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // リスト下側・右側の空白部分の位置を算出
            Point MouseDwonPoint = new Point(e.X, e.Y);
            Point Item3Point = TaxList.Items[3].Position;
            Point Item2Point = TaxList.Items[2].Position;
            // Bottom edge of the fourth row. For example, item 2 at Y=40 and item 3 at Y=57 give a
            // row height of 17, so NoDataY = 57 + 17 = 74, and a press at Y=80 counts as blank
            // area.
            int NoDataY = Item3Point.Y + (Item3Point.Y - Item2Point.Y);
            // Right edge of the data columns. Widths of 40, 100 and 100 give NoDataX = 240, so a
            // press at X=250 counts as blank area even on a row.
            int NoDataX = TaxList.Columns[0].Width + TaxList.Columns[1].Width + TaxList.Columns[2].Width;

            // Cleared on every press so the flag only describes the latest click.
            ClikListFlg = 0;

            if (MouseDwonPoint.Y >= NoDataY || MouseDwonPoint.X >= NoDataX)
            {
                ClikListFlg = 1;
                // TaxDataChk() is evaluated first, and the message is considered only when it
                // reports a problem while the rate edit, cycle edit and amount grid have no
                // out-of-range or error state of their own.
                if (TaxDataChk() != 0 && TaxRateEdit.bOutOfRange == false && TaxCycleEdit.bOutOfRange == false 
                    && TaxAmountGridErr == false)
                {
                    // A pending TaxGridErr suppresses the tax-table message entirely, so the user
                    // is not shown a second dialog for the same grid fault.
                    if(TaxGridErr == true)
                    {
                        return;
                    }
                    MessageBox.Show(Properties.Resources.ERR_TAX_TABELE, "Table Tax", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                }
            }
        }

        /// <summary>
        /// Repeats the blank-area geometry of TaxList_MouseDown on release. When the click was
        /// outside the data rows and the current entry is not valid, the row at
        /// _nCurrentTaxListIndex is reselected, focused and scrolled into view, so the user cannot
        /// leave an invalid entry by clicking empty space.
        /// </summary>
        private void TaxList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // リスト下側・右側の空白部分の位置を算出
            Point MouseDwonPoint = new Point(e.X, e.Y);
            Point Item3Point = TaxList.Items[3].Position;
            Point Item2Point = TaxList.Items[2].Position;
            int NoDataY = Item3Point.Y + (Item3Point.Y - Item2Point.Y);
            int NoDataX = TaxList.Columns[0].Width + TaxList.Columns[1].Width + TaxList.Columns[2].Width;

            ClikListFlg = 0;

            if (MouseDwonPoint.Y >= NoDataY || MouseDwonPoint.X >= NoDataX)
            {
                ClikListFlg = 1;
                // When any edit or grid flag is already set, the selection is restored without
                // calling TaxDataChk(). TaxDataChk() is only consulted in the else branch, when
                // every flag is clear.
                if (TaxRateEdit.bOutOfRange || TaxCycleEdit.bOutOfRange || TaxAmountGridErr || TaxGridErr)
                {
                    // All three steps are needed: Selected highlights the row, Focused moves the
                    // keyboard focus rectangle, and EnsureVisible scrolls it back into view if the
                    // list was scrolled.
                    TaxList.Items[_nCurrentTaxListIndex].Selected = true;
                    TaxList.Items[_nCurrentTaxListIndex].Focused = true;
                    TaxList.Items[_nCurrentTaxListIndex].EnsureVisible();
                }
                else
                {
                    if (TaxDataChk() != 0)
                    {
                        TaxList.Items[_nCurrentTaxListIndex].Selected = true;
                        TaxList.Items[_nCurrentTaxListIndex].Focused = true;
                        TaxList.Items[_nCurrentTaxListIndex].EnsureVisible();
                    }
                }
            }
        }

        // Tax関連
        #region Tax

        private void prepareTaxData()
        {
            // Reset first, so a table from an earlier load never survives a failed or absent file;
            // TaxDataIni then sees null and builds defaults.
            m_table_TAX = null;

            // A missing TAX.xml is not treated as an error: no message is shown, and the default
            // table is built instead.
            if (File.Exists(_ecrSettingData.DataFolder + L_Tax_FileName))
            {
                EcrDataCtrl.EcrError error;
                // The error out value is checked together with a null result and checkTaxData, so
                // a file that parses but holds unacceptable values is rejected the same way as one
                // that fails to load.
                m_table_TAX = EcrDataCtrl.EcrDataCtrl.loadXmlTable(_ecrSettingData.DataFolder + L_Tax_FileName, out error);

                //Format error
                if (m_table_TAX == null || error.isError() || !checkTaxData(m_table_TAX))
                {
                    // Discarding the table makes TaxDataIni replace it with defaults. The message
                    // then shows the full path of the rejected file, passed to the format string
                    // along with a line break.
                    m_table_TAX = null;
                    // 変換エラー文字列
                    MessageBox.Show(String.Format(PC_Link.Properties.Resources.ERR_XML_LOAD, System.Environment.NewLine, _ecrSettingData.DataFolder + L_Tax_FileName),
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }

            // データがない場合のダミーデータセット
            TaxDataIni();
            // The grid is always rebuilt, whether the table came from the file or from defaults.
            setInitialTaxGrid();  // QuickBooks Amount Logic
        }


        /// <summary>
        /// Only acts when m_table_TAX is null. It asks EcrDataCtrl for an empty TAX table and sets
        /// every entry to defaults through setInitialTaxData. Any exception, including the one
        /// thrown below for a null table, is rethrown as ApplicationException with a "TAX :"
        /// prefix. A null result therefore surfaces as "TAX :TAX : m_table_TAX = null,
        /// createEcrTable()".
        /// </summary>
        private void TaxDataIni()
        {
            if (null == m_table_TAX)
            {
                try
                {
                    // The table kind is passed as the byte value of EcrTable.TAX.
                    m_table_TAX = EcrDataCtrl.EcrDataCtrl.createEcrTable((byte)EcrTable.TAX);

                    // Without this check, the cast and GetLength below would throw a
                    // NullReferenceException with a less specific message.
                    if (null == m_table_TAX)
                    {
                        throw new System.ApplicationException("TAX : m_table_TAX = null, createEcrTable()");
                    }

                    // The number of entries comes from the first dimension of the tax array in the
                    // created table, so the loop covers however many entries that table defines.
                    int len = ((EcrDataCtrl.Format.TableData.T_Tax)m_table_TAX.Data).tax.GetLength(0);
                    for (int i = 0; i < len; i++)
                    {
                        // Passes the zero-based position; setInitialTaxData turns it into the
                        // one-based id.
                        setInitialTaxData(i, ((EcrDataCtrl.Format.TableData.T_Tax)m_table_TAX.Data).tax[i]);
                    }
                }
                catch (System.Exception e)
                {
                    // Only e.Message is kept, so the stack trace and type of the inner exception
                    // are not carried over.
                    throw new System.ApplicationException("TAX :" + e.Message);
                }
            }
        }


        /// <summary>
        /// 	初期設定値
        /// </summary>
        /// <remarks>ダミーデータ設定</remarks>
        /// <param name="index"></param>
        /// <param name="taxData"></param>
        private void setInitialTaxData(int index, EcrDataCtrl.Format.TableData.TV_Tax_tax taxData)
        {
            // Capacity and maximum capacity are both 146, so this builder can never grow past 146
            // characters.
            StringBuilder WkPitch = new StringBuilder(146, 146);
            System.Int32 WkInt32 = 0;

            #region Create a pattern of 146 charactors.
            // Setting Length to the capacity gives a 146-character buffer filled with '\0'; the
            // loop then overwrites every position with '0'.
            WkPitch.Length = WkPitch.Capacity;
            for (WkInt32 = 0; WkInt32 < WkPitch.Capacity; WkInt32++)
            {
                WkPitch[WkInt32] = '0';
            }
            #endregion

            // Entry ids are one-based, so index 0 becomes id 1 and index 5 becomes id 6.
            // Convert.ToByte throws OverflowException if index + 1 exceeds 255.
            taxData.id = Convert.ToByte(index + 1);
            // Default entry: type NOTHING, plus sign, and rate, cycle, lower limit, initial tax
            // and break point all zero. The method also copies this type into WkTaxType, so after
            // TaxDataIni has run, WkTaxType holds NOTHING.
            taxData.type.Value = EcrDataCtrl.Format.TableDataEnum.TaxType.NOTHING;
            taxData.sign.Value = EcrDataCtrl.Format.TableDataEnum.TaxSign.PLUS;
            taxData.rate.Value = 0;
            taxData.cycle.Value = 0;
            taxData.lower_tax.Value = 0;
            taxData.initial_tax.Value = 0;
            taxData.break_point.Value = 0;
            // The pitch string is 146 '0' characters.
            taxData.pitch.NumberStr = WkPitch.ToString();//146文字のパターンをセットする
            //QuickBooksパラメータ
            WkTaxType.Value = taxData.type.Value;
        }


        /// <summary>
        /// 	TAX情報保存
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void saveTaxData()
        {
            // With no table, nothing is written and no error is raised.
            if (m_table_TAX != null)
            {
                // Saved to the same DataFolder path that prepareTaxData loads from.
                EcrDataCtrl.EcrError error = EcrDataCtrl.EcrDataCtrl.saveXmlTable(m_table_TAX, _ecrSettingData.DataFolder + L_Tax_FileName);
                // Any error source other than NO_ERROR becomes an ApplicationException carrying
                // the developer-facing message, so callers must handle a failed save themselves.
                if (EcrDataCtrl.EcrError.ErrorSource.NO_ERROR != error.errSource)
                {
                    throw new System.ApplicationException(error.errStringForDeveloper);
                }
            }
        }


        /// <summary>
        /// Tax一覧リストに各項目を設定します
        /// </summary>
        /// <remarks>
        /// </remarks>
        private void setInitialTaxList()
        {
            // A missing table or a table with zero entries leaves TaxList untouched.
            if (m_table_TAX == null || ((EcrDataCtrl.Format.TableData.T_Tax)m_table_TAX.Data).tax.GetLength(0) == 0)
            {
                return;
            }

            // Rows are appended and TaxList is not cleared here, so rows already in the list stay.
            // When the list starts empty, item i corresponds to tax[i], which is what selection
            // indexes like _nCurrentTaxListIndex rely on.
            foreach (EcrDataCtrl.Format.TableData.TV_Tax_tax tax in ((EcrDataCtrl.Format.TableData.T_Tax)m_table_TAX.Data).tax)
            {
                //ID、税率、下限値の順にリストへ設定
                ListViewItem item = new ListViewItem(tax.id.ToString("D1"));

                // 符号がマイナスの場合は"-"を付加します。
                if (tax.sign.Value == EcrDataCtrl.Format.TableDataEnum.TaxSign.MINUS)
                {
                    // The rate is stored scaled by 10000 and shown with four decimals in the
                    // current culture. For example, a rate value of 80000 shows as 8.0000, and as
                    // -8.0000 when the sign is MINUS. The sign lives in a separate field, so the
                    // stored rate itself is never negative.
                    item.SubItems.Add("-" + (Convert.ToDecimal(tax.rate.Value) / 10000).ToString("N4"));
                }
                else
                {
                    item.SubItems.Add((Convert.ToDecimal(tax.rate.Value) / 10000).ToString("N4"));
                }

                // The lower limit is shown as a price string produced by Env.UintToPrice.
                item.SubItems.Add(Env.UintToPrice(tax.lower_tax.Value));

                // Row columns are id, signed rate and lower limit, in the order of the list's
                // column headers.
                this.TaxList.Items.Add(item);
            }
        }

        ///<summary>
        /// Initial TaxGrid
        ///</summary>
        private void setInitialTaxGrid()
        {
            // Rebuilds TaxGrid1 as PITCHSIZE1 empty rows in two columns. Only the first cell of
            // row 0 is editable in column 0, while column 1 stays editable on every row, so pitch
            // entry has to start at the top of the first column.
            int WkInt32 = 0;

            // Clear at first
            TaxGrid1.Rows.Clear();

            // Update TaxGrid 73line
            TaxGrid1.Rows.Add(PITCHSIZE1);

            // Every row is blanked and its first cell locked; the lock is lifted again below for
            // row 0 only.
            for (WkInt32 = 0; WkInt32 < PITCHSIZE1; WkInt32++)
            {
                TaxGrid1.Rows[WkInt32].Cells[0].Value = "";
                TaxGrid1.Rows[WkInt32].Cells[1].Value = "";
                TaxGrid1.Rows[WkInt32].Cells[0].ReadOnly = true;
            }
            // Unlocked after the loop, because the loop has just made this cell read-only along
            // with all the others.
            TaxGrid1.Rows[0].Cells[0].ReadOnly = false;
        }
        #endregion //Tax
    }
}
