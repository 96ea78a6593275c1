/*
 * Modal dialog that asks for a clerk code, turns it into a two-digit string and a number, and,
 * when a clerk file was given, refuses any code already present in that file's first block. The
 * constructor chosen sets the title, character limit and upper bound. TextChanged keeps OK enabled
 * only while there is text. OKBtn_Click runs the checks in order and sets DialogResult.OK only
 * after all pass, so callers should read _nInputNum after an OK result. Cancel closes the dialog
 * through the button's DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PC_Link
{
    /// <summary>
    /// CLERK CODE入力フォーム
    /// </summary>
    public partial class ClerkCodeInputForm : System.Windows.Forms.Form
    {
        /// <summary>入力回数</summary>
        internal int _nInputNum { get; private set; }
        /// <summary>column数</summary>
        private int _nColumn;
        /// <summary>CLERKファイルデータ</summary>
        private EcrDataCtrl.Format.FILE _ClerkFileData;

        /// <summary> CLERK CODE</summary>
        public string _strCode { get; private set; }  

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClerkCodeInputForm()
        {
            // The designer's limits stay in force here: at most 2 characters and a range of 1 to
            // 99.
            InitializeComponent();
            // 初期設定
            _nColumn = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strTitle">タイトル</param>
        /// <param name="nColumn">column数</param>
        public ClerkCodeInputForm(string strTitle, int nColumn)
        {
            // 初期化
            InitializeComponent();

            // 指定にあわせて設定
            this.Text = strTitle;
            _nColumn = nColumn;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strTitle">タイトル</param>
        /// <param name="nColumn">column数</param>
        public ClerkCodeInputForm(string strTitle, int nColumn, ref EcrDataCtrl.Format.FILE ClerkFileData)
        {
            // 初期化
            InitializeComponent();

            // 指定にあわせて設定
            this.Text = strTitle;
            _nColumn = nColumn;
            // The column count replaces the designer's limit of 2 characters.
            CodeEdit.MaxLength = _nColumn;
            // Only the reference is stored; a non-null file turns on the duplicate check in
            // OKBtn_Click.
            _ClerkFileData = ClerkFileData;
            // The upper bound drops from the designer's 99 to 25, and only this constructor does
            // that.
            CodeEdit.MaxValue = 25;
        }

        /// <summary>
        /// [TextChanged]イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeEdit_TextChanged(object sender, EventArgs e)
        {
            // OK is enabled exactly while the box holds at least one character.
            if (CodeEdit.Text.Length == 0)
            {
                OKBtn.Enabled = false;
            }
            else
            {
                OKBtn.Enabled = true;
            }
        }

        /// <summary>
        /// [Click]イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// [Click]イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (CodeEdit.Text.Length == 0)
            {
                CodeEdit.Focus();
                // Returning without setting DialogResult keeps the dialog open.
                return;
            }

            // 数値範囲チェック
            if (CodeEdit.bOutOfRange == true)
            {
                MessageBox.Show(CodeEdit.errorMessage, CodeEdit.errorTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            uint code;
            code = Convert.ToUInt32(CodeEdit.Text);
            // D2 pads to two digits: an entry of "7" gives "07", while "25" stays "25".
            _strCode = code.ToString("D2");

            if (_ClerkFileData != null)
            {
                // Parsing the padded string again gives the plain number, so "07" becomes 7 for
                // the comparison with clerk_code.
                code = Convert.ToUInt32(_strCode);
                // CLERKファイルが存在する場合は
                // CLERKコードの一致をチェックして入力コードが登録済みだった場合はメッセージを表示して処理を終了する
                EcrDataCtrl.Format.FileData.R_ClerkPreset_2 record;
                // Every record in block 0 is cast to R_ClerkPreset_2, and a match on any of them
                // stops the dialog from closing.
                foreach (EcrDataCtrl.Format.IRECORD blockRecord in _ClerkFileData.Block[0].Record)
                {
                    record = (EcrDataCtrl.Format.FileData.R_ClerkPreset_2)blockRecord;
                    if (code == record.clerk_code.Value)
                    {
                        MessageBox.Show(Properties.Resources.ERR_CLERK_EXIST, 
                            Properties.Resources.MSG_ERROR_DIALOG_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // 明細のテキストから数値を抜き出して数値を格納
            _nInputNum = Convert.ToInt32(CodeEdit.Text);
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// [Validating]イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeEdit_Validating(object sender, CancelEventArgs e)
        {
            // Runs the text box's own Sanitize whenever the control validates, before focus moves
            // on.
            CodeEdit.Sanitize();
        }
    }
}
