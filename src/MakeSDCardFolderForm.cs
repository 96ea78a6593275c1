using System;
using System.Windows.Forms;

namespace PC_Link.Common
{
    /// <summary>
    /// Asks for the name of a new folder on the SD card; the caller checks and creates it.
    /// </summary>
    public partial class MakeSDCardFolderForm : Form
    {
        public string strNewFolderName;

        public MakeSDCardFolderForm()
        {
            InitializeComponent();
        }

        private void FolderNameEdit_TextChanged(object sender, EventArgs e)
        {
            OKBtn.Enabled = (FolderNameEdit.Text.Length != 0);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            strNewFolderName = FolderNameEdit.Text;
        }
    }
}
