using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EcrDataCtrl;
using PC_Link.Properties;

using FILE = EcrDataCtrl.Format.FILE;
using TABLE = EcrDataCtrl.Format.TABLE;

namespace PC_Link
{
    /// <summary>
    /// Library defined for using Application's Main Form
    /// </summary>
    public partial class MainForm : Form
    {
		#region event handler

		/// <summary>
		/// Closing runs in a fixed order: settings save, data folder check, commit of the visible
		/// tab, deletion helpers, then saving all tab data. Every path that keeps the form open
		/// sets e.Cancel to true and resets _exitFlag to false.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is allowed by default, and each failure branch below turns it back off.
			e.Cancel = false;
			// Set before IsInputError runs, because IsInputError skips the logo and backup/restore
			// path errors while _exitFlag is true. A bad backup path therefore never blocks
			// closing.
			this._exitFlag = true;

			// A forced exit closes without sanitizing, checking or saving anything.
			if (this._forceExit)
			{
				return;
			}

			// Sanitizing runs before IsInputError reads the edits' bOutOfRange flags.
			this.inputSanitize();

			// Cancelling leaves the form open, and resetting _exitFlag makes later checks include
			// the path errors again.
			if (this.IsInputError() == true)
			{
				e.Cancel = true;
				this._exitFlag = false;
				return;
			}

			// Settings are saved before any tab data, so they persist even when the data steps
			// below fail or the user cancels.
			this._ecrSettingData.Save();

