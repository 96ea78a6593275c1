/*
 * Shows a modal dialog for choosing an SD card drive and a user folder on it, and reports which
 * folder and which action (import, export or new folder) the user confirmed. The constructor fills
 * the drive list through the EcrDataCtrl object and shows or hides buttons according to the mode;
 * picking a drive reloads the folder list. Each confirming button first rebuilds the path from the
 * two list selections through setSelectPath, asks Yes/No, then records m_action and sets
 * DialogResult to OK, which ends ShowDialog. Afterwards the caller reads getSelectPath,
 * getSelectDrive, getButtonAction and, for quick import, getQuickBooksList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using PC_Link.Common;
using PC_Link.Properties;

namespace PC_Link
{
	public partial class SDCardIOForm : Form
	{
        /// <summary>
        /// Action tokens stored in m_action and returned by getButtonAction, so callers compare the
        /// result against these fields.
        /// </summary>
        public static string IMPORT = "IMPORT";
        public static string EXPORT = "EXPORT";
        public static string OK = "OK";
        public static string NEW_FOLDER = "NEW_FOLDER";

        /// <summary>
        /// Values for the constructor's mode argument; they choose which buttons are visible and
        /// which branch OkBtn_Click runs.
        /// </summary>
        private const int RUN_MENU          = 0;
        private const int RUN_IMPORT        = 1;
        private const int RUN_EXPORT        = 2;
        private const int RUN_QUICKIMPORT   = 3;

        /// <summary>
        /// m_path becomes null when setSelectPath finds either list unselected; m_drive keeps the
        /// last drive taken from the list or from setDefaultDrive.
        /// </summary>
        private string m_path = "";
        private string m_drive = "";

        /// <summary>
        /// Every drive, folder and path lookup goes through this object, so it must be non-null
        /// before resetDrive runs in the constructor.
        /// </summary>
        private EcrDataCtrl.EcrDataCtrl m_ecrCtrl = null;
        /// <summary>
        /// Stays null until an action is confirmed, so null after the dialog means nothing was
        /// confirmed.
        /// </summary>
        private string m_action = null;
        private int m_mode = 0;
        //QuickBooks送信処理によるファイルパスの受渡し
        private List<string> m_QuickBooksSendList = new List<string>();

    	public SDCardIOForm(EcrDataCtrl.EcrDataCtrl ecrCtrl, int mode)
		{
			InitializeComponent();

            m_mode = mode;
            m_ecrCtrl = ecrCtrl;

            // Must follow the m_ecrCtrl assignment, because resetDrive calls into it.
            resetDrive();
            NewFolderBtn.Visible = true;

            // A mode outside the four constants matches no case and leaves every button visible.
            switch (m_mode)
            {
                case RUN_MENU:
                    this.ImportBtn.Visible = true;
                    this.ExportBtn.Visible = true;
                    this.OkBtn.Visible     = false;
                    this.Text = "All to SD/All from SD";
                    break;
                case RUN_IMPORT:
                case RUN_QUICKIMPORT:
                    //処理が始まる度にQuickBooksの送信リストを初期化する
                    m_QuickBooksSendList.Clear();
                    // Import modes hide New Folder, so only an existing folder can be picked.
                    this.NewFolderBtn.Visible = false;
                    this.ImportBtn.Visible = false;
                    this.ExportBtn.Visible = false;
                    this.OkBtn.Visible     = true;
                    this.Text = "Get from SD";
                    break;
                case RUN_EXPORT:
                    this.ImportBtn.Visible = false;
                    this.ExportBtn.Visible = false;
                    this.OkBtn.Visible     = true;
                    this.Text = "Send to SD";
                    break;
            }
		}
		
		/// <summary>
		/// Assigning Text on a ListBox selects the item with that text, which raises
		/// SelectedIndexChanged and loads its folders; m_drive is stored even when no item matches.
		/// </summary>
		public void setDefaultDrive(String defDrive)
		{
			this.DriveList.Text = defDrive;
			this.m_drive = defDrive;
        }

        /// <summary>
        /// Drives are appended to whatever the list already holds; nothing is cleared first.
        /// </summary>
        public void resetDrive()
        {
            List<string> driveList = m_ecrCtrl.getSdcardDriveList();

            foreach (string drive in driveList)
			{
                DriveList.Items.Add(drive);
			}

            // With no folder selected, setSelectPath yields null until the user picks one.
            FolderList.SelectedIndex = -1;
        }

        /// <summary>
        /// Needs a selected drive, asks for a name in MakeSDCardFolderForm, validates it, then
        /// creates it; the dialog stays open afterwards.
        /// </summary>
        private void NewFolderBtn_Click(object sender, EventArgs e)
        {
            string selectDrive = DriveList.Text;
            if (DriveList.SelectedIndex < 0)
            {
                string message = Resources.ERR_NO_SD_DRIVE;
                string caption = Application.ProductName;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBoxIcon icon = MessageBoxIcon.Error;
                
                MessageBox.Show(message, caption, buttons, icon);

                return;
            }

            MakeSDCardFolderForm subForm = new MakeSDCardFolderForm();

            if (subForm.ShowDialog() == DialogResult.OK)
            {
                string newFolder = subForm.strNewFolderName;
                // Both a rejected name and a failed creation show the same error and return before
                // the folder list is refreshed.
                if (!m_ecrCtrl.isValidUserFolderName(selectDrive, newFolder))
                {
                    string message = Resources.ERR_ADD_USER_FOLDER;
                    string caption = Application.ProductName;
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Error;

                    MessageBox.Show(message, caption, buttons, icon);

                    return;
                }

                if (m_ecrCtrl.createUserFolder(selectDrive, newFolder) == false)
                {
                    string message = Resources.ERR_ADD_USER_FOLDER;
                    string caption = Application.ProductName;
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Error;

                    MessageBox.Show(message, caption, buttons, icon);

                    return;
                }

                // Reloading clears FolderList, so any earlier folder selection is lost.
                getSdcardUserFolderList(selectDrive);

                this.m_drive = selectDrive;
                // m_action keeps NEW_FOLDER even if the user later cancels, so the caller can tell
                // a folder was created.
                this.m_action = NEW_FOLDER;
            }
        }
        
        private void DriveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DriveList.SelectedIndex < 0)
            {
                return;
            }

            string selectDrive = DriveList.Text;
            // Only one-character drive text is accepted: "E" loads its folders, while "E:" has
            // length 2 and leaves the folder list unchanged.
            if ((null == selectDrive) || (1 != selectDrive.Length))
            {
                return;
            }

            getSdcardUserFolderList(selectDrive);
        }

        /// <summary>
        /// Replaces the folder list with only the last path segment of each entry, for example a
        /// path ending in "\SHOP1" shows "SHOP1"; makeUserFolderPath later rebuilds the full path
        /// from drive and name.
        /// </summary>
        private void getSdcardUserFolderList(string selectDrive)
        {
            List<string> folderList = m_ecrCtrl.getSdcardUserFolderList(selectDrive);

            FolderList.Items.Clear();

            foreach (string folderPath in folderList)
            {
                FolderList.Items.Add(Path.GetFileName(folderPath));
            }
        }

        /// <summary>
        /// Both lists need a selection; otherwise m_path is null and m_drive keeps its old value.
        /// </summary>
        private void setSelectPath()
        {
            if ((DriveList.SelectedIndex < 0) || (FolderList.SelectedIndex < 0))
            {
                m_path = null;
                return;
            }

            this.m_drive = DriveList.Text;
            m_path = m_ecrCtrl.makeUserFolderPath(this.m_drive, FolderList.Text);
        }

        public string getSelectPath()
        {
            return m_path;
        }
        public string getSelectDrive()
        {
            return m_drive;
        }
      
        /// <summary>
        /// Only visible in RUN_MENU. With no folder selected it shows an error and returns;
        /// answering No to the confirmation returns with the dialog still open and m_action
        /// unchanged.
        /// </summary>
        private void ImportBtn_Click(object sender, EventArgs e)
        {
            setSelectPath();

            if (getSelectPath() == null)
            {
                string message = Resources.ERR_NO_IMPORT_FOLDER;
                string caption = Application.ProductName;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBoxIcon icon = MessageBoxIcon.Error;

                MessageBox.Show(message, caption, buttons, icon);

                return;
            }
            
			{
	            string message = Resources.MSG_CONFIRM_IMPORT;
	            string caption = Application.ProductName;
	            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
	            MessageBoxIcon icon = MessageBoxIcon.Warning;
	
                if (System.Windows.Forms.DialogResult.No == MessageBox.Show(message, caption, buttons, icon))
                {
                    return;
                }
			}

            // Set only after the user answers Yes, just before the dialog closes.
            m_action = IMPORT;

            // OK
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Same flow as ImportBtn_Click, with export messages and the EXPORT action.
        /// </summary>
        private void ExportBtn_Click(object sender, EventArgs e)
        {
            setSelectPath();

            if (getSelectPath() == null)
            {
                string message = Resources.ERR_NO_EXPORT_FOLDER;
                string caption = Application.ProductName;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBoxIcon icon = MessageBoxIcon.Error;

                MessageBox.Show(message, caption, buttons, icon);

                return;
            }

			{
	            string message = Resources.MSG_CONFIRM_EXPORT;
	            string caption = Application.ProductName;
	            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
	            MessageBoxIcon icon = MessageBoxIcon.Warning;
	
				if (System.Windows.Forms.DialogResult.No == MessageBox.Show(message, caption, buttons, icon))
                {
                    return;
                }
			}

            m_action = EXPORT;

            // OK
            this.DialogResult = DialogResult.OK;
        }

        public string getButtonAction()
        {
            return m_action;
        }
        //QuickBooksリストを返すメソッド
        public List<string> getQuickBooksList(){            
            // Returns the field itself, which is filled only by a confirmed RUN_QUICKIMPORT
            // selection that found entries.
            return m_QuickBooksSendList;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Runs first so that every mode's null check sees the current selections.
            setSelectPath();

            switch (m_mode)
            {
                // RUN_MENU hides OkBtn; if reached, it closes with OK without setting m_action.
                case RUN_MENU:
                    break;
                case RUN_IMPORT:
                    if (getSelectPath() == null)
                    {
                        string message = Resources.ERR_NO_IMPORT_FOLDER;
                        string caption = Application.ProductName;
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        MessageBoxIcon icon = MessageBoxIcon.Error;

                        MessageBox.Show(message, caption, buttons, icon);

                        return;
                    }

					{
						string message = Resources.MSG_CONFIRM_IMPORT;
						string caption = Application.ProductName;
						MessageBoxButtons buttons = MessageBoxButtons.YesNo;
						MessageBoxIcon icon = MessageBoxIcon.Warning;
						
						if (System.Windows.Forms.DialogResult.No == MessageBox.Show(message, caption, buttons, icon))
						{
							return;
						}
					}

                    m_action = IMPORT;
                    break;
                // 【QuickBooksインポート】 実行の場合
                case RUN_QUICKIMPORT:
                    // Here the null check only confirms both lists are selected; the quick-import
                    // branch replaces m_path further down.
                    if(getSelectPath() == null) {
                        string message = Resources.ERR_NO_IMPORT_FOLDER;
                        string caption = Application.ProductName;
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        MessageBoxIcon icon = MessageBoxIcon.Error;

                        MessageBox.Show(message, caption, buttons, icon);

                        return;
                    }

					{
						//getSdcardQuickBooksFolderを使用して取得結果を格納するためには、
						//前段でドライブまで取得するのは二度手間であるため、
						//ここで再度ドライブを取得している。
                        string selectDrive = DriveList.Text;
						// Uses makeQuickBooksFolderPath, not makeUserFolderPath; the entry list is
						// read from this path before getSdcardQuickBooksFolder transforms it into
						// the value stored in m_path.
						string path = m_ecrCtrl.makeQuickBooksFolderPath(selectDrive, FolderList.Text);

                        //選択したフォルダより、QuickBooksリストのデータを取得する
						List<string> folderList = m_ecrCtrl.getSdcardQuickBooksFolderList(path);
                        
                        path = m_ecrCtrl.getSdcardQuickBooksFolder(path);

						// With no entries, m_path keeps the value from setSelectPath and the
						// QuickBooks list is left unchanged.
						if(folderList.Count == 0) 
						{
							string message = Resources.ERR_SD_SALE_NOTODAY;
							string caption = Application.ProductName;
							MessageBoxButtons buttons = MessageBoxButtons.OK;
							MessageBoxIcon icon = MessageBoxIcon.Error;
							
							MessageBox.Show(message, caption, buttons, icon);
							
							return;
						}
                        
                        // Both are stored before the confirmation, so answering No leaves them set
                        // while m_action stays unchanged.
                        this.m_path = path;
                        m_QuickBooksSendList = folderList;

						{
							string message = Resources.MSG_CONFIRM_IMPORT;
							string caption = Application.ProductName;
							MessageBoxButtons buttons = MessageBoxButtons.YesNo;
							MessageBoxIcon icon = MessageBoxIcon.Warning;
							
							if (System.Windows.Forms.DialogResult.No == MessageBox.Show(message, caption, buttons, icon))
							{
								return;
							}
						}
					}

					m_action = IMPORT;
                    break;
                // Same flow as ExportBtn_Click: error if no folder, Yes/No confirmation, then
                // EXPORT.
                case RUN_EXPORT:
                    if (getSelectPath() == null)
                    {
                        string message = Resources.ERR_NO_EXPORT_FOLDER;
                        string caption = Application.ProductName;
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        MessageBoxIcon icon = MessageBoxIcon.Error;

                        MessageBox.Show(message, caption, buttons, icon);

                        return;
                    }

					{
						string message = Resources.MSG_CONFIRM_EXPORT;
						string caption = Application.ProductName;
						MessageBoxButtons buttons = MessageBoxButtons.YesNo;
						MessageBoxIcon icon = MessageBoxIcon.Warning;
						
						if (System.Windows.Forms.DialogResult.No == MessageBox.Show(message, caption, buttons, icon))
						{
							return;
						}
					}

                    m_action = EXPORT;
                    break;
            }

            // Ok
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Like setSelectPath, sets m_path to null unless both lists have a selection; otherwise it
        /// copies the selected drive into m_drive.
        /// </summary>
        private void ChkDeptTranPath()
        {
            if ((DriveList.SelectedIndex < 0) || (FolderList.SelectedIndex < 0))
            {
                m_path = null;
                return;
            }

            {
                this.m_drive = DriveList.Text;
                m_path = m_ecrCtrl.makeUserFolderPath(this.m_drive, FolderList.Text);

                m_path = "";
            }
        }
    }
}
