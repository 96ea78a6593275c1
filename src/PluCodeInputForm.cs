/*
 * Asks for a PLU code in a range-limited text box and closes with DialogResult.OK only once the
 * code passes the box's range check. When built with a file, it also refuses any code already held
 * by block 0 of that file. The accepted code is left in _strCode as plain decimal digits.
 */
using System;
using System.Windows.Forms;

namespace PC_Link
{
    /// <summary>
    /// PLU code input form
    /// </summary>
    public partial class PluCodeInputForm : System.Windows.Forms.Form
    {
        private EcrDataCtrl.Format.FILE _file;

        /// <summary>PLU code, 1 to 5 digits</summary>
        public string _strCode { get; private set; }

        public PluCodeInputForm(string strTitle, int nColumn)
        {
            InitializeComponent();
            this.Text = strTitle;
            // This replaces the designer's MaxLength of 5, but the designer's MaxValue of 99999
            // and MinValue of 1 stay in force for the range check on OK.
            CodeEdit.MaxLength = nColumn;
        }

        /// <summary>
        /// Given a file, a code that its block 0 already holds is refused.
        /// </summary>
        public PluCodeInputForm(string strTitle, int nColumn, ref EcrDataCtrl.Format.FILE file)
            : this(strTitle, nColumn)
        {
            _file = file;
        }

        private void CodeEdit_TextChanged(object sender, EventArgs e)
        {
            // OK can be pressed only while some text is entered.
            OKBtn.Enabled = (CodeEdit.Text.Length != 0);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            CodeEdit.Sanitize();
            if (CodeEdit.bOutOfRange)
            {
                MessageBox.Show(CodeEdit.errorMessage, CodeEdit.errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                CodeEdit.Focus();
                return;
            }

            // Only a value that passed Sanitize and the range check reaches this conversion.
            ulong code = Convert.ToUInt64(CodeEdit.Value);
            if (_file != null)
            {
                // Only block 0 is searched, and every record there is cast to R_PluEan_2, so the
                // file given must hold PLU records; a record of any other type makes the cast
                // throw.
                foreach (EcrDataCtrl.Format.IRECORD blockRecord in _file.Block[0].Record)
                {
                    if (code == ((EcrDataCtrl.Format.FileData.R_PluEan_2)blockRecord).plu_code.Value)
                    {
                        MessageBox.Show(Properties.Resources.ERR_PLU_EXIST, Properties.Resources.MSG_ERROR_DIALOG_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // ulong.ToString gives digits with no leading zeros. OKBtn has no DialogResult of its
            // own, so this assignment is what closes the modal dialog; every early return above
            // leaves it open.
            _strCode = code.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
