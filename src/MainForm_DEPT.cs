using System;
using System.ComponentModel;
using System.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format;
using FileDataEnum = EcrDataCtrl.Format.FileDataEnum;
using EcrDataCtrl.Format.FileData;

namespace PC_Link
{
    public partial class MainForm : Form
    {
        // Prepare the global variable(m_file_DEPT).
        private void prepareDeptData()
        {
            // Cleared first so that a missing or unreadable file leaves no records from an earlier
            // load behind.
            m_file_DEPT = null;		// initialization
            // Check if the DEPT file exists or not.
            if (System.IO.File.Exists(_ecrSettingData.DataFolder + L_Dept_FileName))
            {
                // Load the DEPT file. and store it in the global variable(m_file_DEPT).
                EcrError error;
                // Section id 1 here matches the section id passed to createEcrFile2 and
                // ecrFileUpload elsewhere in this file.
                m_file_DEPT = EcrDataCtrl.EcrDataCtrl.loadXmlFile2((byte)1, _ecrSettingData.DataFolder + L_Dept_FileName, out error);

                //If error, cancel loading. In this case file format is invalid.
                if (m_file_DEPT == null || error.isError())
                {
                    m_file_DEPT = null;

                    System.Windows.Forms.MessageBox.Show(
                  System.String.Format(PC_Link.Properties.Resources.ERR_XML_LOAD, System.Environment.NewLine, _ecrSettingData.DataFolder + L_Dept_FileName),
                 System.Windows.Forms.Application.ProductName,
                 MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Check whether the No of the record of group section is 0 or not.
                if (m_file_DEPT.Block[0].Record.GetLength(0) == 0)
                {
                    m_file_DEPT = null;
                }
            }
        }

        // Make the newly created department record for dept code with "Departments.xml" file.
        private void setInitialDeptData(byte dept_code, R_Depatment_2 deptData)
        {
            deptData.dept_code.Value = dept_code;
            deptData.text.name.Value = "DEPT." + dept_code.ToString("D2");
            deptData.price.price.Value = 0;
            deptData.preset.program_tax.taxable1.Value = FileDataEnum.Answer.Yes;
            deptData.preset.program_tax.taxable2.Value = FileDataEnum.Answer.No;
            deptData.preset.program_tax.taxable3.Value = FileDataEnum.Answer.No;
            deptData.preset.program_tax.taxable4.Value = FileDataEnum.Answer.No;
            deptData.preset.program_tax.sign.Value = FileDataEnum.Sign.PLUS;
            deptData.preset.program.amount_entry_type.Value = FileDataEnum.AmountEntryType.OPEN;
            deptData.preset.program.item_type.Value = FileDataEnum.ItemType.NORMAL;
            deptData.preset.halo.Value = 99999999;
        }

        // Save the global variable(m_file_DEPT) onto the file.
        private void saveDeptData()
        {
            if (m_file_DEPT != null)
            {
                EcrError error = EcrDataCtrl.EcrDataCtrl.saveXmlFile2(m_file_DEPT, _ecrSettingData.DataFolder + L_Dept_FileName);
                if (EcrError.ErrorSource.NO_ERROR != error.errSource)
                {
                    throw new System.ApplicationException(error.errStringForDeveloper);
                }
            }
        }

        // Delete the dept xml file.
        private void deleteDeptXmlFile()
        {
            string filePath = _ecrSettingData.DataFolder + L_Dept_FileName;

            try
            {
                System.IO.File.Delete(filePath);
            }
            catch
            {
            }
        }

        // Delete the dept xml file if the dept record is not exist.
        private void deleteDeptXmlFileIfNoDept()
        {
            // Removes the file only when no records remain, so no empty department file is left on
            // disk.
            if (m_file_DEPT == null || m_file_DEPT.Block[0].Record.GetLength(0) == 0)
            {
                deleteDeptXmlFile();
            }
        }

        // Set the initial contents of DeptList.
        private void setInitialDeptList()
        {
            // If m_file_DEPT is not loaded...
            if (m_file_DEPT == null || m_file_DEPT.Block[0].Record.GetLength(0) == 0)
            {
                // Disable buttons.
                DeptCodePrevBtn.Enabled = false;
                DeptCodeNextBtn.Enabled = false;
                DeptCodeSetBtn.Enabled = false;
                DeptExportBtn.Enabled = false;
                return;
            }

            // Loaded file data.
            // Show all contents on the DeptList.
            System.Windows.Forms.ListViewItem listItem;
            R_Depatment_2 data;
            foreach (IRECORD item in m_file_DEPT.Block[0].Record)
            {
                data = (R_Depatment_2)item;

                // Make ListViewItem and Show it on the DeptList.
                listItem = new System.Windows.Forms.ListViewItem(data.dept_code.Value.ToString("D2"));
                listItem.SubItems.Add(data.text.name.Value.ToString());
                // Sign is a flag value, so MINUS is tested with a bit mask. The minus is shown
                // only for a price above zero, so a zero price never shows as "-0".
                if ((data.preset.program_tax.sign.Value & FileDataEnum.Sign.MINUS) != 0
                    && data.price.price.Value > 0)
                {
                    listItem.SubItems.Add("-" + Env.UintToPrice(data.price.price.Value));
                }
                else
                {
                    // Else, PLUS.
                    listItem.SubItems.Add(Env.UintToPrice(data.price.price.Value));
                }
                DeptList.Items.Add(listItem);
            }
            DeptCodeSetBtn.Enabled = true;
            DeptExportBtn.Enabled = true;

            return;
        }

        // Set the contents of DeptList.
        private void setDeptTabData()
        {
            DeptList.Items.Clear();
            setInitialDeptList();

            if (m_file_DEPT == null || m_file_DEPT.Block[0].Record.GetLength(0) == 0)
            {
                DeptTextGBox.Enabled = false;
                DeptPriceGBox.Enabled = false;
                DeptTaxableGBox.Enabled = false;
                DeptProgramGBox.Enabled = false;
                DeptSignPresetChkBox.Enabled = false;
            }
            else
            {
                // Clearing the code text makes the selection handler below treat item 0 as a new
                // department. It loads the fields and skips the write-back, because a current code
                // of 0 means nothing is being edited.
                DeptCodeSetBtn.Text = "";
                DeptList.Items[0].Selected = true;   //Focus[0] item.
            }
        }

        // Changes the display by selection of Dept.
        private void DeptList_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
            // Range errors are checked before the selection is acted on, so an invalid price or
            // HALO value keeps the current department shown.
            int index = e.ItemIndex;
            DeptList.Items[index].Focused = true;   // (Necessary for below clicks to keep display up to date)

            // The error check for DeptPriceEdit and DeptHaloColumnEdit. Return if out of range data.
            // Do not change to new DEPT item if an error occurs..
            if (DeptPriceEdit.bOutOfRange || DeptHaloColumnEdit.bOutOfRange)
            {
                // Do not change to new DEPT item.
                return;
            }

            // If selected contents are changed, do the new setting according to the newly selected content.
            if (e.IsSelected)
            {
                // The following settings can be done even if DeptList is 0.
                //you can do these settings even if DeptList doesn't have items.
                SendMessage(DeptTextGBox.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
                SendMessage(DeptPriceGBox.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
                SendMessage(DeptTaxableGBox.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
                SendMessage(DeptProgramGBox.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
                SendMessage(DeptSignPresetChkBox.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);

                DeptTextGBox.Enabled = true;
                SendMessage(DeptTextGBox.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
                DeptTextGBox.Refresh();
                DeptPriceGBox.Enabled = true;
                SendMessage(DeptPriceGBox.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
                DeptPriceGBox.Refresh();
                DeptTaxableGBox.Enabled = true;
                SendMessage(DeptTaxableGBox.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
                DeptTaxableGBox.Refresh();
                DeptProgramGBox.Enabled = true;
                SendMessage(DeptProgramGBox.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
                DeptProgramGBox.Refresh();
                DeptSignPresetChkBox.Enabled = true;
                SendMessage(DeptSignPresetChkBox.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
                DeptSignPresetChkBox.Refresh();

                // Update global variable.
                _nCurrentDeptListIndex = index;     // the item index of the DeptList newly selected. 

                //If the newly selected contents is the same as the Dept code already selected, you do not have to do at all.
                R_Depatment_2 data = (R_Depatment_2)m_file_DEPT.Block[0].Record[index];
                // Empty code text stands for "no department loaded". Code 0 is then used as a
                // marker, so a department with code 0 never gets its edits written back here.
                int currentDeptCode = 0;
                if (DeptCodeSetBtn.Text.Length > 0)
                {
                    currentDeptCode = int.Parse(DeptCodeSetBtn.Text);
                }

                // Only moving to a different department code writes back the old one and reloads
                // the fields. Selecting the same code again does nothing.
                if (currentDeptCode != data.dept_code.Value)
                {
                    //When selecting another Dept code, Finish updating the current data in the tab first.
                    if (currentDeptCode != 0)
                    {
                        // Acquires the index of the Dept code list which exist in the data of the selected Dept code. 
                        // Update the data of the record of the index which is being selected.
                        int listIndex = getDeptCodeIndex(currentDeptCode);
                        if (listIndex != -1)	// When the data of the record of the selected Dept code can be acquired
                        {
                            DeptUpdateCurrentData(listIndex);
                        }
                    }

                    DeptCodeSetBtn.Text = data.dept_code.Value.ToString("D2");
                    DeptTextEdit.Text
                        = data.text.name.Value.ToString();

                    DeptPriceEdit.Text = Env.UintToPrice(data.price.price.Value);
                    DeptTax1ChkBox.Checked 
                        = (data.preset.program_tax.taxable1.Value == FileDataEnum.Answer.Yes) ? true : false;
                    DeptTax2ChkBox.Checked
                        = (data.preset.program_tax.taxable2.Value == FileDataEnum.Answer.Yes) ? true : false;
                    DeptTax3ChkBox.Checked
                        = (data.preset.program_tax.taxable3.Value == FileDataEnum.Answer.Yes) ? true : false;
                    DeptTax4ChkBox.Checked
                        = (data.preset.program_tax.taxable4.Value == FileDataEnum.Answer.Yes) ? true : false;
                    // Amount entry type is a flag set, so OPEN and PRESET are tested on their own
                    // and both boxes can be checked together.
                    DeptAmountETOpenChkBox.Checked 
                        = ((data.preset.program.amount_entry_type.Value & (FileDataEnum.AmountEntryType.OPEN)) == 0)
                        ? false : true;
                    DeptAmountETPresetChkBox.Checked
                        = ((data.preset.program.amount_entry_type.Value & (FileDataEnum.AmountEntryType.PRESET)) == 0)
                        ? false : true;
                    if (data.preset.program.item_type.Value == FileDataEnum.ItemType.NORMAL)
                    {
                        DeptSalesTypeNormalBtn.Checked = true;
                    }
                    else if (data.preset.program.item_type.Value == FileDataEnum.ItemType.SICS)
                    {
                        DeptSalesTypeSicsBtn.Checked = true;
                    }
                    else
                    {
                        // SVS has no button: neither is checked, which the write-back stores as SVS.
                        DeptSalesTypeNormalBtn.Checked = false;
                        DeptSalesTypeSicsBtn.Checked = false;
                    }
                    DeptSignPresetChkBox.Checked
                        = ((data.preset.program_tax.sign.Value & (FileDataEnum.Sign.MINUS)) == 0)
                        ? false : true;
                    DeptHaloColumnEdit.Text = Env.UintToPrice(data.preset.halo.Value);

                    // When see a first list's item, disables to move to a previous button.
                    if (_nCurrentDeptListIndex == 0)
                    {
                        DeptCodePrevBtn.Enabled = false;
                    }
                    else
                    {
                        DeptCodePrevBtn.Enabled = true;
                    }
                    // When see a end list's item, disables to move to a next button.
                    if ((DeptList.Items.Count - 1) <= _nCurrentDeptListIndex)
                    {
                        DeptCodeNextBtn.Enabled = false;
                    }
                    else
                    {
                        DeptCodeNextBtn.Enabled = true;
                    }
                }
            }
            else
            {
                // Unselected -> Update the data of the unselected item.
                DeptUpdateCurrentData(index);

                // Prohibits the operation to text box until you make a new item after deleting the last item.
                DeptTextGBox.Enabled = false;
                DeptPriceGBox.Enabled = false;
                DeptTaxableGBox.Enabled = false;
                DeptProgramGBox.Enabled = false;
                DeptSignPresetChkBox.Enabled = false;
            }
        }

        // Processing for changing the selection from ListView because of clicks.
        private void DeptList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Notes:
            // Used to return a selection to the original item when an input error exists.

            // Return if it is the processing for the selected item or there is no item of ListView.
            if (DeptList.SelectedIndices.Count == 0 || _nCurrentDeptListIndex == DeptList.SelectedIndices[0])
            {
                // If there are no items, the expression after || is not evaluated (accessing outside the bounds is not made).
                return;
            }

            // The error check for DeptPriceEdit and DeptHaloColumnEdit. Return if out of range data.
            // Do not change to new DEPT item if an error occurs	
            if (DeptPriceEdit.bOutOfRange || DeptHaloColumnEdit.bOutOfRange)
            {
                // Adjust their selected condition(selected state changed by operations other than ListView).
                DeptList.Items[_nCurrentDeptListIndex].Selected = true;
            }
        }

        // Ret the index of the list which include the data according to dept code of the list.
        private int getDeptCodeIndex(int deptCode)
        {
            int rtn = 0;

            // Search dept number so that it is not more than the maximum value, from 0.
            foreach (IRECORD item in m_file_DEPT.Block[0].Record)
            {
                R_Depatment_2 data = (R_Depatment_2)item;
                if (data.dept_code.Value == deptCode)
                {
                    break;
                }
                rtn += 1;
            }

            // The counter ends equal to the record count only when the loop finished without a
            // match.
            if (rtn >= m_file_DEPT.Block[0].Record.Length)
            {
                rtn = -1;
            }

            return rtn;
        }

        // Update data of current selected tab to m_file_DEPT.
        private bool DeptUpdateCurrentData(int index)
        {
            if (m_file_DEPT == null)
            {
                return true;
            }

            // Notes:
            // If invalid index, Stop the tab information update process and treat it as an error.
            if (index < 0 || m_file_DEPT.Block[0].Record.GetLength(0) <= index)
            {
                throw new System.ApplicationException("Parameter is out of range.");
            }

            // Validate Price string and sanitize.
            DeptPriceEdit.Sanitize();
            if (DeptPriceEdit.bOutOfRange)
            {
                // Does not update because of the input error.
                return false;
            }

            // Update the data by the value on the GUI in the selected tab.
            R_Depatment_2 data = (R_Depatment_2)m_file_DEPT.Block[0].Record[index];
            data.text.name.Value
                = DeptTextEdit.Text;
            // The price is stored as an integer amount, so the decimal value is turned into its
            // integer form before storing.
            data.price.price.Value
                = (uint)Env.DecimalPriceToUint64(DeptPriceEdit.Value);
            data.preset.program_tax.taxable1.Value = (DeptTax1ChkBox.Checked) ? FileDataEnum.Answer.Yes : FileDataEnum.Answer.No;
            data.preset.program_tax.taxable2.Value = (DeptTax2ChkBox.Checked) ? FileDataEnum.Answer.Yes : FileDataEnum.Answer.No;
            data.preset.program_tax.taxable3.Value = (DeptTax3ChkBox.Checked) ? FileDataEnum.Answer.Yes : FileDataEnum.Answer.No;
            data.preset.program_tax.taxable4.Value = (DeptTax4ChkBox.Checked) ? FileDataEnum.Answer.Yes : FileDataEnum.Answer.No;
            // The two check boxes are combined bit by bit. Neither checked gives NONE, and both
            // give OPEN | PRESET.
            data.preset.program.amount_entry_type.Value
                = ((DeptAmountETOpenChkBox.Checked) ? FileDataEnum.AmountEntryType.OPEN
                : FileDataEnum.AmountEntryType.NONE)
                | ((DeptAmountETPresetChkBox.Checked) ? FileDataEnum.AmountEntryType.PRESET
                :FileDataEnum.AmountEntryType.NONE);
            if (DeptSalesTypeNormalBtn.Checked)
            {
                data.preset.program.item_type.Value = FileDataEnum.ItemType.NORMAL;
            }
            else if (DeptSalesTypeSicsBtn.Checked)
            {
                data.preset.program.item_type.Value = FileDataEnum.ItemType.SICS;
            }
            else
            {
                data.preset.program.item_type.Value = FileDataEnum.ItemType.SVS;
            }
            data.preset.program_tax.sign.Value = (DeptSignPresetChkBox.Checked) ? FileDataEnum.Sign.MINUS : FileDataEnum.Sign.PLUS;
            data.preset.halo.Value
                = (uint)Env.DecimalPriceToUint64(DeptHaloColumnEdit.Value);

            // The list row is rebuilt from the same inputs, so the display matches the stored
            // record.
            DeptList.Items[index].SubItems[0].Text
                = DeptCodeSetBtn.Text;
            DeptList.Items[index].SubItems[1].Text
                = DeptTextEdit.Text;
            // Same display rule as the initial list: the minus appears only with a nonzero price.
            if (DeptSignPresetChkBox.Checked && (uint)Env.DecimalPriceToUint64(DeptPriceEdit.Value) > 0)
            {
                DeptList.Items[index].SubItems[2].Text
                    = "-" + DeptPriceEdit.Text;
            }
            else
            {
                DeptList.Items[index].SubItems[2].Text
                    = DeptPriceEdit.Text;
            }

            return true;
        }

        // The processing of Dept code set.
        private void DeptCodeSetBtn_Click(object sender, System.EventArgs e)
        {
            // Display input dialog.
            DeptCodeInputForm inputForm = new DeptCodeInputForm("DEPT Code", 2/* MAX 2 character */);
            if (DialogResult.OK == inputForm.ShowDialog())
            {
                int minIndexUnder = 0;	// The list's index with contents with the dept code nearest to the lower side of the entered value. (if there are no contents which is same.)
                // DEPT_CODE_MAX_PLUS_1 marks "no candidate found", since no real distance can
                // reach it.
                int minDiffUnder = DEPT_CODE_MAX_PLUS_1;	// The difference of the entered value and the contents of under.
                int minIndexUpper = 0;  // The list's index with contents with the dept code nearest to upper side of the entered value. (if there are no contents which is same.)
                int minDiffUpper = DEPT_CODE_MAX_PLUS_1;	// The difference of the entered value and the contents of upper.
                foreach (System.Windows.Forms.ListViewItem item in DeptList.Items)
                {
                    // diff is the row code minus the entered code. With codes 3, 7 and 12 and
                    // input 9, the values are -6, -2 and 3: the lower match is 7 (distance 2) and
                    // the higher match is 12 (distance 3).
                    int diff = System.Convert.ToInt32(item.SubItems[0].Text) - inputForm._nInputNum;

                    // An exact match is stored as a lower match with distance 0, so the first
                    // branch below selects it.
                    if (diff == 0)
                    {
                        minDiffUnder = 0;
                        minIndexUnder = item.Index;
                        break;
                    }
                    if (diff < 0)	// upside is smaller. down side is bigger
                    {
                        if (Math.Abs(diff) < minDiffUnder)
                        {
                            minDiffUnder = Math.Abs(diff);
                            minIndexUnder = item.Index;
                        }
                    }
                    else  // upside is bigger. down side is smaller
                    {
                        if (Math.Abs(diff) < minDiffUpper)
                        {
                            minDiffUpper = Math.Abs(diff);
                            minIndexUpper = item.Index;
                        }
                    }
                }

                // The lower match is preferred, and the higher match is used only when no lower
                // code exists.
                if (minIndexUnder < DeptList.Items.Count && minDiffUnder != DEPT_CODE_MAX_PLUS_1)
                {
                    DeptList.Items[minIndexUnder].Selected = true;
                    DeptList.Items[minIndexUnder].EnsureVisible();
                    return;
                }
                else if (minIndexUpper < DeptList.Items.Count && minDiffUpper != DEPT_CODE_MAX_PLUS_1)
                {
                    DeptList.Items[minIndexUpper].Selected = true;
                    DeptList.Items[minIndexUpper].EnsureVisible();
                    return;
                }
            }
        }

        // When the Dept Name is changed.
        // Change the display of ListView.
        private void DeptTextEdit_Leave(object sender, System.EventArgs e)
        {
            // Cannot be done if there is no item of ListView.
            if (DeptList.Items.Count == 0)
            {
                return;
            }

            // Change the display of the ListView on Text of Dept Name..
            DeptList.Items[_nCurrentDeptListIndex].SubItems[1].Text = DeptTextEdit.Text;
        }

        // When Dept's Price is changed, Changes the display of ListView.
        private void DeptPriceEdit_Validating(object sender, CancelEventArgs e)
        {
            // Cannot be done if there is no item of ListView.
            if (DeptList.Items.Count == 0)
            {
                return;
            }

            // Validate Price string.
            DeptPriceEdit.Sanitize();
            if (DeptPriceEdit.bOutOfRange)
            {
                // No contents are changed if there is an input error.
                ((Control)sender).Focus();
                e.Cancel = true;
                MessageBox.Show(DeptPriceEdit.errorMessage, DeptPriceEdit.errorTitle);
            }
            else
            {
                // Change the ListView contents by the input value.
                if (DeptSignPresetChkBox.Checked && (uint)Env.DecimalPriceToUint64(DeptPriceEdit.Value) > 0)
                {
                    DeptList.Items[_nCurrentDeptListIndex].SubItems[2].Text
                        = "-" + DeptPriceEdit.Text;
                }
                else
                {
                    DeptList.Items[_nCurrentDeptListIndex].SubItems[2].Text
                        = DeptPriceEdit.Text;
                }
            }
        }

        // Update when SIGN CheckBox is clicked.
        private void DeptSignPresetChkBox_Click(object sender, System.EventArgs e)
        {
            // Cannot be done if there is no item of ListView.
            if (DeptList.Items.Count == 0)
            {
                return;
            }

            // The display rule is applied again when the sign changes, because the price text may
            // need a minus added or removed.
            if (DeptSignPresetChkBox.Checked && (uint)Env.DecimalPriceToUint64(DeptPriceEdit.Value) > 0)
            {
                DeptList.Items[_nCurrentDeptListIndex].SubItems[2].Text
                    = "-" + DeptPriceEdit.Text;
            }
            else
            {
                DeptList.Items[_nCurrentDeptListIndex].SubItems[2].Text
                    = DeptPriceEdit.Text;
            }
        }

        // The error check of the editing column input for group No.
        private void DeptGroupNoEdit_Validating(object sender, CancelEventArgs e)
        {
            // The error check for DeptGroupNoEdit. Return if out of range data.
            DeptGroupNoEdit.Sanitize();	// Validate and sanitize input string.
            if (DeptGroupNoEdit.bOutOfRange)
            {
                // Does not close because of the input error.
                ((Control)sender).Focus();
                e.Cancel = true;
                MessageBox.Show(DeptGroupNoEdit.errorMessage, DeptGroupNoEdit.errorTitle);
            }
        }

        // The error check of the editing column input for Halo.
        private void DeptHaloColumnEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The error check for DeptHaloColumnEdit. Return if out of range data.
            DeptHaloColumnEdit.Sanitize();	// Validate and sanitize input string.
            if (DeptHaloColumnEdit.bOutOfRange)
            {
                // Does not close because of the input error.
                ((Control)sender).Focus();
                e.Cancel = true;
                MessageBox.Show(DeptHaloColumnEdit.errorMessage, DeptHaloColumnEdit.errorTitle);
            }
        }

        // The error check of the editing column input for CommissionNo.
        private void DeptCommissionNoEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The error check for DeptCommissionNoEdit. Return if out of range data.
            DeptCommissionNoEdit.Sanitize();	// Validate and sanitize input string.
            if (DeptCommissionNoEdit.bOutOfRange)
            {
                // Does not close because of the input error.
                ((Control)sender).Focus();
                e.Cancel = true;
                MessageBox.Show(DeptCommissionNoEdit.errorMessage, DeptCommissionNoEdit.errorTitle);
            }
        }

        // Process when Prev key is pushed.
        private void DeptCodePrevBtn_Click(object sender, System.EventArgs e)
        {
            // Change the current dept index.(Lower the selected index of ListView by 1)
            ChangeCurrentDeptIndex(false/* DOWN */);
        }

        // Process when Next key is pushed.
        private void DeptCodeNextBtn_Click(object sender, System.EventArgs e)
        {
            // Change the current dept index.(Raise the selected index of ListView by 1)
            ChangeCurrentDeptIndex(true/* UP */);
        }

        // Change the selected index by Prev/Next button pushing.
        private void ChangeCurrentDeptIndex(bool bUpCount)
        {
            // Does not change in case of the count limit.
            if ((bUpCount && (m_file_DEPT.Block[0].Record.GetLength(0) - 1) <= _nCurrentDeptListIndex)
                || (!bUpCount && _nCurrentDeptListIndex <= 0))
            {
                return;
            }

            // Select the bottom item to the item on the selected list item if the bUpCount is true,
            // select the top item to the item on the selected list item if the bUpCount is false.	
            if (bUpCount)
            {
                // The row is scrolled into view before selecting it, so the newly shown department
                // is visible.
                DeptList.EnsureVisible(_nCurrentDeptListIndex + 1);
                DeptList.Items[_nCurrentDeptListIndex + 1].Selected = true;
            }
            else
            {
                DeptList.EnsureVisible(_nCurrentDeptListIndex - 1);
                DeptList.Items[_nCurrentDeptListIndex - 1].Selected = true;
            }
        }

        // Processing when you open a right click menu.
        private void DeptRecordMenu_Opening(object sender, CancelEventArgs e)
        {
            // Whether there are any errors in the input to the department tab.	
            if (this.IsInputError())
            {
                // If an error is present, the processing open the menu is interrupted. 
                e.Cancel = true;
                return;
            }

            // Change the enable state of the deletion button of the record in the right click menu.
            DeptRecordMenu.Items[1].Enabled
                = (DeptList.SelectedIndices.Count == 0) ? false : true;
        }

        // Make a new record.
        private void ctxmenu_DeptNewRecord_Click(object sender, System.EventArgs e)
        {
            // Validate each input elements of all tabs and 
            //do not make new record when input error exists.
            if (this.IsInputError())
            {
                // Again edit because of the input error. 
                return;
            }
                        
            // Display Number input dialog.
            DeptCodeInputForm inputForm 
                = new DeptCodeInputForm("DEPT Code", 2/* MAX 2characters */, ref m_file_DEPT);
            if (DialogResult.OK != inputForm.ShowDialog())
            {
                // Cancel
                return;     // Nothing to do.
            }
            
            // Make a new record on the file.
            ushort insertIndex = 0;
            // With no file yet, a new one is created and the first record goes at index 0.
            if (m_file_DEPT == null)
            {
                try
                {
                    //Make a new file form EcrDataCtrl DLL.
                    byte[] ids = { 1, 3, 4 };
                    m_file_DEPT = EcrDataCtrl.EcrDataCtrl.createEcrFile2(
                        (byte)1, (ushort)1, ids);
                }
                catch (System.Exception)
                {
                    System.Windows.Forms.MessageBox.Show(
                        System.String.Format(PC_Link.Properties.Resources.ERR_APPLICATION, 99),
                        System.Windows.Forms.Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                // Records are kept in ascending code order. The new record goes before the first
                // larger code, or at the end if none is larger. With codes 3, 7 and 12 and input
                // 9, insertIndex is 2.
                for (insertIndex = 0; insertIndex < m_file_DEPT.Block[0].Record.Length; ++insertIndex)
                {	// Find a suitable insertion point from the ordered index.
                    if (inputForm._nInputNum < ((R_Depatment_2)m_file_DEPT.Block[0].Record[insertIndex]).dept_code.Value)
                    {
                        break;
                    }
                }
                try
                {
                    m_file_DEPT.InsertRecord2(insertIndex);
                }
                catch (System.Exception)
                {
                    System.Windows.Forms.MessageBox.Show(
                        System.String.Format(PC_Link.Properties.Resources.ERR_APPLICATION, 99),
                        System.Windows.Forms.Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // Set described data to dept record and add the display on ListView.
            R_Depatment_2 data = (R_Depatment_2)m_file_DEPT.Block[0].Record[insertIndex];
            // The code is stored as a byte, and the dialog input is limited to two characters.
            setInitialDeptData((byte)inputForm._nInputNum, data);

            int currentDeptCode = 0;
            if (DeptCodeSetBtn.Text.Length > 0)
            {
                currentDeptCode = int.Parse(DeptCodeSetBtn.Text);
            }
            // Clearing the code text makes the selection below count as a change of department, so
            // the fields are loaded from the new record.
            if (data.dept_code.Value == currentDeptCode)
            {
                DeptCodeSetBtn.Text = "";
            }

            ListViewItem listItem 
                = new ListViewItem(data.dept_code.Value.ToString("D2"));
            listItem.SubItems.Add(data.text.name.Value.ToString());
            listItem.SubItems.Add(Env.UintToPrice(data.price.price.Value));
            // The list row goes in at the same index as the record, so list and record indices
            // stay aligned.
            DeptList.Items.Insert(insertIndex, listItem);

            DeptList.Items[insertIndex].Selected = true;
            DeptList.EnsureVisible(insertIndex);            

            //can push DeptCodeSetBtn button because a record is added.
            DeptCodeSetBtn.Enabled = true;
            DeptExportBtn.Enabled = true;
        }

        // Delete the selected record.
        private void ctxmenu_DeptDeleteRecord_Click(object sender, System.EventArgs e)
        {
            // Cannot be done except being when there are ListView items.
            if (DeptList.SelectedIndices.Count == 0)
            {
                return;
            }

            // Validate each input elements of all tabs and 
            //do not delete record when input error exists.
            if (this.IsInputError())
            {
                // Again edit because of the input error. 
                return;
            }

            // Display the message of confirmation of deleting.
            if (DialogResult.No == MessageBox.Show(
                PC_Link.Properties.Resources.MSG_DEPT_CODE_DELETE, Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }

            // Delete an item from ListView.
            int index = DeptList.SelectedIndices[0];
            DeptList.Items.Remove(DeptList.SelectedItems[0]);

            // Delete the record of the file data from index.
            m_file_DEPT.RemoveRecord2((ushort)index);

            // Revise like the display after deleting if there was no record. (initial)
            if (m_file_DEPT.Block[0].Record.Length == 0)
            {                
                // An empty file is reset to null, keeping the rule that null means no departments.
                m_file_DEPT = null; // Because it has no record, reset it. 

                // Display and disappearance control of the various items. 
                DeptCodeSetBtn.Enabled = false;
                DeptExportBtn.Enabled = false;
                DeptCodeSetBtn.Text = "";
            }
            else
            {
                // Change display on ListView.
                if (index > 0)
                {
                    index -= 1;	// Selects the item(upper) of the index of the condition in which you selected when delete.
                }

                DeptList.Items[index].Selected = true;
            }
        }

        // Export department settings to the cash register.
        private void DeptExportBtn_Click(object sender, System.EventArgs e)
        {
            // Update the contents of input tab to the file data.
            DeptUpdateCurrentData(_nCurrentDeptListIndex);

            // Upload the dept file to the cash register.
            EcrError error;
            try
            {
                // ecrFileDownload sends the file data to the register.
                m_ecrDataCtrl.ecrFileDownload(m_file_DEPT, Env.GetTempFolder(), out error);
                if (!error.isSuccess())
                {
                    EcrCommunicationErrorProc(error);
                    return;
                }
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show(
                    System.String.Format(PC_Link.Properties.Resources.ERR_APPLICATION, 99),
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // Import data of department setting from the cash register
        private void DeptImprotBtn_Click(object sender, System.EventArgs e)
        {
            // Download the contents of the dept file from the cash register.
            FILE file;
            try
            {
                EcrError error;
                byte[] ecrids = { 1, 3, 4 };
                // ecrFileUpload reads the file data from the register, using the same ids as a
                // newly created file.
                file = m_ecrDataCtrl.ecrFileUpload(
                    (byte)1, ecrids, Env.GetTempFolder(), out error);
                if (!error.isSuccess())
                {
                    EcrCommunicationErrorProc(error);
                    return;
                }
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show(
                    System.String.Format(PC_Link.Properties.Resources.ERR_APPLICATION, 99),
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (file == null)
            {
                System.Windows.Forms.MessageBox.Show(
                    System.String.Format(PC_Link.Properties.Resources.ERR_APPLICATION, 99),
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Store the read data in the global variable.
            if (file.Block[0].Record.Length == 0)
            {
                m_file_DEPT = null;
            }
            else
            {
                m_file_DEPT = file;
            }

            // Setting the tab of the input to the department.
            this.setDeptTabData();

            try
            {
                this.saveDeptData();
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show(PC_Link.Properties.Resources.ERR_SAVE_FILE,
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }
    }
}
