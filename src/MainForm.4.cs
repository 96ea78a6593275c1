/*
 * Runs the main window's startup and its PLU tab. The constructor loads the saved settings and
 * sets up the serial link. Load restores the window bounds, sets price field limits from the
 * currency's decimal digits, then reads every data set and fills every tab. PLU records live in
 * the first block's Record array of m_file_PLUEAN, kept in the same order and count as the rows of
 * PluEanList, so a row index is also a record index. _nCurrentPluEanListIndex marks the row shown
 * in the edit fields, whose values are written back into its record before another row's values
 * replace them.
 */
using EcrDataCtrl;
using EcrDataCtrl.Communication;
using EcrDataCtrl.Format;
using EcrDataCtrl.Format.FileData;
using EcrDataCtrl.Format.FileDataEnum;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PC_Link
{
    using System.ComponentModel;

    public partial class MainForm : System.Windows.Forms.Form
    {
        public MainForm()
        {
            InitializeComponent();
            // The data controller must exist before initCommunication hands it the port settings
            // at the end of the constructor.
            m_ecrDataCtrl = new EcrDataCtrl.EcrDataCtrl();
            _ecrSettingData = new SettingData();
            // When the saved settings load, the user's own data folder is created; otherwise the
            // default folder is used, so a folder exists either way before any data is read.
            if (_ecrSettingData.Load())
            {
                Env.CreateUserFolder(_ecrSettingData.DataFolder);
            }
            else
            {
                Env.CreateUserFolder(Env.GetDefaultUserFolder());
            }
            // Called last because it reads the settings loaded above.
            initCommunication();
        }

        /// <summary>
        /// Hands the current COM port, baud rate, duplex and terminal number to the register link.
        /// </summary>
        private void initCommunication()
        {
            CommunicationRs232 rs232 = new CommunicationRs232();
            rs232.portNo = _ecrSettingData.Data.ComPort;
            // Enum.Parse looks up the stored value's ToString() text as a member name, so the
            // saved baud rate must match a Baudrate member name or this throws ArgumentException.
            rs232.baudrate = (CommunicationRs232.Baudrate)Enum.Parse(typeof(CommunicationRs232.Baudrate), _ecrSettingData.Data.BaudRate.ToString());
            // Duplex is resolved by name in the same way as the baud rate.
            rs232.duplex = (CommunicationRs232.Duplex)Enum.Parse(typeof(CommunicationRs232.Duplex), _ecrSettingData.Data.DuplexControl.ToString());
            rs232.terminalNo = _ecrSettingData.Data.TerminalNo;
            rs232.cancelFormType = default(CommunicationSetting.CancelFormType);
            m_ecrDataCtrl.initCommunicationSetting(rs232);
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // A stored Right and Bottom of zero means no bounds were saved yet. In that case the
            // form keeps its default position, and those bounds are recorded so later moves have a
            // starting value.
            if ((_ecrSettingData.Data.Right != 0) && (_ecrSettingData.Data.Bottom != 0))
            {
                this.Left = _ecrSettingData.Data.Left;
                this.Top = _ecrSettingData.Data.Top;
                // Width and height are rebuilt from the stored edges. For example, Left 100 and
                // Right 740 give a width of 640.
                this.Width = _ecrSettingData.Data.Right - _ecrSettingData.Data.Left;
                this.Height = _ecrSettingData.Data.Bottom - _ecrSettingData.Data.Top;
            }
            else
            {
                _ecrSettingData.Data.Left = this.Left;
                _ecrSettingData.Data.Top = this.Top;
                _ecrSettingData.Data.Right = this.Left + this.Width;
                _ecrSettingData.Data.Bottom = this.Top + this.Height;
            }
            // Cleared only once the bounds are settled.
            _bInitialPos = false;
            int decimalDigits = Env.GetCurrencyDecimalDigits();
            this.DeptPriceEdit.DecimalPlace = decimalDigits;
            this.DeptHaloColumnEdit.DecimalPlace = decimalDigits;
            this.PluEanPrice1Edit.DecimalPlace = decimalDigits;
            this.TaxCycleEdit.DecimalPlace = decimalDigits;
            // The limits below scale by 10 to the power of the decimal digits. With 2 digits the
            // divisor is 100, so 99999999 becomes a maximum price of 999999.99 and the tax cycle
            // maximum of 9999 becomes 99.99.
            decimal divisor = (decimal)Math.Pow(10d, (double)decimalDigits);
            this.DeptPriceEdit.MinValue = 0m / divisor;
            this.DeptPriceEdit.MaxValue = 99999999m / divisor;
            this.DeptHaloColumnEdit.MinValue = 0m / divisor;
            this.DeptHaloColumnEdit.MaxValue = 99999999m / divisor;
            this.PluEanPrice1Edit.MinValue = 0m / divisor;
            this.PluEanPrice1Edit.MaxValue = 99999999m / divisor;
            this.TaxCycleEdit.MinValue = 0m / divisor;
            this.TaxCycleEdit.MaxValue = 9999m / divisor;
            // The lengths leave room for eight digits plus a decimal point (four plus a point for
            // the tax cycle). The passcode is four characters.
            this.DeptPriceEdit.MaxLength = 9;
            this.DeptHaloColumnEdit.MaxLength = 9;
            this.PluEanPrice1Edit.MaxLength = 9;
            this.TaxCycleEdit.MaxLength = 5;
            this.ClerkPassCodeEdit.MaxLength = 4;
            // With no decimal digits there is no decimal point to type, so each price length drops
            // by one, giving 8 for prices and 4 for the tax cycle.
            if (decimalDigits == 0)
            {
                this.DeptPriceEdit.MaxLength -= 1;
                this.DeptHaloColumnEdit.MaxLength -= 1;
                this.PluEanPrice1Edit.MaxLength -= 1;
                this.TaxCycleEdit.MaxLength -= 1;
            }
            // If any data set fails to load, the form shows the application error, sets _forceExit
            // and closes without filling the tabs.
            try
            {
                this.prepareAllData();
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 0x63), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                _forceExit = true;
                this.Close();
                return;
            }
            // The tabs are filled only after every data set has loaded, because each set method
            // reads the files the prepare methods produced.
            this.setAllTabData();
            this.DeptProgramGroupGBox.Visible = false;
            this.PluEanProgramGBox2.Visible = false;
            this.PluEanCodeSetLabel.Text = "PLU CODE";
        }

        private void prepareAllData()
        {
            prepareDeptData();
            preparePluEanData();
            prepareClerkData();
            prepareLogoData();
            prepareLogoTextData();
            prepareTaxData();
            prepareSalesData();
        }

        /// <summary>
        /// The call order matches prepareAllData: one set method per data set and per tab.
        /// </summary>
        private void setAllTabData()
        {
            setDeptTabData();
            setPluEanTabData();
            setClerkTabData();
            setLogoTabData();
            setLogoTextTabData();
            setTaxTabData();
            setSalesTabData();
        }

        /// <summary>
        /// A null file and a file whose first block has no records are both treated as "no PLUs",
        /// and either one removes the stored PLU XML file.
        /// </summary>
        private void deletePluXmlFileIfNoPlu()
        {
            if ((m_file_PLUEAN == null) || (m_file_PLUEAN.Block[0].Record.GetLength(0) == 0))
            {
                deletePluXmlFile();
            }
        }

        /// <summary>
        /// Fills PluEanList with one row per record: the display code (last five digits), the name
        /// and the formatted price. With no records, the navigation, code-set and send buttons are
        /// disabled. Prev and Next are left alone when records exist, because the selection handler
        /// sets them.
        /// </summary>
        private void setInitialPluEanList()
        {
            if ((m_file_PLUEAN == null) || (m_file_PLUEAN.Block[0].Record.GetLength(0) == 0))
            {
                this.PluEanCodePrevBtn.Enabled = false;
                this.PluEanCodeNextBtn.Enabled = false;
                this.PluEanCodeSetBtn.Enabled = false;
                this.PluEanSendBtn.Enabled = false;
            }
            else
            {
                foreach (R_PluEan_2 e in m_file_PLUEAN.Block[0].Record)
                {
                    ListViewItem item = new ListViewItem(PluEanGetDisplayCode(e));
                    item.SubItems.Add(e.text.name.Value.ToString());
                    item.SubItems.Add(Env.UintToPrice(e.price.price.Value));
                    this.PluEanList.Items.Add(item);
                }
                this.PluEanCodeSetBtn.Enabled = true;
                this.PluEanSendBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Rebuilds the tab from m_file_PLUEAN. The list is cleared first so rows are not added
        /// twice.
        /// </summary>
        private void setPluEanTabData()
        {
            this.PluUpcTab.Text = "PLU";
            this.PluEanList.Items.Clear();
            this.setInitialPluEanList();
            if ((m_file_PLUEAN != null) && (m_file_PLUEAN.Block[0].Record.GetLength(0) != 0))
            {
                // Blanking the code-set text makes the selection handler see a stored code of 0.
                // That differs from the first record's code, so selecting row 0 loads that
                // record's values into the edit fields.
                this.PluEanCodeSetBtn.Text = "";
                this.PluEanList.Items[0].Selected = true;
            }
            else
            {
                // With no records, the detail group boxes are disabled because there is no record
                // for them to edit.
                this.PluEanTextGBox.Enabled = false;
                this.PluEanPrice1GBox.Enabled = false;
                this.PluEanProgramGBox.Enabled = false;
            }
        }

        /// <summary>
        /// Handles both the row losing selection and the row gaining it. While the price or
        /// department edit is out of range, the whole event is ignored, so no values are written
        /// back or loaded.
        /// </summary>
        private void PluEanList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            int itemIndex = e.ItemIndex;
            this.PluEanList.Items[itemIndex].Focused = true;
            if (!this.PluEanPrice1Edit.bOutOfRange && !this.PluEanDeptNoEdit.bOutOfRange)
            {
                if (e.IsSelected)
                {
                    // Message 11 is sent with 0 to each group box before it is enabled and with 1
                    // after, and each box is then refreshed.
                    SendMessage(this.PluEanTextGBox.Handle, 11, IntPtr.Zero, IntPtr.Zero);
                    SendMessage(this.PluEanPrice1GBox.Handle, 11, IntPtr.Zero, IntPtr.Zero);
                    SendMessage(this.PluEanProgramGBox.Handle, 11, IntPtr.Zero, IntPtr.Zero);
                    this.PluEanTextGBox.Enabled = true;
                    SendMessage(this.PluEanTextGBox.Handle, 11, (IntPtr)1, IntPtr.Zero);
                    this.PluEanTextGBox.Refresh();
                    this.PluEanPrice1GBox.Enabled = true;
                    SendMessage(this.PluEanPrice1GBox.Handle, 11, (IntPtr)1, IntPtr.Zero);
                    this.PluEanPrice1GBox.Refresh();
                    this.PluEanProgramGBox.Enabled = true;
                    SendMessage(this.PluEanProgramGBox.Handle, 11, (IntPtr)1, IntPtr.Zero);
                    this.PluEanProgramGBox.Refresh();
                    // The new row becomes current before any write-back, but the write-back below
                    // finds its target record by code rather than by this index.
                    this._nCurrentPluEanListIndex = itemIndex;
                    R_PluEan_2 record = (R_PluEan_2)m_file_PLUEAN.Block[0].Record[itemIndex];
                    ulong pluCode = 0L;
                    // The code-set button text holds the five displayed digits of the record whose
                    // values are in the edit fields. makePluEanCode rebuilds the full numeric code
                    // from them, and a blank text leaves the code at 0.
                    if (this.PluEanCodeSetBtn.Text.Length > 0)
                    {
                        pluCode = ulong.Parse(MainForm.makePluEanCode(this.PluEanCodeSetBtn.Text, this.PluEanCodeSetBtn.Text.Length));
                    }
                    // Fields are reloaded only when the shown code differs from the newly selected
                    // record's code. The previous values are first saved into the record that owns
                    // the shown code, if that record still exists.
                    if (pluCode != record.plu_code.Value)
                    {
                        if (pluCode != 0L)
                        {
                            int index = this.getPluCodeIndex(pluCode);
                            if (index != -1)
                            {
                                this.PluEanUpdateCurrentData(index);
                            }
                        }
                        // Formatting to 16 digits and keeping from position 11 shows the last five
                        // digits. For example, code 123 gives "0000000000000123", shown as
                        // "00123".
                        this.PluEanCodeSetBtn.Text = record.plu_code.Value.ToString("D16").Substring(11);
                        this.PluEanTextEdit.Text = record.text.name.Value.ToString();
                        this.PluEanPrice1Edit.Text = Env.UintToPrice(record.price.price.Value);
                        this.PluEanDeptNoEdit.Value = record.preset.dept_no.Value;
                        // Each box is checked when its flag bit is set in the stored amount-entry
                        // type.
                        this.PluEanAmountETOpenChkBox.Checked = (record.preset.program.amount_entry_type.Value & AmountEntryType.OPEN) != AmountEntryType.NO_APPLICABLE;
                        this.PluEanAmountETPresetChkBox.Checked = (record.preset.program.amount_entry_type.Value & AmountEntryType.PRESET) != AmountEntryType.NO_APPLICABLE;
                        // Prev is disabled on the first row and Next on the last, so
                        // ChangeCurrentPluEanIndex is never asked to move past either end.
                        if (this._nCurrentPluEanListIndex == 0)
                        {
                            this.PluEanCodePrevBtn.Enabled = false;
                        }
                        else
                        {
                            this.PluEanCodePrevBtn.Enabled = true;
                        }
                        if ((this.PluEanList.Items.Count - 1) <= this._nCurrentPluEanListIndex)
                        {
                            this.PluEanCodeNextBtn.Enabled = false;
                        }
                        else
                        {
                            this.PluEanCodeNextBtn.Enabled = true;
                        }
                        // The amount-entry boxes can be changed only for codes that checkPluCode
                        // accepts. label4's tab position moves to match which controls are active.
                        if (this.checkPluCode(record.plu_code.Value))
                        {
                            this.label4.TabIndex = this.PluEanAmountETOpenChkBox.TabIndex - 1;
                            this.PluEanAmountETOpenChkBox.Enabled = true;
                            this.PluEanAmountETPresetChkBox.Enabled = true;
                            this.PluEanCommissionNoEdit.Enabled = true;
                        }
                        else
                        {
                            this.label4.TabIndex = this.PluCommissionNoLabel.TabIndex + 1;
                            this.PluEanAmountETOpenChkBox.Enabled = false;
                            this.PluEanAmountETPresetChkBox.Enabled = false;
                            this.PluEanCommissionNoEdit.Enabled = true;
                        }
                    }
                }
                else
                {
                    // On deselection the edit fields are saved into the row that is losing
                    // selection, and the detail boxes are disabled until another row is selected.
                    this.PluEanUpdateCurrentData(itemIndex);
                    this.PluEanTextGBox.Enabled = false;
                    this.PluEanPrice1GBox.Enabled = false;
                    this.PluEanProgramGBox.Enabled = false;
                }
            }
        }

        private void PluEanList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // If the user picks another row while the price or department edit is out of range,
            // the previous row is selected again, so the invalid values stay with the record they
            // belong to.
            if ((this.PluEanList.SelectedIndices.Count != 0) && (this._nCurrentPluEanListIndex != this.PluEanList.SelectedIndices[0]))
            {
                if (this.PluEanPrice1Edit.bOutOfRange || this.PluEanDeptNoEdit.bOutOfRange)
                {
                    this.PluEanList.Items[this._nCurrentPluEanListIndex].Selected = true;
                }
            }
        }

        private void PluEanCodeSetBtn_Click(object sender, System.EventArgs e)
        {
            // Jumps to the row whose code best matches the entered code: an exact match, otherwise
            // the nearest code below it, otherwise the nearest code above it.
            PluCodeInputForm form = new PluCodeInputForm("PLU Code", 5);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                int lowerIndex = 0;
                // PLUEAN_CODE_MAX_PLUS_1 marks "no candidate yet". Any real distance is smaller,
                // so the first code on each side replaces it.
                long lowerDiff = PLUEAN_CODE_MAX_PLUS_1;
                int upperIndex = 0;
                long upperDiff = PLUEAN_CODE_MAX_PLUS_1;
                ulong inputCode = Convert.ToUInt64(form._strCode);
                for (int i = 0; i < this.PluEanList.Items.Count; i++)
                {
                    // List rows and records share indices, so row i's code is read from record i.
                    ulong listCode = Convert.ToUInt64(((R_PluEan_2)m_file_PLUEAN.Block[0].Record[i]).plu_code.Value.ToString("D16"));
                    // A negative difference means the list code is below the input. For codes 10,
                    // 20 and 30 with input 25, the differences are -15, -5 and 5, so row 1 (code
                    // 20) is chosen as the nearest lower code.
                    long diff = (long)(listCode - inputCode);
                    if (diff == 0L)
                    {
                        lowerDiff = 0L;
                        lowerIndex = i;
                        break;
                    }
                    if (diff < 0L)
                    {
                        if (Math.Abs(diff) < lowerDiff)
                        {
                            lowerDiff = Math.Abs(diff);
                            lowerIndex = i;
                        }
                    }
                    else if (Math.Abs(diff) < upperDiff)
                    {
                        upperDiff = Math.Abs(diff);
                        upperIndex = i;
                    }
                }
                // With input 5 and the same codes, no lower candidate exists, so the nearest upper
                // code (row 0, code 10) is selected. An empty list selects nothing.
                if ((lowerIndex < this.PluEanList.Items.Count) && (lowerDiff != PLUEAN_CODE_MAX_PLUS_1))
                {
                    this.PluEanList.Items[lowerIndex].Selected = true;
                    this.PluEanList.Items[lowerIndex].EnsureVisible();
                }
                else if ((upperIndex < this.PluEanList.Items.Count) && (upperDiff != PLUEAN_CODE_MAX_PLUS_1))
                {
                    this.PluEanList.Items[upperIndex].Selected = true;
                    this.PluEanList.Items[upperIndex].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Linear search over the records that returns the index of the first exact code match, or
        /// -1 when no record has that code.
        /// </summary>
        private int getPluCodeIndex(ulong pluCode)
        {
            int index = 0;
            foreach (R_PluEan_2 rd in m_file_PLUEAN.Block[0].Record)
            {
                if (rd.plu_code.Value == pluCode)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        private void PluEanTextEdit_Leave(object sender, System.EventArgs e)
        {
            // Copies the edited name into the current row's name column at once. The record itself
            // is updated only by PluEanUpdateCurrentData.
            if (this.PluEanList.Items.Count != 0)
            {
                this.PluEanList.Items[this._nCurrentPluEanListIndex].SubItems[1].Text = this.PluEanTextEdit.Text;
            }
        }

        private void PluEanPrice1Edit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.PluEanList.Items.Count != 0)
            {
                // Sanitize runs before the range test so that bOutOfRange reflects the cleaned
                // value. Cancelling the event keeps focus in the field until the price is valid.
                this.PluEanPrice1Edit.Sanitize();
                if (this.PluEanPrice1Edit.bOutOfRange)
                {
                    ((Control)sender).Focus();
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show(this.PluEanPrice1Edit.errorMessage, this.PluEanPrice1Edit.errorTitle);
                }
                else
                {
                    // On a valid price, the current row's price column takes the field's text.
                    this.PluEanList.Items[this._nCurrentPluEanListIndex].SubItems[2].Text = "";
                    this.PluEanList.Items[this._nCurrentPluEanListIndex].SubItems[2].Text = this.PluEanList.Items[this._nCurrentPluEanListIndex].SubItems[2].Text + this.PluEanPrice1Edit.Text;
                }
            }
        }

        private void PluEanDeptNoEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same validation pattern as the price: an out-of-range department number keeps focus
            // and shows the control's own error text.
            this.PluEanDeptNoEdit.Sanitize();
            if (this.PluEanDeptNoEdit.bOutOfRange)
            {
                ((Control)sender).Focus();
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(this.PluEanDeptNoEdit.errorMessage, this.PluEanDeptNoEdit.errorTitle);
            }
        }

        private void PluEanCommissionNoEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.PluEanCommissionNoEdit.Sanitize();
            if (this.PluEanCommissionNoEdit.bOutOfRange)
            {
                ((Control)sender).Focus();
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(this.PluEanCommissionNoEdit.errorMessage, this.PluEanCommissionNoEdit.errorTitle);
            }
        }

        private void PluEanCodePrevBtn_Click(object sender, System.EventArgs e)
        {
            this.ChangeCurrentPluEanIndex(false);
        }

        private void PluEanCodeNextBtn_Click(object sender, System.EventArgs e)
        {
            this.ChangeCurrentPluEanIndex(true);
        }

        /// <summary>
        /// Writes the edit fields into record index and its list row. The result is true when there
        /// is no file to update or the write succeeded. An invalid price returns false and writes
        /// nothing. An index outside the record array throws.
        /// </summary>
        private bool PluEanUpdateCurrentData(int index)
        {
            if (m_file_PLUEAN == null)
            {
                return true;
            }
            if ((index < 0) || (m_file_PLUEAN.Block[0].Record.GetLength(0) <= index))
            {
                throw new ApplicationException("Parameter is out of range.");
            }
            this.PluEanPrice1Edit.Sanitize();
            if (this.PluEanPrice1Edit.bOutOfRange)
            {
                return false;
            }
            R_PluEan_2 _pluEan = (R_PluEan_2)m_file_PLUEAN.Block[0].Record[index];
            _pluEan.text.name.Value = this.PluEanTextEdit.Text;
            // The price goes through Env.DecimalPriceToUint64 and is then narrowed to uint to fit
            // the record's price field.
            _pluEan.price.price.Value = (uint)(Env.DecimalPriceToUint64(this.PluEanPrice1Edit.Value));
            // Convert.ToByte throws OverflowException for a department number above 255.
            _pluEan.preset.dept_no.Value = Convert.ToByte(this.PluEanDeptNoEdit.Value);
            // The two check boxes are combined with OR into one flag value. With both unchecked
            // the result is NO_APPLICABLE.
            _pluEan.preset.program.amount_entry_type.Value = (this.PluEanAmountETOpenChkBox.Checked ? AmountEntryType.OPEN : AmountEntryType.NO_APPLICABLE) | (this.PluEanAmountETPresetChkBox.Checked ? AmountEntryType.PRESET : AmountEntryType.NO_APPLICABLE);
            this.PluEanList.Items[index].SubItems[0].Text = PluEanGetDisplayCode(_pluEan);
            this.PluEanList.Items[index].SubItems[1].Text = this.PluEanTextEdit.Text;
            this.PluEanList.Items[index].SubItems[2].Text = this.PluEanPrice1Edit.Text;
            return true;
        }

        /// <summary>
        /// Builds a full code string from entered digits. Five or fewer input digits get
        /// L_LABEL_PLU, more get L_LABEL_UNDEFINED. The number is padded to 16 digits, its first
        /// two are dropped and the label is prepended. For example, "42" with 2 digits becomes
        /// L_LABEL_PLU followed by "00000000000042".
        /// </summary>
        public static string makePluEanCode(string strCode, int inputDigit)
        {
            string label;
            if (5 >= inputDigit)
            {
                label = L_LABEL_PLU;
            }
            else
            {
                label = L_LABEL_UNDEFINED;
            }
            strCode = Convert.ToUInt64(strCode).ToString("D16");
            return (label + strCode.Substring(2));
        }

        /// <summary>
        /// A null or empty label counts as undefined. Otherwise only its first two characters are
        /// compared with L_LABEL_UNDEFINED.
        /// </summary>
        public static bool isPluEanUndefineedCode(string strLabel)
        {
            return (string.IsNullOrEmpty(strLabel) || strLabel.Substring(0, 2).Equals(L_LABEL_UNDEFINED));
        }

        /// <summary>
        /// Moves the selection one row up or down and stops at either end. Selecting the row raises
        /// the selection events, which save the old row and load the new one. The index itself is
        /// updated only there.
        /// </summary>
        private void ChangeCurrentPluEanIndex(bool bUpCount)
        {
            if (!bUpCount)
            {
                if (this._nCurrentPluEanListIndex <= 0)
                {
                    return;
                }
                // Scrolls first so the newly selected row is visible.
                this.PluEanList.EnsureVisible(this._nCurrentPluEanListIndex - 1);
                this.PluEanList.Items[this._nCurrentPluEanListIndex - 1].Selected = true;
            }
            else
            {
                // The upper bound comes from the record count, which matches the row count.
                if ((m_file_PLUEAN.Block[0].Record.GetLength(0) - 1) <= this._nCurrentPluEanListIndex)
                {
                    return;
                }
                this.PluEanList.EnsureVisible(this._nCurrentPluEanListIndex + 1);
                this.PluEanList.Items[this._nCurrentPluEanListIndex + 1].Selected = true;
            }
        }

        private void PluRecordMenu_Opening(object sender, CancelEventArgs e)
        {
            // While an edit holds an input error, the menu does not open at all. Item 1 needs a
            // selected row.
            if (this.IsInputError())
            {
                e.Cancel = true;
            }
            else if (this.PluEanList.SelectedIndices.Count == 0)
            {
                this.PluRecordMenu.Items[1].Enabled = false;
            }
            else
            {
                this.PluRecordMenu.Items[1].Enabled = true;
            }
        }

        private void ctxmenu_PluEanSend_Click(object sender, System.EventArgs e)
        {
            if (this.PluEanList.SelectedIndices.Count != 0)
            {
                // Saves the edit fields first so the record sent matches what is on screen.
                this.PluEanUpdateCurrentData(this._nCurrentPluEanListIndex);
                try
                {
                    byte[] formatList = { 1, 3, 4 };
                    // Builds a fresh one-record file with the same parameters used to create and
                    // receive the PLU file, then copies the current record's five fields into it,
                    // so only this PLU is sent.
                    FILE file = EcrDataCtrl.EcrDataCtrl.createEcrFile2(0x11, 1, formatList);
                    R_PluEan_2 recordTemp = (R_PluEan_2)m_file_PLUEAN.Block[0].Record[this._nCurrentPluEanListIndex];
                    ((R_PluEan_2)file.Block[0].Record[0]).plu_code.Value = recordTemp.plu_code.Value;
                    ((R_PluEan_2)file.Block[0].Record[0]).text.name.Value = recordTemp.text.name.Value;
                    ((R_PluEan_2)file.Block[0].Record[0]).price.price.Value = recordTemp.price.price.Value;
                    ((R_PluEan_2)file.Block[0].Record[0]).preset.dept_no.Value = recordTemp.preset.dept_no.Value;
                    ((R_PluEan_2)file.Block[0].Record[0]).preset.program.amount_entry_type.Value = recordTemp.preset.program.amount_entry_type.Value;
                    EcrError ecrError;
                    // Communication failures are reported through EcrError, while any thrown
                    // exception is shown as the generic application error.
                    m_ecrDataCtrl.ecrFileDownload(file, Env.GetTempFolder(), out ecrError);
                    if (!ecrError.isSuccess())
                    {
                        EcrCommunicationErrorProc(ecrError);
                    }
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 0x63), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }

        private void ctxmenu_PluEanNewRecord_Click(object sender, System.EventArgs e)
        {
            // The dialog is given the PLU file by reference.
            PluCodeInputForm form = new PluCodeInputForm("PLU Code", 5, ref m_file_PLUEAN);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string strCode = form._strCode;
                ushort insertIndex = 0;
                // With no file yet, a new one is created and its record 0 becomes the new PLU, so
                // insertIndex stays 0.
                if (m_file_PLUEAN == null)
                {
                    try
                    {
                        byte[] formatList = { 1, 3, 4 };
                        m_file_PLUEAN = EcrDataCtrl.EcrDataCtrl.createEcrFile2(0x11, 1, formatList);
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 0x63), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return;
                    }
                }
                else
                {
                    insertIndex = 0;
                    // Finds the first record whose code is greater than the entered one, so
                    // records stay in ascending code order. For codes 10, 20 and 30 and input 25,
                    // insertIndex stops at 2. A code above all of them appends at the end.
                    while (insertIndex < m_file_PLUEAN.Block[0].Record.Length)
                    {
                        if (Convert.ToUInt64(strCode) < Convert.ToUInt64(((R_PluEan_2)m_file_PLUEAN.Block[0].Record[insertIndex]).plu_code.Value.ToString("D16")))
                        {
                            break;
                        }
                        insertIndex++;
                    }
                    try
                    {
                        m_file_PLUEAN.InsertRecord2(insertIndex);
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 0x63), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return;
                    }
                }
                R_PluEan_2 record = (R_PluEan_2)m_file_PLUEAN.Block[0].Record[insertIndex];
                // Sets the new record's initial values, with the entered code as its code.
                this.setInitialPluEanData(Convert.ToUInt64(strCode), record);
                ulong pluCode = 0L;
                if (this.PluEanCodeSetBtn.Text.Length > 0)
                {
                    pluCode = ulong.Parse(MainForm.makePluEanCode(this.PluEanCodeSetBtn.Text, this.PluEanCodeSetBtn.Text.Length));
                }
                // If the code-set text already names this code, it is blanked so the selection
                // below still loads the new record's values into the fields.
                if (record.plu_code.Value == pluCode)
                {
                    this.PluEanCodeSetBtn.Text = "";
                }
                ListViewItem item = new ListViewItem(PluEanGetDisplayCode(record));
                item.SubItems.Add(record.text.name.Value.ToString());
                item.SubItems.Add(Env.UintToPrice(record.price.price.Value));
                // The row is inserted at the record's index so list rows and records stay aligned.
                this.PluEanList.Items.Insert(insertIndex, item);
                this.PluEanList.Items[insertIndex].Selected = true;
                this.PluEanList.EnsureVisible(insertIndex);
                this.PluEanCodeSetBtn.Enabled = true;
                this.PluEanSendBtn.Enabled = true;
            }
        }

        private void ctxmenu_PluEanDeleteRecord_Click(object sender, System.EventArgs e)
        {
            if (this.PluEanList.SelectedIndices.Count != 0)
            {
                string msgPluEanCodeDelete = Properties.Resources.MSG_PLUEAN_CODE_DELETE;
                msgPluEanCodeDelete = msgPluEanCodeDelete.Replace("PLU/UPC", "PLU");
                // Any answer other than No deletes the record.
                if (System.Windows.Forms.DialogResult.No != System.Windows.Forms.MessageBox.Show(msgPluEanCodeDelete, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    int index = this.PluEanList.SelectedIndices[0];
                    // The list row and the record at the same index are removed together to keep
                    // them aligned.
                    this.PluEanList.Items.Remove(this.PluEanList.SelectedItems[0]);
                    m_file_PLUEAN.RemoveRecord2((ushort)index);
                    // Deleting the last record turns the file back into null, the form's "no PLUs"
                    // state, and disables the code-set and send buttons.
                    if (m_file_PLUEAN.Block[0].Record.Length == 0)
                    {
                        m_file_PLUEAN = null;
                        this.PluEanCodeSetBtn.Text = "";
                        this.PluEanCodeSetBtn.Enabled = false;
                        this.PluEanSendBtn.Enabled = false;
                    }
                    else if (index > 0)
                    {
                        index--;
                        this.PluEanList.Items[index].Selected = true;
                    }
                    else
                    {
                        this.PluEanList.Items[0].Selected = true;
                    }
                }
            }
        }

        private void PluEanSendBtn_Click(object sender, System.EventArgs e)
        {
            // Saves the edit fields first, then sends the whole PLU file.
            this.PluEanUpdateCurrentData(this._nCurrentPluEanListIndex);
            try
            {
                EcrError ecrError;
                m_ecrDataCtrl.ecrFileDownload(m_file_PLUEAN, Env.GetTempFolder(), out ecrError);
                if (!ecrError.isSuccess())
                {
                    EcrCommunicationErrorProc(ecrError);
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 0x63), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void PluEanReceiveBtn_Click(object sender, System.EventArgs e)
        {
            FILE file;
            try
            {
                EcrError ecrError;
                byte[] formatList = { 1, 3, 4 };
                // Receives the PLU file with the same parameters used to create it. A
                // communication error is reported and leaves the current data unchanged.
                file = m_ecrDataCtrl.ecrFileUpload(0x11, formatList, Env.GetTempFolder(), out ecrError);
                if (!ecrError.isSuccess())
                {
                    EcrCommunicationErrorProc(ecrError);
                    return;
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 0x63), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
            if (file == null)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 0x63), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            else
            {
                // A received file with no records is stored as null, matching how the rest of the
                // form represents an empty PLU set.
                if (file.Block[0].Record.Length == 0)
                {
                    m_file_PLUEAN = null;
                }
                else
                {
                    m_file_PLUEAN = file;
                }
                // The tab is rebuilt before saving, and a save failure gets its own message while
                // the received data stays on screen.
                this.setPluEanTabData();
                try
                {
                    this.savePluEanData();
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.ERR_SAVE_FILE, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Shows only the last five digits of the 16-digit code, the same form the code-set button
        /// holds.
        /// </summary>
        private string PluEanGetDisplayCode(R_PluEan_2 plu)
        {
            string code = "";
            return (code + plu.plu_code.Value.ToString("D16").Substring(11));
        }
    }

    // fields of class MainForm
    public partial class MainForm : System.Windows.Forms.Form
    {
        public V_C_enum<EcrDataCtrl.Format.TableDataEnum.TaxType> WkTaxType = new V_C_enum<EcrDataCtrl.Format.TableDataEnum.TaxType>();
        public String TaxGridErrMsg = "";    //Error Message
        public String TaxAmountGridErrMsg = "";    //Error Message

        /// <summary>
        /// -1 means no tax row is current yet.
        /// </summary>
        private int _nCurrentTaxListIndex = -1;

        /// <summary>
        /// Full path of the temporary logo conversion file inside the temp folder, without an
        /// extension.
        /// </summary>
        private string _logoConvertFile = Env.GetTempFolder() + "\\tmp_conv";
        private string _logoFileExt = ".dat";

        /// <summary>
        /// Stays true until MainForm_Load has placed the window and recorded its bounds.
        /// </summary>
        Boolean _bInitialPos = true;
        public V_C_P4[] AryTaxTanka = new V_C_P4[74];
        public V_C_P2[] AryTaxNo = new V_C_P2[74];
        /// <summary>
        /// Only the first character returned by Env.GetLCData() is kept as the decimal point
        /// character.
        /// </summary>
        public char DecimalPoint = Env.GetLCData()[0];
    }
}
