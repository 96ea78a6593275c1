/*
 * Edits a copy of the settings in a dialog, filling the controls from it in the constructor and
 * writing them back to it on OK. The caller's SettingData is never changed: after DialogResult.OK,
 * the caller takes _editSettingData.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EcrDataCtrl.Communication;

namespace PC_Link
{
    /// <summary>
    /// Settings dialog: edits a copy of the settings, which OK fills from the controls.
    /// </summary>
    public partial class SettingForm : Form
    {
        public SettingData _editSettingData;

        public SettingForm(ref SettingData settingData)
        {
            InitializeComponent();
            // The ref parameter is only read. The copy is what the controls edit.
            _editSettingData = settingData.Copy();

            foreach (CommunicationRs232.Baudrate baudrate in Enum.GetValues(typeof(CommunicationRs232.Baudrate)))
            {
                // Baud rates are added as boxed ints, so assigning the stored int to SelectedItem
                // below matches by value. A stored rate that no enum member has leaves the combo
                // with no selection.
                BaudRateCombo.Items.Add((int)baudrate);
            }
            foreach (CommunicationRs232.Duplex duplex in Enum.GetValues(typeof(CommunicationRs232.Duplex)))
            {
                DuplexCombo.Items.Add(duplex);
            }
            // NumericUpDown throws when a value lies outside its Minimum and Maximum, so ComPort
            // must be 1 to 256 and TerminalNo 1 to 99.
            ComPortEdit.Value = _editSettingData.Data.ComPort;
            BaudRateCombo.SelectedItem = _editSettingData.Data.BaudRate;
            // An int that is not a defined Duplex member matches no item, so nothing is selected.
            DuplexCombo.SelectedItem = (CommunicationRs232.Duplex)_editSettingData.Data.DuplexControl;
            TerminalNoEdit.Value = _editSettingData.Data.TerminalNo;
            DataFolderEdit.Text = _editSettingData.DataFolder;
        }

        private void DataFolderBtn_Click(object sender, EventArgs e)
        {
            // The browser opens at the typed path. On cancel, the text stays as it was.
            folderBrowserDialog1.SelectedPath = DataFolderEdit.Text;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                DataFolderEdit.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // MainForm lists the XML files of a changed folder, so the folder must exist.
            try
            {
                if (!Directory.Exists(DataFolderEdit.Text))
                {
                    Env.CreateUserFolder(DataFolderEdit.Text);
                }
            }
            catch (Exception)
            {
                // If creating the folder fails, the dialog stays open and no field of the copy has
                // been changed yet.
                MessageBox.Show(Properties.Resources.ERR_ADD_USER_FOLDER, Properties.Resources.MSG_ERROR_DIALOG_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                DataFolderEdit.Focus();
                return;
            }

            _editSettingData.Data.ComPort = (int)ComPortEdit.Value;
            if (BaudRateCombo.SelectedItem != null)
            {
                // With no selection, the value loaded from the settings is kept.
                _editSettingData.Data.BaudRate = (int)BaudRateCombo.SelectedItem;
            }
            if (DuplexCombo.SelectedItem != null)
            {
                _editSettingData.Data.DuplexControl = (int)(CommunicationRs232.Duplex)DuplexCombo.SelectedItem;
            }
            _editSettingData.Data.TerminalNo = (int)TerminalNoEdit.Value;
            // The text is stored as typed, with no trimming or normalizing.
            _editSettingData.DataFolder = DataFolderEdit.Text;
            // OKBtn has no DialogResult of its own, so this assignment is what closes the dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
