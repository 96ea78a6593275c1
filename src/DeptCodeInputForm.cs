/*
 * Asks for a department code and, on OK, checks it and closes. The range check comes first; when a
 * file was given, any code already held by a block 0 record is then refused. Only a code that
 * passes both is stored in _nInputNum, and then the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace PC_Link
{
    /// <summary>
    /// DEPT code input form
    /// </summary>
    public partial class DeptCodeInputForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null with the two-argument constructor, so no duplicate check is made.
        /// </summary>
        private EcrDataCtrl.Format.FILE _file;

        /// <summary>DEPT code, 1 to 99</summary>
        public int _nInputNum { get; private set; }

        public DeptCodeInputForm(string strTitle, int nColumn)
        {
            InitializeComponent();
            this.Text = strTitle;
            // Replaces the designer's limit of 2, so the caller decides how many digits can be
            // typed.
            CodeEdit.MaxLength = nColumn;
        }

        /// <summary>
        /// Given a file, a code that its block 0 already holds is refused.
        /// </summary>
        public DeptCodeInputForm(string strTitle, int nColumn, ref EcrDataCtrl.Format.FILE file)
            : this(strTitle, nColumn)
        {
            _file = file;
        }

        private void CodeEdit_TextChanged(object sender, EventArgs e)
        {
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

            int code = Convert.ToInt32(CodeEdit.Value);
            if (_file != null)
            {
                foreach (EcrDataCtrl.Format.IRECORD blockRecord in _file.Block[0].Record)
                {
                    // Every block 0 record is cast to R_Depatment_2, so any other record type
                    // there throws. If codes 3 and 7 exist, entering 7 shows the error and the
                    // dialog stays open.
                    if (code == ((EcrDataCtrl.Format.FileData.R_Depatment_2)blockRecord).dept_code.Value)
                    {
                        MessageBox.Show(Properties.Resources.ERR_DEPT_EXIST, Properties.Resources.MSG_ERROR_DIALOG_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            _nInputNum = code;
            // OKBtn has no DialogResult of its own, so the dialog only closes here, once every
            // check has passed.
            DialogResult = DialogResult.OK;
        }
    }
}