			// The data folder may not exist yet, and it has to exist before the per-tab saves
			// write into it.
			try
			{
				if (!Directory.Exists(this._ecrSettingData.DataFolder))
				{
					Directory.CreateDirectory(this._ecrSettingData.DataFolder);
				}
			}
			catch (Exception)
			{
				// Yes closes the form without committing or saving any tab data. No keeps the form
				// open.
				DialogResult r = MessageBox.Show(Resources.ERR_FILE_SAVE_AND_EXIT, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
				if (r == DialogResult.No)
				{
					e.Cancel = true;
					this._exitFlag = false;
					return;
				}
				return;
			}

			// A false result from committing the visible tab's edits cancels the close. An unknown
			// tab index such as -1 also returns false.
			if (!this.updateTabData())
			{
				e.Cancel = true;
				this._exitFlag = false;
				return;
			}

			// This runs after the commit above, so the three helpers see the lists as they stand
			// after the last edit.
			this.deleteXmlFileIfNoData();

			try
			{
				// With false, a save exception reaches the catch below, which offers the Yes/No
				// exit prompt instead of the plain error box.
				this.saveAllTabData(false);
			}
			catch (Exception)
			{
				// Yes lets the close go on, keeping whatever was written before the failing save.
				DialogResult r = MessageBox.Show(Resources.ERR_FILE_SAVE_AND_EXIT, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
				if (r == DialogResult.No)
				{
					e.Cancel = true;
					this._exitFlag = false;
					return;
				}
			}
		}

        /// <summary>
        /// Saves five data sets in a fixed order, and the first exception stops the rest. With
        /// bCatchExp true the error is shown as ERR_SAVE_FILE and swallowed; with false it is
        /// rethrown to the caller. For example, if saveClerkData throws, dept and PLU are already
        /// written, but logo text and tax are not.
        /// </summary>
        private void saveAllTabData(bool bCatchExp)
        {
            try
            {
                this.saveDeptData();
                this.savePluEanData();
                this.saveClerkData();
                this.saveLogoTextData();
                this.saveTaxData();
            }
            catch (Exception e)
            {
                // menu_Open_Click and menu_Setting_Click pass true. FormClosing passes false so
                // that it can ask whether to exit anyway.
                if (bCatchExp == true)
                {
                    MessageBox.Show(
                                Resources.ERR_SAVE_FILE,
                                Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    throw e;
                }
            }
        }

		/// <summary>
		/// Only the Dept, PLU and Clerk delete helpers run here. Logo text and tax have none in
		/// this sequence.
		/// </summary>
		private void deleteXmlFileIfNoData()
		{
			this.deleteDeptXmlFileIfNoDept();
			this.deletePluXmlFileIfNoPlu();
			this.deleteClerkXmlFileIfNoClerk();
		}

		/// <summary>
		/// Nothing is done after the form has closed.
		/// </summary>
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// Update value which was edited by user.
		/// </summary>
		/// <returns>result</returns>
		private bool updateTabData()
		{
			// Uses the tab shown now. SelectedIndexChanged instead passes the stored index of the
			// tab being left.
			return this.updateTabData(this.OperationSelectTabCtrl.SelectedIndex);
		}

		/// <summary>
		/// Update value which was edited by user.
		/// </summary>
		/// <param name="index">target tab index</param>
		/// <returns>result</returns>
		private bool updateTabData(int index)
		{
			// Stays true for tabs 3 and 5, whose update results are not read, and for tabs 4 and
			// 6, which have nothing to commit. Only tabs 0 to 2 can report a failed commit.
			bool r = true;

			switch (index)
			{
			case 0:// DeptTab
				// The stored list index names the row whose edit fields are written back into the
				// in-memory data.
				r = this.DeptUpdateCurrentData(this._nCurrentDeptListIndex);
				break;
			case 1:// PluEanTab
				r = this.PluEanUpdateCurrentData(this._nCurrentPluEanListIndex);
				break;
			case 2:// ClerkTab
				r = this.ClerkUpdateCurrentData(this._nCurrentClerkListIndex);
				break;
            case 3:// LogoTab
				this.LogoTextUpdateCurrentData();
				break;
            case 5:// TaxTab
                this.TaxUpdateCurrentData(this._nCurrentTaxListIndex);
                break;
            case 4:
                break;
            case 6:
                break;
            default:
				// Any index outside 0 to 6 returns false, for example -1 when no tab is selected.
				r = false;
				break;
			}

			return r;
		}

		/// <summary>
		/// Eventhandler of "SelectingTab" event of TabControl
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void OperationSelectTabCtrl_Deselecting(object sender, TabControlCancelEventArgs e)
		{
			// Leaving a tab is blocked while any input error exists, so the tab holding the bad
			// value stays in front.
			if (this.IsInputError() == true)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Check whether any input is in error
		/// </summary>
		public bool IsInputError()
		{
			// The check has three tiers. The range flags of seven numeric edits and the two tax
			// grid flags come first. The file path flags count only while not exiting. TaxDataChk
			// runs last. DeptGroupNoEdit, DeptCommissionNoEdit and PluEanCommissionNoEdit are
			// sanitized by inputSanitize but not tested here.
			if (this.DeptPriceEdit.bOutOfRange == true ||
				this.DeptHaloColumnEdit.bOutOfRange == true ||
				this.PluEanPrice1Edit.bOutOfRange == true ||
                this.PluEanDeptNoEdit.bOutOfRange == true ||
				this.ClerkPassCodeEdit.bOutOfRange == true ||
				this.TaxRateEdit.bOutOfRange == true ||
				this.TaxCycleEdit.bOutOfRange == true ||
				this.TaxAmountGridErr == true ||
                this.TaxGridErr == true)
			{
				return true;
			}

			// During closing, _exitFlag is true, so the logo, backup and restore path errors are
			// ignored.
			if (this._exitFlag == false)
			{
				if (this._bLogoHeaderFilePathError == true || this._bLogoFooterFilePathError == true ||
					this._bBackupFilePathError == true || this._bRestoreFilePathError == true)
				{
					return true;
				}
			}

			// Reached only when no earlier error was found. Every call with a nonzero result shows
			// the tax table message box, so each handler that calls IsInputError can show it.
			if (TaxDataChk() != 0)
			{
                MessageBox.Show(Resources.ERR_TAX_TABELE, "Table Tax", MessageBoxButtons.OK, MessageBoxIcon.None);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Eventhandler of "SelectedIndexChanged" event
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void OperationSelectTabCtrl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex already points at the new tab when this fires, so the stored index is
			// used to commit the tab being left. The result is not checked.
			this.updateTabData(this._nCurrentTabPageIndex);

			// The stored index drives the next switch and every menu dispatch in this form.
			this._nCurrentTabPageIndex = this.OperationSelectTabCtrl.SelectedIndex;
			// The third top menu item is enabled only on tabs 0 to 2.
			if ((this._nCurrentTabPageIndex == 0) || (1 == this._nCurrentTabPageIndex) || (2 == this._nCurrentTabPageIndex))
            {
				this.MainMenu.Items[2].Enabled = true;
			}
			else
			{
				this.MainMenu.Items[2].Enabled = false;
			}
		}

		/// <summary>
		/// Eventhandler of "DropDownOpening" event of close button
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menuTop_File_DropDownOpening(object sender, EventArgs e)
		{
			// Sanitizing first means the range flags read by IsInputError below reflect the
			// current text.
			this.inputSanitize();

			// On the tax tab, the grid is disabled and re-enabled before the error check reads
			// TaxGridErr and TaxAmountGridErr.
			if (this._nCurrentTabPageIndex == 5 && this.TaxGrid1.Enabled == true)
			{
				this.TaxGrid1.Enabled = false;
				this.TaxGrid1.Enabled = true;
			}

			// Runs before IsInputError, which reads the logo header path error flag.
			this.updateLogoImage1();

			if (this.IsInputError() == true)
			{
				// On any error, every File menu item is disabled and focus moves to the first edit
				// that is out of range, with its message shown.
				foreach (ToolStripItem child in this.menuTop_File.DropDownItems)
				{
					child.Enabled = false;
				}
				this.setForcusToErrorCtrl();
			}
			else
			{
				// Items are re-enabled each time, because an earlier opening may have disabled
				// them.
				foreach (ToolStripItem child in this.menuTop_File.DropDownItems)
				{
					child.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Eventhandler of "Open" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menu_Open_Click(object sender, EventArgs e)
		{
			// Opens a folder picker and switches the data folder. The user chooses whether to load
			// XML data from the new folder or to save the current data into it.
			if (this.IsInputError() == true)
			{
				return;
			}

			// An empty DataFolder leaves the picker at its own default path.
			if (this._ecrSettingData.DataFolder.Length != 0)
			{
				this.folderBrowserDialog1.SelectedPath = this._ecrSettingData.DataFolder;
			}

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // Picking the current folder changes nothing and saves nothing.
                if (this._ecrSettingData.DataFolder == folderBrowserDialog1.SelectedPath)
                {
                    return;
                }

				try
				{
					// A dummy file is created and deleted to test that the folder is writable. If
					// either step throws, the folder is rejected and the settings stay unchanged.
					System.IO.File.Create(folderBrowserDialog1.SelectedPath + "\\PC-TOOL.dmy").Close();
					System.IO.File.Delete(folderBrowserDialog1.SelectedPath + "\\PC-TOOL.dmy");
				}
				catch
				{
					MessageBox.Show(Resources.ERR_ADD_USER_FOLDER, Resources.MSG_ERROR_DIALOG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

                // Only .xml files directly in the folder count. If there are none, loadWhere stays
                // No and the current data is saved into the new folder without asking.
                string[] files = System.IO.Directory.GetFiles(folderBrowserDialog1.SelectedPath, "*.xml");
				DialogResult loadWhere = DialogResult.No;
				if ((files.Length != 0))
				{
					loadWhere = MessageBox.Show(Resources.MSG_FOLDER_DATA_LOAD, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}

                string oldFolder = this._ecrSettingData.DataFolder;
                // The new folder is assigned before prepareAllData or saveAllTabData runs, so both
                // work against it. The catch restores oldFolder.
                this._ecrSettingData.DataFolder = folderBrowserDialog1.SelectedPath;
                if (loadWhere == DialogResult.Yes)
				{
					try
					{
						// If loading fails, the old folder and its data are put back and the
						// method returns before Save, so nothing is saved into the new folder.
						this.prepareAllData();
						this.setAllTabData();
					}
					catch (Exception)
					{
						this._ecrSettingData.DataFolder = oldFolder;
						this.prepareAllData();
						this.setAllTabData();
						// The fixed code 99 is formatted into the ERR_APPLICATION message.
						MessageBox.Show(
							string.Format(Resources.ERR_APPLICATION, 99),
							Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				else
				{
                	this._ecrSettingData.DataFolder = folderBrowserDialog1.SelectedPath;

					// Save errors are shown and swallowed, so the settings below still record the
					// new folder.
					this.saveAllTabData(true);
				}

                this._ecrSettingData.Save();
            }
		}

		/// <summary>
		/// Eventhandler of "Import" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void Import_Btn_Click(object sender, EventArgs e)
		{
			// Commits the visible tab, opens the SD dialog, and imports into the data set of the
			// current tab only.
			if (this.IsInputError() == true)
			{
				return;
			}

			// The commit result is ignored, since input errors were already ruled out above.
			this.updateTabData();

			// Logo setting information refreshed
			this.LogoUpdateCurrentData();

			SDCardIOForm ioForm;
			// The sales tab opens the dialog in mode 3, whose QuickBooks file list case 6 reads.
			// Every other tab uses mode 1.
			if (this._nCurrentTabPageIndex == 6)
			{
				ioForm = new SDCardIOForm(this.m_ecrDataCtrl, 3);
			}
			else
			{
				ioForm = new SDCardIOForm(this.m_ecrDataCtrl, 1);
			}

            // Preselects the drive remembered from the last SD operation.
            if (!String.IsNullOrEmpty(this._ecrSettingData.Data.SdDrive))
            {
                ioForm.setDefaultDrive(this._ecrSettingData.Data.SdDrive);
            }

            DialogResult r = ioForm.ShowDialog();

			// Both OK and the IMPORT action are required. Any other outcome only disposes the
			// dialog.
			if (r == DialogResult.OK && ioForm.getButtonAction() == SDCardIOForm.IMPORT)
			{
				string path = ioForm.getSelectPath();

                // The chosen drive is stored in the settings data and written at the next Save.
                this._ecrSettingData.Data.SdDrive = ioForm.getSelectDrive();

				// The form is disabled with a wait cursor during the import. Both the failure path
				// and the success path restore them.
				this.Enabled = false;
				Cursor.Current = Cursors.WaitCursor;

				FILE dept = null;
				FILE plu = null;
				FILE clerk = null;
				FILE log = null;
                TABLE tax = null;

				// Starts false, so tab 4, which has no case, always ends in the ERR_SD_IMPORT
				// message.
				bool success = false;
				switch (this._nCurrentTabPageIndex)
				{
				case 0:
					// Import Dept 
					success = this.m_ecrDataCtrl.importSdCardDeptdt(path, ref dept);
					if (success == true)
					{
						if (dept != null)
						{
							// A file whose first block has zero records clears the field to null,
							// so the list is treated as empty. A successful import that returns
							// null keeps the previous m_file_DEPT.
							if (dept.Block[0].Record.GetLength(0) == 0)
							{
								this.m_file_DEPT = null;
							}
							else
							{
								this.m_file_DEPT = dept;
							}
						}

						this.setDeptTabData();
					}
					break;
				case 1:
					// Import PluEan
					success = this.m_ecrDataCtrl.importSdCardPludt(path, ref plu);
					if (success == true)
					{
						if (plu != null)
						{
							if (plu.Block[0].Record.GetLength(0) == 0)
							{
								this.m_file_PLUEAN = null;
							}
							else
							{
								this.m_file_PLUEAN = plu;
							}
						}

						this.setPluEanTabData();
					}
					break;
				case 2:
					// Import Clerk
					success = this.m_ecrDataCtrl.importSdCardClerkdt(path, ref clerk);
					if (success == true)
					{
						if (clerk != null)
						{
							if (clerk.Block[0].Record.GetLength(0) == 0)
							{
								this.m_file_CLERK = null;
							}
							else
							{
								this.m_file_CLERK = clerk;
							}

							// Unlike Dept and PluEan, the Clerk tab is refreshed only when the
							// import returned a file.
							this.setClerkTabData();
						}
					}
					break;
				case 3:
					// Import Logo 
					success = this.m_ecrDataCtrl.importSdCardLogodt(path, ref log);
					if (success == true)
					{
						if (log != null)
						{
							// Logo text has no zero-record check, so any returned file replaces
							// the current one.
							this.m_file_LOGOTEXT = log;
							this.setLogoTextTabData();
						}
					}
					break;
                case 5:
                    // import Tax_table 
                    success = this.m_ecrDataCtrl.importSdCardTaxTb(path, ref tax);
                    if (success == true)
                    {
                        if (tax != null)
                        {
                            // When checkTaxData rejects the table, the stored table is dropped,
                            // TaxDataIni resets the tax data, and success becomes false. The tab
                            // is still refreshed before the error message appears.
                            if (this.checkTaxData(tax))
                            {
                                this.m_table_TAX = tax;
                            }
                            else
                            {
                                this.m_table_TAX = null;
                                this.TaxDataIni();
                                success = false;
                            }
                            // -1 clears the selected tax row before the tab is rebuilt.
                            this._nCurrentTaxListIndex = -1;
                            this.setTaxTabData();
                        }
                    }
                    break;
                case 6:
                    // Sales: the files picked in mode 3 are posted as the QuickBooks button posts
                    // them; the export form reports its own result.
                    ExportSalesForm expSales = new ExportSalesForm(ioForm.getQuickBooksList());
                    expSales.AccountNameSet(this._ecrSettingData.Data.AccountName);
                    expSales.CustomerNameSet(this._ecrSettingData.Data.CustomerName);
                    expSales.ShowDialog();
                    this._ecrSettingData.Data.AccountName = expSales.AccountNameGet();
                    this._ecrSettingData.Data.CustomerName = expSales.CustomerNameGet();
                    expSales.Dispose();
                    // The sales case always counts as a success here.
                    success = true;
                    break;
				}

				// The failure path restores the form and disposes the dialog itself, then returns
				// early.
				if (success == false)
				{
					MessageBox.Show(Resources.ERR_SD_IMPORT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.Enabled = true;
					Cursor.Current = Cursors.Default;
					ioForm.Dispose();
					return;
				}
				this.Enabled = true;
				Cursor.Current = Cursors.Default;
			}
			// Reached after a successful import or when the dialog did not return OK with IMPORT.
			ioForm.Dispose();
		}

		/// <summary>
		/// Eventhandler of "Export" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void Export_Btn_Click(object sender, EventArgs e)
		{
			if (this.IsInputError() == true)
			{
				return;
			}

			this.updateTabData();

			// Logo setting information refreshed
			this.LogoUpdateCurrentData();

			// Mode 2 opens the dialog for export.
			SDCardIOForm ioForm = new SDCardIOForm(this.m_ecrDataCtrl, 2);

            if (!String.IsNullOrEmpty(this._ecrSettingData.Data.SdDrive))
            {
                ioForm.setDefaultDrive(this._ecrSettingData.Data.SdDrive);
            }

			DialogResult r = ioForm.ShowDialog();

			if (r == DialogResult.OK && ioForm.getButtonAction() == SDCardIOForm.EXPORT)
			{
				string path = ioForm.getSelectPath();

                this._ecrSettingData.Data.SdDrive = ioForm.getSelectDrive();

				this.Enabled = false;
				Cursor.Current = Cursors.WaitCursor;
				// Starts true, so a null data set for the current tab, or the sales tab with no
				// case, counts as success with nothing written.
				bool success = true;

				switch (this._nCurrentTabPageIndex)
				{
				case 0:
					// Export Dept 
					if (this.m_file_DEPT != null)
					{
						success = this.m_ecrDataCtrl.exportSdCardDeptdt(this.m_file_DEPT, path);
					}
					break;
				case 1:
					// Export PluEan 
					if (this.m_file_PLUEAN != null)
					{
						success = this.m_ecrDataCtrl.exportSdCardPludt(this.m_file_PLUEAN, path);
					}
					break;
				case 2:
					// Export Clerk
					if (this.m_file_CLERK != null)
					{
						success = this.m_ecrDataCtrl.exportSdCardClerkdt(this.m_file_CLERK, path);
					}
					break;
				case 3:
					// Export Logo
					if (this.m_file_LOGOTEXT != null)
					{
						success = this.m_ecrDataCtrl.exportSdCardLogodt(this.m_file_LOGOTEXT, path);
					}
					break;
				case 4:
					// Export Logo
					if ((this.m_table_LOGO1 != null) && (this._headerLogoEnable == true))
					{
						success = this.m_ecrDataCtrl.exportSdCardTmLog1Tb(this.m_table_LOGO1, path);
					}
					break;
                case 5:
                    // Export Tax_Table 
                    if (this.m_table_TAX != null)
                    {
                        success = this.m_ecrDataCtrl.exportSdCardTaxTb(this.m_table_TAX, path);
                    }
                    break;
				}

				// A failed export shows ERR_SD_EXPORT. The form and cursor are restored on both
				// paths.
				if (success == false)
				{
					MessageBox.Show(Resources.ERR_SD_EXPORT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.Enabled = true;
					Cursor.Current = Cursors.Default;
				}
				this.Enabled = true;
				Cursor.Current = Cursors.Default;
			}
			ioForm.Dispose();
		}

        /// <summary>
        /// Eventhandler of "ExportAndImport" menu clicked
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event handler</param>
        private void menu_ExportImport_Click(object sender, EventArgs e)
        {
            // Mode 0 opens a dialog that imports or exports every data set at once, whatever tab
            // is shown.
            if (this.IsInputError() == true)
            {
                return;
            }

            this.updateTabData();

            // Logo setting information refreshed
            this.LogoUpdateCurrentData();

            SDCardIOForm ioForm = new SDCardIOForm(this.m_ecrDataCtrl, 0);

            if (!String.IsNullOrEmpty(this._ecrSettingData.Data.SdDrive))
            {
                ioForm.setDefaultDrive(this._ecrSettingData.Data.SdDrive);
            }

            DialogResult r = ioForm.ShowDialog();

            if (r == DialogResult.OK)
            {
                if (ioForm.getButtonAction() == SDCardIOForm.IMPORT)
                {
                    string path = ioForm.getSelectPath();

                    this._ecrSettingData.Data.SdDrive = ioForm.getSelectDrive();

                    this.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;

                    FILE dept = null;
                    FILE plu = null;
                    FILE clerk = null;
                    FILE log = null;
                    TABLE tax = null;
                    bool success = false;
                    bool bPluSucc = false;
                    bool bLogSucc = false;
                    bool bTaxSucc = false;
                    // All five imports are attempted independently in the order dept, PLU, logo
                    // text, tax, clerk, and one failure does not stop the others.
                    bool bClkSucc = false;
                    // Import Dept 
                    success = this.m_ecrDataCtrl.importSdCardDeptdt(path, ref dept);

                    // Import PluEan 
                    bPluSucc = this.m_ecrDataCtrl.importSdCardPludt(path, ref plu);
                    
                    // Import Logo 
                    bLogSucc = this.m_ecrDataCtrl.importSdCardLogodt(path, ref log);
                    
                    // import Tax_table 
                    bTaxSucc = this.m_ecrDataCtrl.importSdCardTaxTb(path, ref tax);
                    
                    // Import Clerk  
                    bClkSucc = this.m_ecrDataCtrl.importSdCardClerkdt(path, ref clerk);

                    // The error appears only when all five fail. For example, if only dept
                    // succeeds, the other results are applied below through their null checks,
                    // without any message.
                    if ((success == false) && (bPluSucc == false) && (bLogSucc == false) && (bTaxSucc == false) && (bClkSucc == false))
                    {
                        MessageBox.Show(Resources.ERR_SD_IMPORT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Enabled = true;
                        Cursor.Current = Cursors.Default;
                        ioForm.Dispose();
                        return;
                    }

                    // Each data set is applied when its result is non-null, whatever its own
                    // success flag says.
                    if (dept != null)
                    {
                        if (dept.Block[0].Record.GetLength(0) == 0)
                        {
                            this.m_file_DEPT = null;
                        }
                        else
                        {
                            this.m_file_DEPT = dept;
                        }

                        this.setDeptTabData();
                    }

                    if (plu != null)
                    {
                        if (plu.Block[0].Record.GetLength(0) == 0)
                        {
                            this.m_file_PLUEAN = null;
                        }
                        else
                        {
                            this.m_file_PLUEAN = plu;
                        }

                        this.setPluEanTabData();
                    }

                    if (clerk != null)
                    {
                        if (clerk.Block[0].Record.GetLength(0) == 0)
                        {
                            this.m_file_CLERK = null;
                        }
                        else
                        {
                            this.m_file_CLERK = clerk;
                        }

                        this.setClerkTabData();
                    }

                    if (log != null)
                    {
                        this.m_file_LOGOTEXT = log;
                        this.setLogoTextTabData();
                    }

                    // Unlike the single-tab import, a tax table that checkTaxData rejects resets
                    // the tax data without reporting an error.
                    if (tax != null)
                    {
                        if (this.checkTaxData(tax))
                        {
                            this.m_table_TAX = tax;
                        }
                        else
                        {
                            this.m_table_TAX = null;
                            this.TaxDataIni();
                        }
                        this._nCurrentTaxListIndex = -1;
                        this.setTaxTabData();
                    }
                    this.Enabled = true;
                    Cursor.Current = Cursors.Default;
                }
                else if (ioForm.getButtonAction() == SDCardIOForm.EXPORT)
                {
                    string path = ioForm.getSelectPath();

                    this._ecrSettingData.Data.SdDrive = ioForm.getSelectDrive();

                    this.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;
                    // The exports are chained on success. The first failure skips every later one,
                    // for example a PLU failure leaves clerk, logo and tax unwritten while the
                    // dept export stays on the card.
                    bool success = true;

                    // Export Dept 
                    if (success && (this.m_file_DEPT != null))
                    {
                        success = this.m_ecrDataCtrl.exportSdCardDeptdt(this.m_file_DEPT, path);
                    }

                    // Export PluEan 
                    if (success && (this.m_file_PLUEAN != null))
                    {
                        success = this.m_ecrDataCtrl.exportSdCardPludt(this.m_file_PLUEAN, path);
                    }

                    // Export Clerk
                    if (success && (this.m_file_CLERK != null))
                    {
                        success = this.m_ecrDataCtrl.exportSdCardClerkdt(this.m_file_CLERK, path);
                    }

                    // Export Logo
                    if (success && (this.m_file_LOGOTEXT != null))
                    {
                        success = this.m_ecrDataCtrl.exportSdCardLogodt(this.m_file_LOGOTEXT, path);
                    }

                    // Export Logo
                    if (success && (this.m_table_LOGO1 != null) && (this._headerLogoEnable == true))
                    {
                        success = this.m_ecrDataCtrl.exportSdCardTmLog1Tb(this.m_table_LOGO1, path);
                    }

                    // Export Tax_Table 
                    if (success && (this.m_table_TAX != null))
                    {
                        success = this.m_ecrDataCtrl.exportSdCardTaxTb(this.m_table_TAX, path);
                    }

                    if (success == false)
                    {
                        MessageBox.Show(Resources.ERR_SD_EXPORT, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Enabled = true;
                        Cursor.Current = Cursors.Default;
                    }
                    this.Enabled = true;
                    Cursor.Current = Cursors.Default;
                }
            }
            else if (ioForm.getButtonAction() == SDCardIOForm.NEW_FOLDER)
            {
                this._ecrSettingData.Data.SdDrive = ioForm.getSelectDrive();
            }
            ioForm.Dispose();
        }
		/// <summary>
		/// Eventhandler of "Setting" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menu_Setting_Click(object sender, EventArgs e)
		{
			if (this.IsInputError() == true)
			{
				return;
			}

			this.updateTabData();

			// SettingForm receives the live settings, and its edited copy is read back through
			// _editSettingData.
			SettingForm settingForm = new SettingForm(ref this._ecrSettingData);

			DialogResult r = settingForm.ShowDialog();

			if (r == DialogResult.OK)
			{
				bool needAskFolderChange = false;
				// A folder change is handled before the edited settings replace the live ones.
				if (this._ecrSettingData.DataFolder != settingForm._editSettingData.DataFolder)
				{
					needAskFolderChange = true;
				}

				if (needAskFolderChange == true)
				{
                	// The new folder is put into the live settings first, so prepareAllData or
                	// saveAllTabData below works against it.
                	this._ecrSettingData.DataFolder = settingForm._editSettingData.Data.DataFolder;
                    string[] files = System.IO.Directory.GetFiles(settingForm._editSettingData.Data.DataFolder, "*.xml");
                    DialogResult loadWhere = DialogResult.No;
                    if ((files.Length != 0))
					{
						loadWhere = MessageBox.Show(Resources.MSG_FOLDER_DATA_LOAD, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					}

                	if (loadWhere == DialogResult.Yes)
					{
						try
						{
							this.prepareAllData();
							this.setAllTabData();
						}
						catch (Exception)
						{
							// Unlike menu_Open_Click, a failed load is not rolled back. The folder
							// stays changed, and the edited settings are neither applied nor
							// saved.
							MessageBox.Show(
								string.Format(Resources.ERR_APPLICATION, 99),
								Application.ProductName,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							settingForm.Dispose();
							return;
						}
					}
					else
					{
						// Current data is saved into the new folder, and errors are shown and
						// swallowed.
						this.saveAllTabData(true);
					}
				}

                // The edited copy becomes the live settings and is saved. Communication is then
                // initialized again from it.
                this._ecrSettingData = settingForm._editSettingData;
                this._ecrSettingData.Save();
                this.initCommunication();
			}
			settingForm.Dispose();
		}

		/// <summary>
		/// Eventhandler of "Exit" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menu_Exit_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, which runs its own sanitize, check and save sequence.
			if (this.IsInputError() == true)
			{
				return;
			}

			this.Close();
		}

		/// <summary>
		/// Eventhandler of "Receive" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menu_Receive_Click(object sender, EventArgs e)
		{
			if (this.IsInputError() == true)
			{
				return;
			}
			// Tabs 4 and 6 have no receive action.
			switch (this._nCurrentTabPageIndex)
			{
			case 0:
				this.DeptImprotBtn_Click(sender, e);
				break;
			case 1:
				this.PluEanReceiveBtn_Click(sender, e);
				break;
			case 2:
				this.ClerkReceiveBtn_Click(sender, e);
				break;
			case 3:
				this.LogoTextReceiveBtn_Click(sender, e);
				break;
			case 5:
				this.TaxReceiveBtn_Click(sender, e);
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Eventhandler of "SelectAndSend" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menu_SelectAndSend_Click(object sender, EventArgs e)
		{
			if (this.IsInputError() == true)
			{
				return;
			}
			this.updateTabData();
			// Only tabs 0 and 1 can send a selection. On later tabs the PLU file is picked here
			// but the method then returns.
			FILE file = (this._nCurrentTabPageIndex == 0) ? this.m_file_DEPT : this.m_file_PLUEAN;
			// An empty list leaves its file null, and then there is nothing to choose from.
			if (this._nCurrentTabPageIndex > 1 || file == null)
			{
				return;
			}
			SendSelectForm sendForm = new SendSelectForm(ref this.m_ecrDataCtrl);
			if (this._nCurrentTabPageIndex == 0)
			{
				sendForm.SetDeptData(ref file, ref this._ecrSettingData);
			}
			else
			{
				sendForm.SetPluData(ref file, ref this._ecrSettingData);
			}
			sendForm.ShowDialog();
		}

		/// <summary>
		/// Eventhandler of "DropDownOpening" event of edit button
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menuTop_Exec_DropDownOpening(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Eventhandler of "DropDownOpening" event of edit button
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menuTop_Record_DropDownOpening(object sender, EventArgs e)
		{
			// Sanitizing first means the range flags read by IsInputError reflect the current
			// text.
			this.inputSanitize();

			if (this.IsInputError() == true)
			{
				foreach (ToolStripMenuItem child in this.menuTop_Record.DropDownItems)
				{
					child.Enabled = false;
				}
				this.setForcusToErrorCtrl();
				return;
			}
			else
			{
				foreach (ToolStripMenuItem child in this.menuTop_Record.DropDownItems)
				{
					child.Enabled = true;
				}
			}

			// The delete item follows whether a row is selected in the current tab's list. Other
			// tabs keep every item enabled.
			switch (this._nCurrentTabPageIndex)
			{
			case 0:
				this.menu_DeleteRecord.Enabled = (this.DeptList.SelectedIndices.Count == 0) ? false : true;
				break;
			case 1:
				this.menu_DeleteRecord.Enabled = (this.PluEanList.SelectedIndices.Count == 0) ? false : true;
				break;
			case 2:
				this.menu_DeleteRecord.Enabled = (this.ClerkList.SelectedIndices.Count == 0) ? false : true;
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Eventhandler of "NewRecord" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menu_NewRecord_Click(object sender, EventArgs e)
		{
			if (this.IsInputError() == true)
			{
				return;
			}

			switch (this._nCurrentTabPageIndex)
			{
			case 0:
				this.ctxmenu_DeptNewRecord_Click(sender, e);
				break;
			case 1:
				this.ctxmenu_PluEanNewRecord_Click(sender, e);
				break;
			case 2:
				this.ctxmenu_ClerkNewRecord_Click(sender, e);
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Eventhandler of "DeleteRecord" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
		private void menu_DeleteRecord_Click(object sender, EventArgs e)
		{
			// No input error check runs before deleting, unlike creating a new record.
			switch (this._nCurrentTabPageIndex)
			{
			case 0:
				this.ctxmenu_DeptDeleteRecord_Click(sender, e);
				break;
			case 1:
				this.ctxmenu_PluEanDeleteRecord_Click(sender, e);
				break;
			case 2:
				this.ctxmenu_ClerkDeleteRecord_Click(sender, e);
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Eventhandler of "About" menu clicked
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event handler</param>
        private void menuTop_About_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog();
            aboutForm.Dispose();
        }



		/// <summary>
		/// EcrDataCtrl Communication error event handler
		/// </summary>
		/// <param name="error">error</param>
		public static void EcrCommunicationErrorProc(EcrDataCtrl.EcrError error)
		{
			// A cancelled communication shows nothing. Register-side errors use ERR_COMMUNICATION
			// and every other source uses ERR_APPLICATION, both formatted with errCode.
			if (error.isCommunicationCancel() == true)
			{
				return;
			}

			if (error.isError() == true)
			{
				if (error.errSource == EcrError.ErrorSource.ERRSRC_REGISTER)
				{
					MessageBox.Show(
						string.Format(Resources.ERR_COMMUNICATION, error.errCode),
						Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(
						string.Format(Resources.ERR_APPLICATION, error.errCode),
						Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Move window event handler
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event handler</param>
		private void MainForm_Move(object sender, EventArgs e)
		{
			// Bounds are recorded only after initial positioning and only in the normal window
			// state, so minimized or maximized bounds are never stored.
			if ((true == this._bInitialPos) || (this.WindowState != FormWindowState.Normal))
			{
				return;
			}

			this._ecrSettingData.Data.Left = this.Left;
			this._ecrSettingData.Data.Top = this.Top;
			this._ecrSettingData.Data.Right = this.Right;
			this._ecrSettingData.Data.Bottom = this.Bottom;
		}

		/// <summary>
		/// Resize window event handler
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event handler</param>
		private void MainForm_Resize(object sender, EventArgs e)
		{
			// The same rule as MainForm_Move applies, so a resize and a move store identical
			// bounds.
			if ((true == this._bInitialPos) || (this.WindowState != FormWindowState.Normal))
			{
				return;
			}

			this._ecrSettingData.Data.Left = this.Left;
			this._ecrSettingData.Data.Top = this.Top;
			this._ecrSettingData.Data.Right = this.Right;
			this._ecrSettingData.Data.Bottom = this.Bottom;
		}
		#endregion

		#region public method

		/// <summary>
		/// Sanitize runs on ten numeric edits. The handlers call this before IsInputError reads
		/// their range flags.
		/// </summary>
		public void inputSanitize()
		{
			this.DeptPriceEdit.Sanitize();
			this.DeptGroupNoEdit.Sanitize();
			this.DeptHaloColumnEdit.Sanitize();
			this.DeptCommissionNoEdit.Sanitize();
			this.PluEanPrice1Edit.Sanitize();
			this.PluEanDeptNoEdit.Sanitize();
			this.PluEanCommissionNoEdit.Sanitize();
			this.ClerkPassCodeEdit.Sanitize();
            this.TaxRateEdit.Sanitize();
            this.TaxCycleEdit.Sanitize();
		}

		/// <summary>
		/// Focuses the first out-of-range edit in a fixed order, Dept price first and tax cycle
		/// last, and shows that edit's own message. Tax grid and file path errors have no branch,
		/// so for them nothing is focused or shown.
		/// </summary>
		public void setForcusToErrorCtrl()
		{
			string title = "";
			string message = "";

			if (this.DeptPriceEdit.bOutOfRange == true)
			{
				this.DeptPriceEdit.Focus();
				title = this.DeptPriceEdit.errorTitle;
				message = this.DeptPriceEdit.errorMessage;
			}
			else if (this.DeptHaloColumnEdit.bOutOfRange == true)
			{
				this.DeptHaloColumnEdit.Focus();
				title = this.DeptHaloColumnEdit.errorTitle;
				message = this.DeptHaloColumnEdit.errorMessage;
			}
			else if (this.PluEanPrice1Edit.bOutOfRange == true)
			{
				this.PluEanPrice1Edit.Focus();
				title = this.PluEanPrice1Edit.errorTitle;
				message = this.PluEanPrice1Edit.errorMessage;
			}
			else if (this.PluEanDeptNoEdit.bOutOfRange == true)
			{
				this.PluEanDeptNoEdit.Focus();
				title = this.PluEanDeptNoEdit.errorTitle;
				message = this.PluEanDeptNoEdit.errorMessage;
			}
			else if (this.ClerkPassCodeEdit.bOutOfRange == true)
			{
				this.ClerkPassCodeEdit.Focus();
				title = this.ClerkPassCodeEdit.errorTitle;
				message = this.ClerkPassCodeEdit.errorMessage;
			}
			else if (this.TaxRateEdit.bOutOfRange == true)
			{
				this.TaxRateEdit.Focus();
				title = this.TaxRateEdit.errorTitle;
				message = this.TaxRateEdit.errorMessage;
			}
			else if (this.TaxCycleEdit.bOutOfRange == true)
			{
				this.TaxCycleEdit.Focus();
				title = this.TaxCycleEdit.errorTitle;
				message = this.TaxCycleEdit.errorMessage;
			}
			else
			{
				return;
			}

			MessageBox.Show(message, title);
		}
		#endregion
		/// <summary>
		/// WndProc function.
		/// </summary>
		/// <param name="msg">Windows messages</param>
		protected override void WndProc(ref Message msg)
		{
			// While a communication job runs, query-end-session and end-session messages are not
			// passed to the base form, so the form does not act on them during the job.
			const int WM_QUERYENDSESSION = 0x0011;
			const int WM_ENDSESSION = 0x0016;

			if (m_ecrDataCtrl.communicationJobExecuteForPCLink)
			{
				if ( msg.Msg == WM_QUERYENDSESSION
                    || msg.Msg == WM_ENDSESSION )
				{
					return;
				}
			}
			base.WndProc(ref msg);
		}

        /// <summary>
        /// The QuickBooks button is disabled while sales data is being prepared and enabled again
        /// by setSalesTabData.
        /// </summary>
        private void prepareSalesData()
        {
            QuickBooksBtn.Enabled = false;
        }

        private void setSalesTabData()
        {
            QuickBooksBtn.Enabled = true;
        }

        /// <summary>
        /// Opens the SD dialog in mode 3 and passes the chosen files to ExportSalesForm. The
        /// account and customer names round-trip through the settings data.
        /// </summary>
        private void QuickBooksBtn_Click(object sender, EventArgs e)
        {
            SDCardIOForm ioForm = new SDCardIOForm(m_ecrDataCtrl, 3);

            if (!String.IsNullOrEmpty(_ecrSettingData.Data.SdDrive))
            {
                ioForm.setDefaultDrive(_ecrSettingData.Data.SdDrive);
            }

            DialogResult r = ioForm.ShowDialog();

            if (r == DialogResult.OK && ioForm.getButtonAction() == SDCardIOForm.IMPORT)
            {
                string path = ioForm.getSelectPath();
                _ecrSettingData.Data.SdDrive = ioForm.getSelectDrive();

                Cursor.Current = Cursors.WaitCursor;

                List<string> filenames = ioForm.getQuickBooksList();
                ExportSalesForm ExpSales = new ExportSalesForm(filenames);

                ExpSales.AccountNameSet(_ecrSettingData.Data.AccountName);
                ExpSales.CustomerNameSet(_ecrSettingData.Data.CustomerName);

                ExpSales.ShowDialog();

                _ecrSettingData.Data.AccountName = ExpSales.AccountNameGet();
                _ecrSettingData.Data.CustomerName = ExpSales.CustomerNameGet();

                Refresh();
            }
        }

        /// <summary>
        /// Replaces the LOGO1 table and clears _headerLogoEnable. Any failure is rethrown as an
        /// ApplicationException prefixed "LOGO 1:". The null-result exception is wrapped again by
        /// the catch, giving "LOGO 1:LOGO 1: m_table_LOGO1 = null, createEcrTable()".
        /// </summary>
        private void prepareLogoData()
        {
            this.m_table_LOGO1 = null;

            try
            {
                this.m_table_LOGO1 = EcrDataCtrl.EcrDataCtrl.createEcrTable((byte)EcrTable.LOGO1);
                this._headerLogoEnable = false;
                if (this.m_table_LOGO1 == null)
                {
                    throw new System.ApplicationException("" +
                        "LOGO 1: m_table_LOGO1 = null, createEcrTable()");
                }
            }
            catch (Exception e)
            {
                throw new System.ApplicationException("" +
                    "LOGO 1:" + e.Message);
            }
        }

        private void setLogoTabData()
        {
            // The logo tab is reset to the default image with dropping allowed. Sending stays
            // disabled until a file path is entered.
            this.LogoImageFile1Edit.Text = "";
            this.LogoImage1ImageBox.ImageLocation = "";
            this.LogoImage1ImageBox.Image = Resources.IMG_DEFAULT_LOGO;
            this.LogoImage1ImageBox.AllowDrop = true;

            this.LogoSendBtn.Enabled = false;
        }

        private void LogoImageFile1Edit_TextChanged(object sender, EventArgs e)
        {
            // A non-empty path enables sending. Any text change clears the header path error flag
            // that IsInputError reads.
            this.LogoSendBtn.Enabled = this.LogoImageFile1Edit.Text.Length == 0 ? false : true;
            this._bLogoHeaderFilePathError = false;
        }


        private void LogoImageFile1Edit_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used; dropping three files takes ss[0]. Setting Text
            // fires TextChanged, which clears the path error before the image is refreshed.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] ss = (string[])e.Data.GetData(DataFormats.FileDrop);
                this.LogoImageFile1Edit.Text = ss[0];

                this.updateLogoImage1();
            }
        }
    }
}
